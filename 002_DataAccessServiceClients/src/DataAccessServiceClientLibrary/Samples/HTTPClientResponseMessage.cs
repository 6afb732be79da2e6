using System.Collections.Generic;
using System.IO;
using System.Net;
using Microsoft.Data.OData;

namespace Microsoft.Data.OData.Samples.Messages
{
    /// <summary>
    /// An OData response message over the response of an HttpWebRequest, so the OData readers can read a service's
    /// answer. Headers come from the HTTP response; the stream is the response body.
    /// </summary>
    public class HTTPClientResponseMessage : IODataResponseMessage
    {
        private readonly HttpWebResponse webResponse;
        private readonly Dictionary<string, string> headers = new Dictionary<string, string>();

        public HTTPClientResponseMessage(HttpWebResponse webResponse)
        {
            this.webResponse = webResponse;
            foreach (string name in webResponse.Headers.AllKeys)
            {
                headers[name] = webResponse.Headers[name];
            }
            StatusCode = (int)webResponse.StatusCode;
        }

        public IEnumerable<KeyValuePair<string, string>> Headers
        {
            get { return headers; }
        }

        public int StatusCode { get; set; }

        public string GetHeader(string headerName)
        {
            string value;
            return headers.TryGetValue(headerName, out value) ? value : null;
        }

        public void SetHeader(string headerName, string headerValue)
        {
            headers[headerName] = headerValue;
        }

        public Stream GetStream()
        {
            return webResponse.GetResponseStream();
        }
    }
}
