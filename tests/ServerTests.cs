using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BattleSlides;
using Firebase.Messaging;
using GameServer;
using Skeleton;
using Xunit;

namespace Tests
{
    public class ServerTests : IDisposable
    {
        /// <summary>
        /// Tests read its m_title, m_text and m_action to see which message FailureManager last
        /// raised and whether that message is waiting for a tap.
        /// </summary>
        private readonly FailureHandler m_handler = new FailureHandler();
        /// <summary>
        /// Fresh runs once per test instance, before the constructor body. It gives each test a new
        /// folder and clears retry actions and paused retries left by an earlier test.
        /// </summary>
        private readonly string m_backups = Path.Combine(TestPaths.Fresh(), "backups.json");
        private Server m_server;

        public ServerTests()
        {
            // Single-quoted JSON with one full entry and one entry holding only an id and a name.
            // The second id contains a space and an ampersand, and later lookups by that id must
            // still find it.
            File.WriteAllText(m_backups, "[{'playerId': 'p1', 'name': 'Ann', 'sessionId': 's9', 'lastLogin': '2024-01-02T03:04:05Z'}, {'playerId': 'p2 & co', 'name': 'Bob'}]");
            // The handler is installed before any server starts, so every message a test triggers
            // reaches this instance's handler.
            FailureManager.Initialize(m_handler);
        }

        public void Dispose()
        {
            // TapRunsRetriesInOrderStoreAndBannedMessages never calls Serve, so m_server can still
            // be null here.
            if (m_server != null)
            {
                m_server.Stop();
            }
        }

        private void Serve(bool _maintenance)
        {
            // Besides starting the server on a free port, this replaces the game's GameManager and
            // reinitialises Config so calls go to that port.
            m_server = TestPaths.Serve(m_backups, _maintenance);
        }

        // Steps HttpS as frames until _done.
        private static void Frames(Func<bool> _done)
        {
            // The deadline turns a callback that never fires into a failed assertion instead of a
            // hung test run.
            Stopwatch watch = Stopwatch.StartNew();
            while (!_done())
            {
                Assert.True(watch.ElapsedMilliseconds < 5000, "no answer in time");
                // Each pass lets the HTTP queue send or finish requests, then sleeps 2 ms so the
                // server thread can answer.
                HttpS.Update();
                Thread.Sleep(2);
            }
        }

        private static void Tap()
        {
            // This simulates the tap, lets FailureManager react to it, then advances the frame
            // count as a finished frame would.
            UnityEngine.Input.Tap();
            FailureManager.Update();
            UnityEngine.Time.frameCount++;
        }

        private static HttpC Answered(int _status, string _body, string _playError)
        {
            // The request is never sent. Only its canned response matters: status code, UTF-8 body
            // and a play_error header, so message selection can be tested without a server.
            HttpC c = new HttpC(new URL("http://localhost/x"), "GET", null, null, null, null);
            c.request.Response = new HttpResponse { StatusCode = _status, Data = Encoding.UTF8.GetBytes(_body) };
            c.request.Response.Headers = new Dictionary<string, List<string>> { { "play_error", new List<string> { _playError } } };
            return c;
        }

        [Fact]
        public void BackupsAreFetchedForOwnAndOtherPlayers()
        {
            Serve(false);
            BattleSlides.PlayerData player = new BattleSlides.PlayerData { playerId = "p1", name = "A", sessionId = "s1", locale = "fr", lastLogin = DateTime.Today };
            BackupData copy = new BackupData(player);
            // BackupData copies all five fields from the player data.
            Assert.Equal(new object[] { "p1", "A", "s1", "fr", DateTime.Today }, new object[] { copy.playerId, copy.name, copy.sessionId, copy.locale, copy.lastLogin });
            BackupProfileData profile = new BackupProfileData(copy);
            Assert.Equal(new object[] { "p1", "A", "fr", DateTime.Today }, new object[] { profile.playerId, profile.name, profile.locale, profile.lastLogin });
            // The profile copies everything except the session: its own sessionId reads as empty
            // while the hidden base-class field, read through the cast, stays null.
            Assert.Equal("", profile.sessionId);
            Assert.Null(((Skeleton.PlayerData)profile).sessionId);

            BackupData own = null, other = null;
            // Both fetches are queued before any update runs.
            profile.GetFromServer(c => own = DataObject.FromBytes<BackupData>(c));
            profile.GetFromServer("p2 & co", c => other = DataObject.FromBytes<BackupData>(c));
            // Waiting only for the second answer relies on queued calls finishing in order, so own
            // is already set when the asserts run.
            Frames(() => other != null);
            // The stored login time is in UTC, so it is compared after ToUniversalTime, whatever
            // the machine's time zone.
            Assert.Equal(new object[] { "Ann", "s9", new DateTime(2024, 1, 2, 3, 4, 5) }, new object[] { own.name, own.sessionId, own.lastLogin.ToUniversalTime() });
            Assert.Equal("Bob", other.name);
            // Fetching another player's backup leaves the profile's own id unchanged.
            Assert.Equal("p1", profile.playerId);

            // A profile goes through BSON with its session id left empty.
            profile = DataObject.FromBSON<BackupProfileData>(new BackupProfileData(own).ToBSON());
            Assert.Equal("Ann", profile.name);
            Assert.Equal("", profile.sessionId);
        }

