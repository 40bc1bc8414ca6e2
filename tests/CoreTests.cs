/*
 * Checks the game's startup services against files under a fresh persistent folder. It covers
 * server addresses built from the SERVER_BASE variable and a device id kept in a file across two
 * Config.Initialize calls. It also covers how often each kind of Funnel prints its analytics line,
 * and locale choice and lookup from .i18n files in Downloads. The rest covers copying streaming
 * assets into Downloads with recorded versions, and comparing version strings number by number.
 */
using System;
using System.Globalization;
using System.IO;
using BattleSlides;
using MHUtils;
using Skeleton;
using Xunit;

namespace Tests
{
    public class CoreTests
    {
        /// <summary>
        /// A fresh root folder for this test instance; the streaming-asset test writes its bundled
        /// files into the streaming subfolder here and expects the returned bundled path to lie
        /// under this root.
        /// </summary>
        private readonly string m_root = TestPaths.Fresh();

        /// <summary>
        /// Resolves a relative path under Application.persistentDataPath, where the device-id file
        /// and the Downloads folder are expected to appear.
        /// </summary>
        private string Persistent(string _path)
        {
            return Path.Combine(UnityEngine.Application.persistentDataPath, _path);
        }

        [Fact]
        public void ServerUrlsHoldBaseAndGameKeysAsFullAddresses()
        {
            // The variable is set before CreateConfig, and every expected game address begins with
            // this base; the test only compares strings, so nothing needs to listen on port 9.
            Environment.SetEnvironmentVariable("SERVER_BASE", "http://127.0.0.1:9");
            Main.m_currentGame = new GameManager();
            Main.m_currentGame.CreateConfig();

            // Config is expected to hold the game's subclass, not the base Skeleton.ServerUrls.
            Assert.IsType<BattleSlides.ServerUrls>(Config.m_serverUrls);
            Assert.Equal("http://127.0.0.1:9/v1/player/backup", Config.m_serverUrls.Get("PLAYER_BACKUP"));
            Assert.Equal("http://127.0.0.1:9/v1/meta", Config.m_serverUrls.Get("METAGAME"));
            Assert.Equal("http://127.0.0.1:9/v2/auth/login", Config.m_serverUrls.Get("PLAYER_LOGIN"));
            Assert.Equal("http://127.0.0.1:9/v2/auth/check", Config.m_serverUrls.Get("CLIENT_AUTH"));
            // LEVEL_S3 is expected as a full address of its own, not joined to SERVER_BASE.
            Assert.Equal("http://levels3.battleslides.example", Config.m_serverUrls.Get("LEVEL_S3"));

            // The base registers none of the game's keys.
            Skeleton.ServerUrls baseUrls = new Skeleton.ServerUrls();
            baseUrls.Initialize();
            // Assert.Equal compares the key sequences in order, so the base must register exactly
            // these two keys, backup first; keys such as METAGAME come only from the game's
            // subclass.
            Assert.Equal(new[] { "PLAYER_BACKUP", "PUSH_TOKEN_UPDATE" }, baseUrls.m_serverUrls.Keys);
        }

        [Fact]
        public void ConfigInitializeKeepsTheDeviceIdAcrossLaunches()
        {
            Main.m_currentGame = new GameManager();
            // The first Initialize is expected to write .skdid under the persistent path and fill
            // both the config and the server URLs.
            Config.Initialize();
            string first = Config.m_deviceId;
            Assert.True(File.Exists(Persistent(".skdid")));
            Assert.NotNull(Config.m_config);
            Assert.NotNull(Config.m_serverUrls);

            // Clearing the in-memory id and config makes the second Initialize rebuild them, so an
            // equal id shows it was read back from the file rather than kept in memory.
            Config.m_deviceId = null;
            Config.m_config = null;
            Config.Initialize();
            Assert.Equal(first, Config.m_deviceId);
            Assert.NotNull(Config.m_config);
        }

