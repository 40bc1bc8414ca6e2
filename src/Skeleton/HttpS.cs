/*
 * Sends queued server calls one at a time, polled from Update each frame. Send appends to m_queue.
 * When no call is in flight and the queue is not paused, Update takes the first call and starts
 * Fetch. On a later Update, once that task has completed, it stores the answer on the call and
 * hands it to Answer, which picks the callback. Callbacks therefore run inside Update, and any
 * call they send joins the end of the queue. PauseQueue holds back new sends, but not one already
 * in flight, until ClearRedundantRetries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Skeleton
{
    /// <summary>
    /// The queue of server calls, sent one at a time; their callbacks run in Update, on the main thread.
    /// </summary>
    public static class HttpS
    {
        private static readonly HttpClient m_client = new HttpClient();
        private static List<HttpC> m_queue = new List<HttpC>();
        private static List<HttpC> m_retryList = new List<HttpC>();
        private static HttpC m_current;
        private static Task<HttpResponse> m_sending;
        private static bool m_paused;

        public static void Send(HttpC _c)
        {
            m_queue.Add(_c);
        }

        public static void PauseQueue()
        {
            m_paused = true;
        }

        public static void AddToRetryList(HttpC _c)
        {
            m_retryList.Add(_c);
        }

        /// <summary>
        /// Drops the kept calls that are queued again and lets the queue go on.
        /// </summary>
        public static void ClearRedundantRetries()
        {
            // Contains matches the kept calls against those waiting in m_queue, so a call that is
            // already queued again is not kept twice.
            m_retryList.RemoveAll(m_queue.Contains);
            m_paused = false;
        }

        public static void Update()
        {
            if (m_sending != null && m_sending.IsCompleted)
            {
                HttpC c = m_current;
                c.request.Response = m_sending.Result;
                // Cleared before Answer, so the second step of this same Update can start the next
                // call.
                m_current = null;
                m_sending = null;
                Answer(c);
            }

            if (m_sending == null && !m_paused && m_queue.Count > 0)
            {
                m_current = m_queue[0];
                m_queue.RemoveAt(0);
                m_sending = Fetch(m_current);
            }
        }

        // No answer goes to the error callback, a non-2xx one to the fail callback; a call
        // without that callback is handed to FailureManager with a retry that sends it again.
        private static void Answer(HttpC _c)
        {
            HttpResponse response = _c.request.Response;
            // Only a 2xx status counts: 204 succeeds, while 304 and 500 do not.
            _c.succeeded = response != null && response.StatusCode >= 200 && response.StatusCode < 300;

            if (_c.succeeded)
            {
                if (_c.okCallback != null)
                {
                    _c.okCallback(_c);
                }
            }
            else if (response == null && _c.errorCallback != null)
            {
                _c.errorCallback();
            }
            else if (response != null && _c.failCallback != null)
            {
                _c.failCallback(_c);
            }
            else
            {
                // The retry sends the same call again, at the end of the queue.
                FailureManager.ThrowServerException(_c, () => Send(_c));
            }
        }

        // Null when no answer came.
        private static async Task<HttpResponse> Fetch(HttpC _c)
        {
            try
            {
                HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(_c.request.method), _c.url);
                if (_c.request.data != null)
                {
                    message.Content = new ByteArrayContent(_c.request.data);
                }

                using (HttpResponseMessage answer = await m_client.SendAsync(message))
                {
                    HttpResponse response = new HttpResponse();
                    response.StatusCode = (int)answer.StatusCode;
                    response.Data = await answer.Content.ReadAsByteArrayAsync();
                    // The keys are case-insensitive, so a lookup of content-type finds
                    // Content-Type. A name in both header sets keeps the content header's values,
                    // because they come second.
                    response.Headers = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
                    foreach (KeyValuePair<string, IEnumerable<string>> header in answer.Headers.Concat(answer.Content.Headers))
                    {
                        response.Headers[header.Key] = header.Value.ToList();
                    }
                    return response;
                }
            }
            catch (Exception)
            {
                // Any exception, such as a failed connection, gives null, which Answer treats as
                // no answer.
                return null;
            }
        }
    }
}
