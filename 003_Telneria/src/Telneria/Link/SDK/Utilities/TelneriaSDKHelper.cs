using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Telneria.Sdk.Client;

namespace Telneria.Link.SDK.Utilities
{
    public class TelneriaSDKHelper
    {
        private TelneriaSDKHelper(){}

        /// <summary>
        /// Gives, for example, "(404) Item not found". The body must be a flat JSON object of
        /// strings with a statusMessage key. A null body, nested values or a missing key fall
        /// through to the exception message. Trim removes the trailing space when the message is
        /// empty.
        /// </summary>
        public static string FormatApiException(ApiException e)
        {
            try
            {
                Dictionary<string, string> errorContent = JsonConvert.DeserializeObject<Dictionary<string, string>>(e.ErrorContent);
                return $"({e.ErrorCode}) {errorContent["statusMessage"]}".Trim();
            }
            catch (Exception)
            {
                // Sometimes the server returns a non-json error body (e.g. in case of a load balancer full of all 502s the response is a multi-line html page).
                // In that case, just format the exception message itself
                return $"({e.ErrorCode}) {e.Message}".Trim();
            }
        }
    }
}
