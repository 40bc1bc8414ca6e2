// Stand-in for the game server: on 127.0.0.1, answers a player's backup (from a JSON file of
// backups) and keeps push tokens; with --maintenance it answers 503 to everything.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Newtonsoft.Json.Bson;
using Newtonsoft.Json.Linq;

namespace GameServer
{
    public class Server
    {
        public List<JObject> m_pushTokens = new List<JObject>();
        private HttpListener m_listener = new HttpListener();
        private JArray m_backups;
        private bool m_maintenance;

        // Usage: Server PORT BACKUPS.json [--maintenance]
        public static void Main(string[] _args)
        {
            Start(int.Parse(_args[0]), _args[1], _args.Contains("--maintenance"));
            Console.WriteLine("Listening on http://127.0.0.1:" + _args[0] + "/");
            Task.Delay(-1).Wait();
        }

        /// <summary>
        /// The backups file holds a JSON array of backups, each with its playerId.
        /// </summary>
        public static Server Start(int _port, string _backupsFile, bool _maintenance)
        {
            Server server = new Server();
            server.m_backups = JArray.Parse(File.ReadAllText(_backupsFile));
            server.m_maintenance = _maintenance;
            server.m_listener.Prefixes.Add("http://127.0.0.1:" + _port + "/");
            server.m_listener.Start();
            Task.Run(server.Listen);
            return server;
        }

        public void Stop()
        {
            m_listener.Close();
        }

        private async Task Listen()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await m_listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(context.Request, context.Response);
                }
                catch (Exception)
                {
                    // A body that cannot be read.
                    context.Response.StatusCode = 400;
                    context.Response.Close();
                }
            }
        }

        private void Answer(HttpListenerRequest _request, HttpListenerResponse _response)
        {
            string path = _request.Url.AbsolutePath;
            if (m_maintenance)
            {
                _response.StatusCode = 503;
            }
            else if (_request.HttpMethod == "GET" && path == "/v1/player/backup")
            {
                JToken backup = m_backups.FirstOrDefault(b => (string)b["playerId"] == _request.QueryString["id"]);
                if (backup == null)
                {
                    _response.StatusCode = 404;
                    _response.Headers.Add("play_error", "BACKUP_NOT_FOUND");
                }
                else
                {
                    Write(_response, backup);
                }
            }
            else if (_request.HttpMethod == "POST" && path == "/v1/player/pushToken")
            {
                JObject token = (JObject)JToken.ReadFrom(new BsonDataReader(_request.InputStream));
                lock (m_pushTokens)
                {
                    m_pushTokens.Add(token);
                }
                Write(_response, token);
            }
            else
            {
                _response.StatusCode = 404;
            }
            _response.Close();
        }

        private static void Write(HttpListenerResponse _response, JToken _body)
        {
            MemoryStream stream = new MemoryStream();
            BsonDataWriter writer = new BsonDataWriter(stream);
            _body.WriteTo(writer);
            writer.Flush();
            _response.ContentType = "application/bson";
            _response.OutputStream.Write(stream.ToArray());
        }
    }
}