        [Fact]
        public void FunnelsLogAsOftenAsTheyAreMeantTo()
        {
            // Printed captures the console text written by the action. INSTALL with flags (false,
            // true) is sent through two instances yet prints once, and its name lands in
            // Settings.persistentFunnelEvents. SESSION with (true, false) is sent twice on one
            // instance and once on a new one, printing twice, so it repeats per instance and not
            // per send. EVERY with (false, false) prints for each c send, and the null step adds
            // no EVERY_c line.
            string printed = TestPaths.Printed(() =>
            {
                new Funnel("INSTALL", false, true).SendFunnelEvent("a");
                new Funnel("INSTALL", false, true).SendFunnelEvent("a");
                Funnel session = new Funnel("SESSION", true, false);
                session.SendFunnelEvent("b");
                session.SendFunnelEvent("b");
                new Funnel("SESSION", true, false).SendFunnelEvent("b");
                Funnel every = new Funnel("EVERY", false, false);
                every.SendFunnelEvent("c");
                every.SendFunnelEvent("c");
                every.SendFunnelEvent(null);
                Skeleton.Metrics.SetUserId("player-1");
            });
            Assert.Equal(1, Count(printed, "Analytics event: INSTALL_a"));
            Assert.Equal(2, Count(printed, "Analytics event: SESSION_b"));
            Assert.Equal(2, Count(printed, "Analytics event: EVERY_c"));
            // No line mentions Facebook before FB.Init; once it has run, the same EVERY_c send
            // also prints an app-event line.
            Assert.Equal(0, Count(printed, "Facebook"));
            Assert.Contains("Analytics user id: player-1", printed);
            Assert.Equal("INSTALL_a", Settings.persistentFunnelEvents);

            Facebook.Unity.FB.Init();
            printed = TestPaths.Printed(() => new Funnel("EVERY", false, false).SendFunnelEvent("c"));
            Assert.Contains("Facebook app event: EVERY_c", printed);
        }

        /// <summary>
        /// Counts non-overlapping matches: splitting on the line gives one more piece than there
        /// are matches, so "xAyA" split on "A" gives 3 pieces and a count of 2.
        /// </summary>
        private static int Count(string _text, string _line)
        {
            return _text.Split(_line).Length - 1;
        }

        private void WriteTranslation(string _locale, string _json)
        {
            // File.WriteAllText does not create folders, so Downloads is made first; each locale
            // goes to Downloads/<locale>.i18n as a JSON map from key to text.
            Directory.CreateDirectory(Persistent("Downloads"));
            File.WriteAllText(Persistent("Downloads/" + _locale + ".i18n"), _json);
        }

