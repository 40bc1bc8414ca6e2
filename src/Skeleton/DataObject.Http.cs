using System;

namespace Skeleton
{
    /// <summary>
    /// A data object's server calls, queued on HttpS.
    /// </summary>
    public partial class DataObject
    {
        // A data object that the server holds fetches itself here.
        public virtual void GetFromServer(Action<HttpC> _okCallback, Action<HttpC> _failCallback = null, Action _errorCallback = null)
        {
        }

        protected void GET(URL _url, Action<HttpC> _okCallback, Action<HttpC> _failCallback, Action _errorCallback)
        {
            HttpS.Send(new HttpC(_url, "GET", null, _okCallback, _failCallback, _errorCallback));
        }

        // Sends this object as BSON.
        protected void POST(URL _url, Action<HttpC> _okCallback, Action<HttpC> _failCallback, Action _errorCallback)
        {
            HttpS.Send(new HttpC(_url, "POST", ToBSON(), _okCallback, _failCallback, _errorCallback));
        }

        /// <summary>
        /// The answer's BSON body; null when there is none or it cannot be read.
        /// </summary>
        public static T FromBytes<T>(HttpC _c) where T : DataObject
        {
            return _c.request.Response == null ? null : FromBSON<T>(_c.request.Response.Data);
        }
    }
}
