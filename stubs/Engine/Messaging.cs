// Stand-in for Firebase.Messaging: a subscriber to TokenReceived gets this install's token (kept in
// a file under persistentDataPath) at once; Receive raises a message.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Firebase.Messaging
{
    public class TokenReceivedEventArgs : EventArgs
    {
        public string Token { get; private set; }

        public TokenReceivedEventArgs(string _token)
        {
            Token = _token;
        }
    }

    public class FirebaseMessage
    {
        public string From { get; set; }
        public bool NotificationOpened { get; set; }
        public IDictionary<string, string> Data { get; set; }
    }

    public class MessageReceivedEventArgs : EventArgs
    {
        public FirebaseMessage Message { get; private set; }

        public MessageReceivedEventArgs(FirebaseMessage _message)
        {
            Message = _message;
        }
    }

    public static class FirebaseMessaging
    {
        public static event EventHandler<TokenReceivedEventArgs> TokenReceived
        {
            // The handler is not kept, so it runs only this once and removing it does nothing,
            // while Firebase keeps subscribers and calls them again when the token is refreshed.
            add { value(null, new TokenReceivedEventArgs(Token())); }
            remove { }
        }

        public static event EventHandler<MessageReceivedEventArgs> MessageReceived;

        // A message arriving on the device.
        public static void Receive(FirebaseMessage _message)
        {
            if (MessageReceived != null)
            {
                MessageReceived(null, new MessageReceivedEventArgs(_message));
            }
        }

        private static string Token()
        {
            string path = Path.Combine(Application.persistentDataPath, "firebase-token");
            if (!File.Exists(path))
            {
                Directory.CreateDirectory(Application.persistentDataPath);
                File.WriteAllText(path, Guid.NewGuid().ToString("N"));
            }
            return File.ReadAllText(path);
        }
    }
}
