using System;
using System.IO;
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
            return root;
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
