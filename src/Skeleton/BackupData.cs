/*
 * Carries a compact copy of a player's identity (id, name, session id, locale, last login) as a
 * DataObject. It is filled either from four separate values or by copying a PlayerData; only the
 * PlayerData copy sets lastLogin, so the four-value form leaves it at default(DateTime), which is
 * DateTime.MinValue.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;

namespace Skeleton
{
    public class BackupData : DataObject
    {
        public string playerId;
        public string name;
        public string sessionId;
        public string locale;
        public DateTime lastLogin;

        public BackupData()
        {
        }

        public BackupData(string _playerId, string _name, string _sessionId, string _locale)
        {
            playerId = _playerId;
            name = _name;
            sessionId = _sessionId;
            locale = _locale;
        }

        public BackupData(PlayerData _playerData)
        {
            playerId = _playerData.playerId;
            name = _playerData.name;
            sessionId = _playerData.sessionId;
            locale = _playerData.locale;
            lastLogin = _playerData.lastLogin;
        }
    }
}
