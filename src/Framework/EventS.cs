using System;
using System.Collections.Generic;

namespace Gameframe
{
    /// <summary>
    /// Sends events to the handlers subscribed for their source and action.
    /// </summary>
    public static class EventS
    {
        private static Dictionary<(string, string), List<Action<object>>> m_handlers = new Dictionary<(string, string), List<Action<object>>>();

        /// <summary>
        /// The store that subscriptions go to.
        /// </summary>
        public static void AddHandler(string _source, string _action, Action<object> _handler)
        {
            (string, string) key = (_source, _action);
            if (!m_handlers.ContainsKey(key))
            {
                m_handlers[key] = new List<Action<object>>();
            }
            m_handlers[key].Add(_handler);
        }

        public static void SendEvent(string _source, string _action, object _data)
        {
            List<Action<object>> handlers;
            if (m_handlers.TryGetValue((_source, _action), out handlers))
            {
                foreach (Action<object> handler in handlers.ToArray())
                {
                    handler(_data);
                }
            }
        }
    }
}
