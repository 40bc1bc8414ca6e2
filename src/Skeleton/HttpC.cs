/*
 * Describes one server call: its address, method, body and three callbacks. Once the answer
 * arrives, it is stored as the request's Response.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Skeleton
{
    /// <summary>
    /// One server call: where it goes, what it sends, its callbacks and, once answered, its response.
    /// </summary>
    public class HttpC
    {
        public string url;
        public bool succeeded;
        public HttpRequest request;
        public Action<HttpC> okCallback;
        public Action<HttpC> failCallback;
        public Action errorCallback;

        public HttpC(URL _url, string _method, byte[] _data, Action<HttpC> _okCallback, Action<HttpC> _failCallback, Action _errorCallback)
        {
            // The URL is turned into a string once, here, and that string is what gets stored.
            url = _url.ToString();
            request = new HttpRequest { method = _method, data = _data };
            okCallback = _okCallback;
            failCallback = _failCallback;
            errorCallback = _errorCallback;
        }
    }

    public class HttpRequest
    {
        public string method;
        public byte[] data;
        // Null while no answer came.
        public HttpResponse Response;
    }

    public class HttpResponse
    {
        public int StatusCode;
        public byte[] Data;
        public Dictionary<string, List<string>> Headers;

        public string DataAsText
        {
            // With no body, this gives an empty string; otherwise the bytes are decoded as UTF-8.
            get { return Data == null ? string.Empty : Encoding.UTF8.GetString(Data); }
        }
    }
}
