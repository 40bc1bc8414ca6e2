using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using BattleSlides;
using GameServer;
using Skeleton;
using Xunit;

// The game's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public static class TestPaths
    {
        /// <summary>
        /// Points the engine stand-in at new, empty persistent and streaming folders.
        /// </summary>
        public static string Fresh()
        {
            string root = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "persistent"));
            Directory.CreateDirectory(Path.Combine(root, "streaming"));
            UnityEngine.Application.persistentDataPath = Path.Combine(root, "persistent");
            UnityEngine.Application.streamingAssetsPath = "file://" + Path.Combine(root, "streaming");
            UnityEngine.Application.platform = UnityEngine.RuntimePlatform.Android;
            // No message or paused queue is left from an earlier test.
            FailureManager.m_retryActions.Clear();
            HttpS.ClearRedundantRetries();
            return root;
        }

        /// <summary>
        /// Starts the server's stand-in on a free loopback port and points the game's configuration at it.
        /// </summary>
        public static Server Serve(string _backups, bool _maintenance)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server server = Server.Start(port, _backups, _maintenance);
            Environment.SetEnvironmentVariable("SERVER_BASE", "http://127.0.0.1:" + port);
            Main.m_currentGame = new GameManager();
            Config.Initialize();
            return server;
        }

        /// <summary>
        /// Runs the action and gives what it printed.
        /// </summary>
        public static string Printed(Action _action)
        {
            TextWriter old = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                _action();
            }
            finally
            {
                Console.SetOut(old);
            }
            return writer.ToString();
        }
    }
}
