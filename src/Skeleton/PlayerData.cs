/*
 * A player's identity, session, locale and last login, serialised as a data object.
 */
using System;

namespace Skeleton
{
    public class PlayerData : DataObject
    {
        public string playerId;
        public string name;
        public string sessionId;
        public string locale;
        public DateTime lastLogin;
    }
}
