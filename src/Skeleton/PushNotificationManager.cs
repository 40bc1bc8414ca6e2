/*
 * Connects Firebase messaging to the game, and Initialize subscribes both handlers. A registration
 * token that differs from the one in Settings is sent to the server along with the old token.
 * TokenUpdated then stores the token the server returns. Messages are logged, and only those
 * opened from a notification go out through EventS with their data.
 */
using UnityEngine;
using Firebase.Messaging;
using MHUtils;

namespace Skeleton {
	public static class PushNotificationManager {
		#region Public Constants
		public const string EVENT_MESSAGE_SOURCE = "PushNotificationManager";
		public const string ACTION_MESSAGE_RECEIVED = "MessageReceived";
		#endregion

		#region Internal - Methods
		/// <summary>
		/// Subscribes to the push notification token and message events.
		/// </summary>
		public static void Initialize () {
			FirebaseMessaging.TokenReceived += OnTokenReceived;
			FirebaseMessaging.MessageReceived += OnMessageReceived;
		}

		public static void OnTokenReceived (object sender, TokenReceivedEventArgs token) {
			Debug.LogError ("Received Registration Token");

			string newToken = token.Token;
			// An empty stored token counts as none, so oldToken is null on first registration.
			string oldToken = null;

			if (!string.IsNullOrEmpty (Settings.deviceToken)) {
				oldToken = Settings.deviceToken;
			}

			// if new token is available update it. 

			if (newToken != oldToken) {
				PushTokenData pushData = new PushTokenData {
					oldToken = oldToken,
						token = newToken
				};

				// Settings is not written here; the stored token changes only when TokenUpdated
				// reads the server's reply.
				pushData.UpdateToken (TokenUpdated, null, null);
			}
		}

		public static void OnMessageReceived (object sender, MessageReceivedEventArgs e) {
			UnityEngine.Debug.Log("Received a new message from: " + e.Message.From);

            UnityEngine.Debug.Log("NotificationPressed: " + e.Message.NotificationOpened);
            string data = MHUtils.MiniJSON.Json.Serialize(e.Message.Data);
            foreach (System.Collections.Generic.KeyValuePair<string, string> keyValue in e.Message.Data)
            {
                UnityEngine.Debug.Log("data: " + keyValue.Key + ": " + keyValue.Value);
            }
            // Only notifications the player opened raise the game event, under the source and
            // action constants above.
            if (e.Message.NotificationOpened)
            {
                Gameframe.EventS.SendEvent(PushNotificationManager.EVENT_MESSAGE_SOURCE, PushNotificationManager.ACTION_MESSAGE_RECEIVED, e.Message.Data);
            }
		}

		/// <summary>
		/// Stores the device token confirmed by the server.
		/// </summary>
		public static void TokenUpdated (HttpC _c) {
			PushTokenData tokenData = DataObject.FromBytes<PushTokenData> (_c);

			// A reply that parses to null keeps the previous token, so the next token event
			// compares against it.
			if (tokenData != null) {
				Settings.deviceToken = tokenData.token;
			}
		}
		#endregion
	}
}
