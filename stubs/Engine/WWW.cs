// Stand-in for the engine's UnityEngine.WWW: reads file:// URLs from disk at once.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        public bool isDone = true;
        public byte[] bytes;

        public WWW(string _url)
        {
            string path = new Uri(_url).LocalPath;
            bytes = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(bytes); }
        }

        public void Dispose()
        {
        }
    }
}
