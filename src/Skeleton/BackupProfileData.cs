/*
 * Turns a BackupData into a PlayerData that keeps no session id and can fetch backup records from
 * the server. The BackupData constructor copies id, name, locale and last login; both
 * GetFromServer forms build a URL from the PLAYER_BACKUP server entry with an id parameter and
 * send it through the inherited GET, passing the callbacks on.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using UnityEngine;

namespace Skeleton
{
    public class BackupProfileData : PlayerData
    {
        [JsonIgnoreSerialization]
        public bool isLoading = true;

        public BackupProfileData()
        {
        }

        public BackupProfileData(BackupData _data)
        {
            playerId = _data.playerId;
            name = _data.name;
            locale = _data.locale;
            lastLogin = _data.lastLogin;
        }

        /// <summary>
        /// new hides rather than overrides: through a BackupProfileData reference, reads return
        /// empty and writes store empty in the base, but a PlayerData-typed reference reaches the
        /// base member directly.
        /// </summary>
        public new string sessionId
        {
            get { return string.Empty; }
            set { base.sessionId = string.Empty; }
        }

        public override void GetFromServer(Action<HttpC> _okCallback, Action<HttpC> _failCallback = null, Action _errorCallback = null)
        {
            URL url = new URL(Config.m_serverUrls.Get("PLAYER_BACKUP"));
            url.AddParameter("id", playerId);
            GET(url, _okCallback, _failCallback, _errorCallback);
        }

        /// <summary>
        /// Unlike the override, fetches the backup for any given id and leaves this object's
        /// playerId unchanged.
        /// </summary>
        public void GetFromServer(string _playerId, Action<HttpC> _okCallback, Action<HttpC> _failCallback = null, Action _errorCallback = null)
        {
            URL url = new URL(Config.m_serverUrls.Get("PLAYER_BACKUP"));
            url.AddParameter("id", _playerId);
            GET(url, _okCallback, _failCallback, _errorCallback);
        }
    }
}
