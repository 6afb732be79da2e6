using System.Net;
using Energistics.DataAccess;
using Energistics.DataAccess.WITSML141;
using log4net;

namespace Telneria.Link.Connector.WITSML.Wrapper
{
    public interface IWmls
    {
        string Url { get; }
        bool UseDefaultCredentials { get; }

        ICredentials Credentials { get; }

        Energistics.DataAccess.WITSML141.WMLS.WMLS Real { get; }

        string WMLS_GetVersion();

        /// <summary>
        /// Returns a short status code; the capabilities and any message come back through the out
        /// parameters.
        /// </summary>
        short WMLS_GetCap(
            // extra = used to allow for input of vendor specific capabilities.Set to a string.Empty "" if not needed.
            string optionsIn,

            // returns the capabilities request from the data server.
            out string capabilitiesOut,

            out string suppMsgOut);

        /// <summary>
        /// The return code must be checked before xmlOut is used, since suppMsgOut carries the
        /// reason for a failure.
        /// </summary>
        short WMLS_GetFromStore(
            // Indicate the type of WITSML query: single object vs. multiple object
            // wmlType is always one of these string, enclosed by double quotes and capitalized as the following string illustrates
            // if multiple objects: "WELLS", "WELLBORES", "LOGS", "MUDLOGS", "TRAJECTORYS", "TUBULARS", "WELLBORE_GEOMETRYS", "FLUIDSREPORTS", 
            // "TARGETS", "WELLPLANS", "SURVEYPROGRAMS", "RISKS", "MESSAGES", "TIMELOGS", "SIGNATUREVALIDATIONS", "OPERATIONS", "MUDS", "OPS_REPORTS", "CEMENTJOBS", "FORMATIONMARKERS", "CASINGS_LINERS", "WELLTESTS", "BHA_RUNS","ATTACHMENT_CONTENTS"
            // if single object: "WELL", "WELLBORE", "LOG", "MUDLOG", "TRAJECTORY", "TUBULAR", "WELLBORE_GEOMETRY", "FLUIDSREPORT", 
            // "TARGET", "WELLPLAN", "SURVEYPROGRAM", "RISK", "MESSAGE", "TIMELOG", "SIGNATUREVALIDATION", "OPERATION", "MUD", "OPS_REPORT", "CEMENTJOB", "FORMATIONMARKER", "CASING_LINER", "WELLTEST", "BHA_RUN"
            string wmlTypeIn,

            // XML request compliant Input per schema, list all desired objects of the same WitsmlObjectType
            // A request using "HasChanged" cannot be done with a single request (only one query type per request); so the client has the option to call multiple times with multiple single queries.
            string queryIn,

            // Add user option attributes to the request, such as optDataVendor, optReturnElements, optCompressionMethod, optRequestPaging, optCheckToken etc.
            string optionsIn,

            // Add user capability attributes to the request, such as vendor specific capabilities.
            // If empty than data server will choose its default capabilities from the output of WMLS_GetCap.This string will be an XML representation of WitsmlSchema.
            string capabilitiesIn,

            // The XML data results of the requested object(s) in the XML QueryIn.This string will be an XML representation of schema.With the extended syntax, XMLout contains the query results for every sub-request.The sub-results are separated by a query separator('\u001e', hex code: "001E").
            out string xmlOut,

            // Any supplemental messages or codes or clarifications that accompany XMLout and should be passed back to the client.See(_main) tables for return codes descriptions.Empty if no message.
            out string suppMsgOut);

        TResult XmlToObject<TResult>(string xml);
    }
}
