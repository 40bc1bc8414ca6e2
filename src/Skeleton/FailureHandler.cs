using System;
using UnityEngine;

namespace Skeleton
{
    /// <summary>
    /// Shows FailureManager's messages; a tap runs the shown message's action and takes it down.
    /// </summary>
    public class FailureHandler
    {
        public string m_title;
        public string m_text;
        public Action m_action;

        public void ShowMessage(Action _retryAction)
        {
            Show("Connection error", "Something went wrong. Tap to try again.", _retryAction);
        }

        public void ShowServerMaintenanceMessage(Action _retryAction)
        {
            Show("Maintenance", "The server is down for maintenance. Tap to try again.", _retryAction);
        }

        public void ShowInformativeMessage(string _title, string _text, Action _retryAction)
        {
            Show(_title, _text, _retryAction);
        }

        public void ShowOldVersionMessage(Action _storeAction)
        {
            Show("New version", "A new version of the game is out. Tap to open the store.", _storeAction);
        }

        // The banned message has no action: it stays up.
        public void ShowPlayerBannedMessage(string _reason)
        {
            Show("Banned", _reason, null);
        }

        private void Show(string _title, string _text, Action _action)
        {
            m_title = _title;
            m_text = _text;
            m_action = _action;
            Debug.Log(_title + ": " + _text);
        }

        public void Update()
        {
            // The tap is read every frame, so one made while no message is up is not kept.
            bool tapped = Input.GetMouseButtonDown(0);
            if (tapped && m_action != null)
            {
                // Taken down first, so a message the action shows stays up.
                Action action = m_action;
                m_title = null;
                m_text = null;
                m_action = null;
                action();
            }
        }
    }
}