        [Fact]
        public void PushTokenReachesServerAndOpenedMessagesBecomeEvents()
        {
            Serve(false);
            PushNotificationManager.Initialize();
            Assert.Null(Settings.deviceToken);
            // One update sends the token registration. The loop below then waits on the server
            // without pumping, so the reply stays unprocessed.
            HttpS.Update();
            Stopwatch watch = Stopwatch.StartNew();
            while (m_server.m_pushTokens.Count == 0 && watch.ElapsedMilliseconds < 5000)
            {
                Thread.Sleep(2);
            }
            string token = (string)m_server.m_pushTokens[0]["token"];
            // A first registration carries no previous token.
            Assert.Null((string)m_server.m_pushTokens[0]["oldToken"]);
            // Until the reply is handled by later updates, the token is not saved in Settings.
            Assert.Null(Settings.deviceToken);
            Frames(() => Settings.deviceToken != null);
            Assert.Equal(token, Settings.deviceToken);

            // The same token again sends nothing.
            FirebaseMessaging.TokenReceived += PushNotificationManager.OnTokenReceived;
            // Twenty updates give a repeated registration time to reach the server before the
            // count is checked.
            for (int i = 0; i < 20; i++)
            {
                HttpS.Update();
                Thread.Sleep(5);
            }
            Assert.Single(m_server.m_pushTokens);

            List<object> events = new List<object>();
            Gameframe.EventS.SubscribeToEvent(new Entity(), PushNotificationManager.EVENT_MESSAGE_SOURCE, PushNotificationManager.ACTION_MESSAGE_RECEIVED, (_e, _data) => events.Add(_data));
            Dictionary<string, string> closed = new Dictionary<string, string> { { "gift", "gems" } };
            Dictionary<string, string> data = new Dictionary<string, string> { { "gift", "gold" } };
            // Only the second message was opened from a notification, so only its data is expected
            // in the events.
            FirebaseMessaging.Receive(new FirebaseMessage { From = "a", NotificationOpened = false, Data = closed });
            FirebaseMessaging.Receive(new FirebaseMessage { From = "b", NotificationOpened = true, Data = data });
            // Earlier tests' starts subscribed too, so each handler hears it once.
            Assert.NotEmpty(events);
            // Assert.Same checks that the event carries the message's own Data dictionary, not a
            // copy.
            Assert.All(events, _e => Assert.Same(data, _e));
        }

        [Fact]
        public void FailedCallWithoutFailCallbackShowsMessageAndTapSendsItAgain()
        {
            Serve(false);
            BackupProfileData profile = new BackupProfileData();
            BackupData other = null;
            string printed = TestPaths.Printed(() =>
            {
                // The lookup for "nobody" fails and has no fail callback, so FailureManager shows
                // its generic connection message.
                profile.GetFromServer("nobody", c => { });
                profile.GetFromServer("p2 & co", c => other = DataObject.FromBytes<BackupData>(c));
                // A pending m_action means the message is up and waiting for a tap.
                Frames(() => m_handler.m_action != null);
            });
            Assert.Contains("Connection error: Something went wrong", printed);

            // The queue waits while the message is up.
            for (int i = 0; i < 20; i++)
            {
                HttpS.Update();
                Thread.Sleep(5);
            }
            Assert.Null(other);

            // The tap sends the failed call again, after the waiting one.
            Tap();
            Assert.Null(m_handler.m_title);
            // The retried lookup fails again and raises a new message, by which time the queued
            // second call has been answered.
            Frames(() => m_handler.m_action != null);
            Assert.Equal("Bob", other.name);
            // Only the retry for the renewed failure is kept.
            Assert.Single(FailureManager.m_retryActions);
        }