        [Fact]
        public void LanguageFollowsDeviceThenStoredChoice()
        {
            WriteTranslation("en-US", "{\"Gold\": \"Gold\"}");
            WriteTranslation("fr-FR", "{\"Gold\": \"Or\"}");
            CultureInfo culture = CultureInfo.CurrentCulture;
            // The device culture is set to pt-BR, which has no .i18n file here, and is restored in
            // finally so later code runs under the original culture even if Initialize throws.
            CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
            try
            {
                LanguageManager.Initialize();
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
            Assert.True(LanguageManager.isInitialized);
            // Both the current locale and the stored Settings.language follow the device even
            // without a matching file.
            Assert.Equal("pt-BR", LanguageManager.currentLocale);
            Assert.Equal("pt-BR", Settings.language);
            Assert.Equal("Gold", Translation.__("Gold"));
            // A key found in no file, such as Silver, comes back as itself, and availableLocales
            // lists only the two files written.
            Assert.Equal("Silver", Translation.__("Silver"));
            Assert.Equal(new[] { "en-US", "fr-FR" }, Sorted(I18n.availableLocales));

            // SetLocale switches lookups to the fr-FR file at once, so Gold now maps to Or.
            LanguageManager.SetLocale("fr-FR");
            Assert.Equal("Or", Translation.__("Gold"));

            // A stored language wins over the device's.
            LanguageManager.Initialize();
            // The device culture is back to its original value by now, so fr-FR is expected from
            // the stored setting.
            Assert.Equal("fr-FR", LanguageManager.currentLocale);

            LanguageManager.DeInitialize(null);
            Assert.False(LanguageManager.isInitialized);
        }

        [Fact]
        public void WithoutDownloadsI18nStaysUnconfigured()
        {
            // availableLocales is cleared first so the null check reflects this Initialize call;
            // no .i18n file is written in this test.
            I18n.availableLocales = null;
            Settings.language = "en-US";
            LanguageManager.Initialize();
            Assert.Null(I18n.availableLocales);
        }

        private static string[] Sorted(string[] _values)
        {
            // Sorts the array in place and returns that same array, so sorting availableLocales
            // for a comparison also reorders it.
            Array.Sort(_values);
            return _values;
        }

        [Fact]
        public void StreamingAssetsAreFoundAndCopiedIntoDownloads()
        {
            // Bundled files go into the streaming subfolder of the fresh root; a.txt holds two
            // lines split by \n.
            File.WriteAllText(Path.Combine(m_root, "streaming", "a.txt"), "one\ntwo");
            File.WriteAllBytes(Path.Combine(m_root, "streaming", "b.bin"), new byte[] { 1, 2, 3 });

            string bundled = StreamingAssetManager.GetStreamingAssetPath("a.txt");
            Assert.Equal("file://" + Path.Combine(m_root, "streaming", "a.txt"), bundled);
            Assert.True(Directory.Exists(Persistent("Downloads")));

            string[] text;
            StreamingAssetManager.SaveTextAndReturnContents(bundled, "a.txt", out text);
            Assert.Equal(new[] { "one", "two" }, text);
            Assert.Equal("0", FileVersions.GetFileVersion("a.txt"));
            Assert.Equal(Persistent("Downloads") + "/a.txt", StreamingAssetManager.GetStreamingAssetPath("a.txt"));

            byte[] data;
            // Bytes take the same route: the three bytes land in Downloads/b.bin with version "0".
            StreamingAssetManager.SaveBytesAndReturnContents(StreamingAssetManager.GetStreamingAssetPath("b.bin"), "b.bin", out data);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Persistent("Downloads/b.bin")));
            Assert.Equal("0", FileVersions.GetFileVersion("b.bin"));

            string newPath;
            // Saving from a path already inside Downloads gives that same path back, for text and
            // bytes alike.
            StreamingAssetManager.SaveTextAndReturnPath(Persistent("Downloads") + "/a.txt", "a.txt", out newPath);
            Assert.Equal(Persistent("Downloads") + "/a.txt", newPath);
            StreamingAssetManager.SaveBytesAndReturnPath(Persistent("Downloads") + "/b.bin", "b.bin", out newPath);
            Assert.Equal(Persistent("Downloads") + "/b.bin", newPath);

            // A recorded newer version whose file is gone gives null, not the bundled file.
            FileVersions.AddFileVersion("c.txt", "1.2");
            File.WriteAllText(Path.Combine(m_root, "streaming", "c.txt"), "x");
            Assert.Null(StreamingAssetManager.GetStreamingAssetPath("c.txt"));

            // A plain folder, as on iOS, gives the bundled file when it is there.
            UnityEngine.Application.platform = UnityEngine.RuntimePlatform.IPhonePlayer;
            UnityEngine.Application.streamingAssetsPath = Path.Combine(m_root, "streaming");
            File.WriteAllText(Path.Combine(m_root, "streaming", "d.txt"), "d");
            StreamingAssetManager.SaveTextAndReturnContents(StreamingAssetManager.GetStreamingAssetPath("d.txt"), "d.txt", out text);
            Assert.Equal(new[] { "d" }, text);
            Assert.Null(StreamingAssetManager.GetStreamingAssetPath("e.txt"));
        }

        [Fact]
        public void IsNewerVersionComparesNumberByNumber()
        {
            // Parts compare as numbers, so 10 beats 9 and 1.10 is newer, where a text comparison
            // would put 1.9 first. 1.0 against 1 is not newer, and a null version is not newer
            // than 0.
            Assert.True(Main.IsNewerVersion("1.10", "1.9"));
            Assert.False(Main.IsNewerVersion("1.9", "1.10"));
            Assert.False(Main.IsNewerVersion("1.0", "1"));
            Assert.False(Main.IsNewerVersion(null, "0"));
        }
    }
}
