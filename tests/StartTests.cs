using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using BattleSlides;
using GameServer;
using Skeleton;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class StartTests : IDisposable
    {
        private readonly string m_root = TestPaths.Fresh();
        private Server m_server;

        public void Dispose()
        {
            // Both tests call Serve, so the server is always set here.
            m_server.Stop();
        }

        private void Serve(bool _maintenance)
        {
            string backups = Path.Combine(m_root, "backups.json");
            File.WriteAllText(backups, "[]");
            m_server = TestPaths.Serve(backups, _maintenance);
        }

        // As the engine starts the game's MonoBehaviour.
        private static BattleSlidesMain StartGame()
        {
            // This replaces the empty streaming folder from Fresh with the StreamingAssets folder
            // beside the test binaries, so the game can read the files shipped with it.
            UnityEngine.Application.streamingAssetsPath = "file://" + Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
            BattleSlidesMain main = new GameObject("Main").AddComponent<BattleSlidesMain>();
            main.Awake();
            main.Start();
            return main;
        }

        // Runs frames until _done.
        private static void Frames(Main _main, Func<bool> _done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!_done())
            {
                Assert.True(watch.ElapsedMilliseconds < 5000, "not done in time");
                // The frame count advances before each Update, as the engine would do between
                // frames.
                Time.frameCount++;
                _main.Update();
                Thread.Sleep(2);
            }
        }

        [Fact]
        public void FirstStartSetsUpAndSendsTheTokenASecondKeepsThem()
        {
            Serve(false);
            string persistent = UnityEngine.Application.persistentDataPath;
            BattleSlidesMain main = StartGame();

            // A first start writes the device id file and downloads the locale file into the
            // persistent folder.
            Assert.True(File.Exists(Path.Combine(persistent, ".skdid")));
            Assert.True(File.Exists(Path.Combine(persistent, "Downloads", "en-US.i18n")));
            // The current locale follows the device language, with the underscore replaced by a
            // hyphen.
            Assert.Equal(PreciseLocale.GetLanguageID().Replace('_', '-'), LanguageManager.currentLocale);
            Assert.Equal("Battlefield", Translation.__("battleslide"));
            Assert.Null(Settings.deviceToken);
            Frames(main, () => Settings.deviceToken != null);
            Assert.Single(m_server.m_pushTokens);

            string deviceId = Config.m_deviceId;
            // A second start in the same persistent folder must reuse the stored device id and
            // send no second token.
            main = StartGame();
            for (int i = 0; i < 20; i++)
            {
                Frames(main, () => true);
                main.Update();
                Thread.Sleep(5);
            }
            Assert.Equal(deviceId, Config.m_deviceId);
            Assert.Single(m_server.m_pushTokens);
        }

        [Fact]
        public void InMaintenanceTheMessageIsShownAndATapRetries()
        {
            Serve(true);
            BattleSlidesMain main = StartGame();
            // With the server in maintenance, the start's first call ends in the maintenance
            // message.
            Frames(main, () => FailureManager.m_handler.m_title == "Maintenance");

            string printed = TestPaths.Printed(() =>
            {
                Time.frameCount++;
                // The tap lands on a new frame, so the following Update clears the message and
                // retries the call, which fails again.
                Input.Tap();
                main.Update();
                Assert.Null(FailureManager.m_handler.m_title);
                Frames(main, () => FailureManager.m_handler.m_title == "Maintenance");
            });
            Assert.Contains("Maintenance: The server is down for maintenance.", printed);
        }
    }
}