        [Fact]
        public void MaintenanceAndOwnCallbacks()
        {
            Serve(true);
            BackupProfileData profile = new BackupProfileData();
            HttpC failed = null;
            profile.GetFromServer(c => { }, c => failed = c);
            Frames(() => failed != null);
            // With a fail callback the 503 goes to that callback and no message is shown.
            Assert.Equal(503, failed.request.Response.StatusCode);
            Assert.Null(m_handler.m_title);

            // Without a fail callback the same 503 raises the maintenance message.
            profile.GetFromServer(c => { });
            Frames(() => m_handler.m_title != null);
            Assert.Equal("Maintenance", m_handler.m_title);

            // No answer goes to the error callback.
            m_server.Stop();
            bool error = false;
            // Clearing the kept retries and the paused queue lets the next call go out even though
            // the maintenance message is still up.
            FailureManager.m_retryActions.Clear();
            HttpS.ClearRedundantRetries();
            // The third argument is called when no response arrives at all, since the server has
            // been stopped.
            profile.GetFromServer(c => { }, null, () => error = true);
            Frames(() => error);
        }

        [Fact]
        public void InformativeMessagesFollowPlayError()
        {
            // BACKUP_NOT_FOUND from the server retries at once, with every kept retry action.
            Serve(false);
            List<int> retried = new List<int>();
            FailureManager.m_retryActions.Add(() => retried.Add(1));
            // The fail callback hands the not-found answer to ThrowInformativeServerException with
            // one more retry action.
            new BackupProfileData().GetFromServer("nobody", c => { }, c => FailureManager.ThrowInformativeServerException(c, () => retried.Add(2)));
            Frames(() => retried.Count > 0);
            // The action that was already kept runs first, then the one just passed, and the list
            // ends empty with no message shown.
            Assert.Equal(new[] { 1, 2 }, retried);
            Assert.Empty(FailureManager.m_retryActions);
            Assert.Null(m_handler.m_title);

            // Each known play_error code mapped to the title its message is expected to print
            // before the response body.
            Dictionary<string, string> titles = new Dictionary<string, string>
            {
                { "VALIDATION_ERROR", "Validation error" }, { "PURCHASE_VERIFICATION_ERROR", "Verifiaction error" },
                { "SESSION_ERROR", "Session error" }, { "FATAL_ERROR", "Fatal error" }, { "NOT_FOUND", "Not found" },
                { "RESOURCES_ERROR", "Resource error" }, { "PASSCODE_ERROR", "Passcode error" }, { "UNKNOWN", "Unknown error" },
            };
            foreach (KeyValuePair<string, string> title in titles)
            {
                string printed = TestPaths.Printed(() => FailureManager.ThrowInformativeServerException(Answered(400, "why", title.Key), () => { }));
                Assert.Contains(title.Value + ": why", printed);
            }
            m_handler.m_title = null;
            // An unlisted code raises no message.
            FailureManager.ThrowInformativeServerException(Answered(400, "why", "OTHER"), () => { });
            Assert.Null(m_handler.m_title);
            // A 503 status takes precedence over the code and shows the maintenance message.
            FailureManager.ThrowInformativeServerException(Answered(503, "", "UNKNOWN"), () => { });
            Assert.Equal("Maintenance", m_handler.m_title);

            // Without a play_error header the plain message offers the retry.
            HttpC bare = Answered(500, "", null);
            bare.request.Response.Headers.Clear();
            FailureManager.ThrowInformativeServerException(bare, () => { });
            Assert.Equal("Connection error", m_handler.m_title);
        }

        [Fact]
        public void TapRunsRetriesInOrderStoreAndBannedMessages()
        {
            List<int> order = new List<int>();
            // Two failures queue two retries behind one connection message. The second failure has
            // no response at all.
            FailureManager.ThrowServerException(Answered(500, "", null), () => order.Add(1));
            FailureManager.ThrowServerException(new HttpC(new URL("x"), "GET", null, null, null, null), () => order.Add(2));
            Assert.Equal("Connection error", m_handler.m_title);
            // Each tap runs the next kept retry, in the order the failures arrived.
            Tap();
            Tap();
            Assert.Equal(new[] { 1, 2 }, order);
            Assert.Empty(FailureManager.m_retryActions);

            FailureManager.ThrowOldVersionMessage();
            // A tap on the old-version message prints an OpenURL line built from
            // Application.identifier.
            Assert.Contains("OpenURL: market://details?id=" + UnityEngine.Application.identifier, TestPaths.Printed(Tap));

            // The ban reason is the last colon-separated field of the body. After one tap the
            // handler shows the title Banned with that reason as its text.
            FailureManager.ThrowPlayerBannedMessage(Answered(403, "BANNED:2024:Cheating", null));
            Tap();
            Assert.Equal(new[] { "Banned", "Cheating" }, new[] { m_handler.m_title, m_handler.m_text });
        }
    }
}
