/*
 * Builds an address string with query parameters appended in call order; the first gets '?' and
 * each later one '&'.
 */
using System;
using System.Text;

namespace Skeleton
{
    /// <summary>
    /// A server address with its query parameters; the values are escaped.
    /// </summary>
    public class URL
    {
        private StringBuilder m_url;
        private bool m_hasParameters;

        public URL(string _address)
        {
            m_url = new StringBuilder(_address);
        }

        public void AddParameter(string _name, string _value)
        {
            // Only values are escaped, and names go in as given; a null value becomes empty, so
            // AddParameter("id", null) appends ?id=.
            m_url.Append(m_hasParameters ? '&' : '?').Append(_name).Append('=').Append(Uri.EscapeDataString(_value ?? string.Empty));
            m_hasParameters = true;
        }

        public override string ToString()
        {
            return m_url.ToString();
        }
    }
}
