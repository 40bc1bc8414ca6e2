using System;

namespace Skeleton
{
    /// <summary>
    /// The device's push token, with the one it replaces (null on the first registration).
    /// </summary>
    public class PushTokenData : DataObject
    {
        public string oldToken;
        public string token;

        public void UpdateToken(Action<HttpC> _okCallback, Action<HttpC> _failCallback, Action _errorCallback)
        {
            POST(new URL(Config.m_serverUrls.Get("PUSH_TOKEN_UPDATE")), _okCallback, _failCallback, _errorCallback);
        }
    }
}
