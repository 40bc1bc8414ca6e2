using System.Collections.Generic;

namespace Skeleton
{
    public class ServerUrls
    {
        public Dictionary<string, string> m_serverUrls = new Dictionary<string, string>();

        /// <summary>
        /// Registers only the keys that Skeleton's own code reads; a game's subclass adds its own.
        /// </summary>
        public virtual void Initialize()
        {
            m_serverUrls.Add("PLAYER_BACKUP", "/v1/player/backup");
            m_serverUrls.Add("PUSH_TOKEN_UPDATE", "/v1/player/pushToken");
        }

        /// <summary>
        /// SERVER_BASE joined with the key's path; an entry that is already a full address is given
        /// as it is.
        /// </summary>
        public string Get(string _key)
        {
            string entry = m_serverUrls[_key];
            if (entry.StartsWith("http://") || entry.StartsWith("https://"))
            {
                return entry;
            }
            return Config.SERVER_BASE + entry;
        }
    }
}
