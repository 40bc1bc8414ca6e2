/*
 * Keeps one list of subscriptions, each an entity's handler for a source and action pair.
 * SendEvent calls every handler whose pair matches, in the order they subscribed, passing its own
 * subscription and the event's data.
 */
using System;
using System.Collections.Generic;

namespace Gameframe
{
    // An entity's handler for one action from one source.
    public class EventC
    {
        public Entity p_entity;
        public string p_source;
        public string p_action;
        public Action<EventC, object> p_handler;
    }

    /// <summary>
    /// Sends events to the handlers subscribed for their source and action.
    /// </summary>
    public static class EventS
    {
        private static List<EventC> m_subscriptions = new List<EventC>();

        public static void SubscribeToEvent(Entity _entity, string _source, string _action, Action<EventC, object> _handler)
        {
            EventC c = new EventC();
            c.p_entity = _entity;
            c.p_source = _source;
            c.p_action = _action;
            c.p_handler = _handler;
            m_subscriptions.Add(c);
        }

        public static void SendEvent(string _source, string _action, object _data)
        {
            // Loops over a copy, so a handler that subscribes during the send does not break the
            // loop; a subscription added that way is not called for this event.
            foreach (EventC c in m_subscriptions.ToArray())
            {
                if (c.p_source == _source && c.p_action == _action)
                {
                    c.p_handler(c, _data);
                }
            }
        }
    }
}
