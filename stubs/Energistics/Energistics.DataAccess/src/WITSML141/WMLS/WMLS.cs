// Stand-in for the WITSML 1.4.1.1 SOAP proxy Energistics.DataAccess.WITSML141.WMLS.WMLS (Standards DevKit): each call
// goes to the WITSML store at Url, the in-process store for that loopback URL read from the data file (see
// Store/StoreData.cs); a store with a user answers 401 unless the matching credentials are set.
using System.Net;
using Energistics.DataAccess.Store;

namespace Energistics.DataAccess.WITSML141.WMLS
{
    public class WMLS
    {
        public WMLS()
        {
        }

        public string Url { get; set; }

        public bool UseDefaultCredentials { get; set; }

        public ICredentials Credentials { get; set; }

        public string WMLS_GetVersion()
        {
            connect();
            return SoapStore.Version;
        }

        public short WMLS_GetCap(string optionsIn, out string capabilitiesOut, out string suppMsgOut)
        {
            connect();
            return SoapStore.GetCap(optionsIn, out capabilitiesOut, out suppMsgOut);
        }

        public short WMLS_GetFromStore(string wmlTypeIn, string queryIn, string optionsIn, string capabilitiesIn,
            out string xmlOut, out string suppMsgOut)
        {
            var store = connect();
            return SoapStore.GetFromStore(store, wmlTypeIn, queryIn, optionsIn, out xmlOut, out suppMsgOut);
        }

        private StoreModel connect()
        {
            var endpoint = StoreData.Find(Url);
            var store = endpoint.Store;
            if (store.User != null)
            {
                var credential = UseDefaultCredentials ? null : Credentials?.GetCredential(new System.Uri(Url), "Basic");
                if (credential == null || credential.UserName != store.User || credential.Password != (store.Password ?? ""))
                    throw new WebException("The request failed with HTTP status 401: Unauthorized.", WebExceptionStatus.ProtocolError);
            }
            return store;
        }
    }
}
