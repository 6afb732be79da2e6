using Telneria.Link.Connector.UA.Indexer;
using log4net;
using Opc.Ua;
using Opc.Ua.Client;
using Opc.Ua.Configuration;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Reflection;
using System.IO;

namespace Telneria.Link.Connector.UA.Wrapper
{
    /// <summary>
    /// A wrapper for the OPC UA DLLs (object oriented methods from the top-down) This is where most of the custom logic goes.
    /// </summary>
    public class UAWrapper : IUAWrapper
    {
        /// <summary>
        /// opcClient and opcConfig stay null until one of the CreateOpcClient overloads runs, and
        /// every member except the session lookups depends on them.
        /// </summary>
        private ApplicationInstance opcClient;
        private ApplicationConfiguration opcConfig;
        /// <summary>
        /// Sessions are keyed by the exact server URL string. Most members index this dictionary
        /// directly and throw KeyNotFoundException for a URL that was never connected.
        /// </summary>
        private ConcurrentDictionary<string, Session> opcSessions = new ConcurrentDictionary<string, Session>();

        private readonly static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private int maxSamples;
        /// <summary>
        /// maxMessageSize sets every batch size below. With maxSamples 10000 and no explicit size,
        /// it becomes 320000 bytes.
        /// </summary>
        private int maxMessageSize;

        /// <inheritdoc cref="IUAWrapper.Log"/>
        public ILog Log
        {
            get
            {
                return log;
            }
        }

        /// <inheritdoc cref="IUAWrapper.UAWrapper"/>
        public UAWrapper()
        {
        }

        /// <inheritdoc cref="IUAWrapper.CreateOpcClient(string, int, int?, TimeSpan, bool)"/>
        public void CreateOpcClient(string opcApplicationName, int maxSamples, int? maxMessageSizeInBytes, TimeSpan channelLifetime, bool validateServerCertificate)
        {
            // The fields are assigned before the configuration is built because
            // CreateApplicationConfiguration reads this.maxMessageSize for the string and message
            // quotas rather than taking it as a parameter.
            this.maxSamples = maxSamples;
            // The default allows 32 bytes per sample, so 10000 samples gives 320000 bytes.
            this.maxMessageSize = maxMessageSizeInBytes ?? maxSamples * 32;
            
            opcConfig = CreateApplicationConfiguration(opcApplicationName, maxSamples, channelLifetime, validateServerCertificate);

            opcClient = new ApplicationInstance(opcConfig);
            opcClient.ApplicationName = opcApplicationName;
            opcClient.ApplicationType = ApplicationType.Client;
        }

        /// <inheritdoc cref="IUAWrapper.CreateOpcClient(ApplicationConfiguration, string)"/>
        public void CreateOpcClient(ApplicationConfiguration opcConfig, string OpcApplicationName)
        {
            // Here the limits come from the supplied configuration's MaxArrayLength, and its
            // MaxMessageSize is not consulted. For example, 65535 gives 2097120 bytes.
            maxSamples = opcConfig.TransportQuotas.MaxArrayLength;
            maxMessageSize = maxSamples * 32;
            this.opcConfig = opcConfig;

            opcClient = new ApplicationInstance(this.opcConfig);
            opcClient.ApplicationName = OpcApplicationName;
            opcClient.ApplicationType = ApplicationType.Client;
        }

        private ApplicationConfiguration CreateApplicationConfiguration(string OpcApplicationName, int maxSamples, TimeSpan channelLifetime, bool validateServerCertificate)
        {
            // The certificate stores resolve against the working directory at call time, so
            // starting the process from another directory yields a different keys/opc-ua tree.
            var curDir = Directory.GetCurrentDirectory();
            var opcOutputDir = Path.Combine("keys", "opc-ua");
            var applicationCertificate = new CertificateIdentifier
            {
                StoreType = "Directory",
                StorePath = Path.Combine(curDir, opcOutputDir, "client"),
                SubjectName = string.Format("CN=" + OpcApplicationName + ", C=US, S=Washington, O=Telneria Corporation, DC=" + Environment.MachineName)
            };
            log.InfoFormat("Storing OPC-UA certificates at: {0}", Path.Combine(curDir, opcOutputDir));

            var issuerCertificates = new CertificateTrustList
            {
                StoreType = "Directory",
                StorePath = Path.Combine(curDir, opcOutputDir, "issuer")
            };

            var trustedCertificates = new CertificateTrustList
            {
                StoreType = "Directory",
                StorePath = Path.Combine(curDir, opcOutputDir, "trusted")
            };

            var rejectedCertificates = new CertificateStoreIdentifier
            {
                StoreType = "Directory",
                StorePath = Path.Combine(curDir, opcOutputDir, "rejected")
            };

            var securityConfiguration = new SecurityConfiguration
            {
                ApplicationCertificate = applicationCertificate,
                TrustedIssuerCertificates = issuerCertificates,
                TrustedPeerCertificates = trustedCertificates,
                RejectedCertificateStore = rejectedCertificates,
                AutoAcceptUntrustedCertificates = false,
                RejectSHA1SignedCertificates = false,
                MinimumCertificateKeySize = 1024
            };

            var transportQuotas = new TransportQuotas
            {
                MaxArrayLength = maxSamples,
                MaxBufferSize = maxSamples,
                ChannelLifetime = (int)channelLifetime.TotalMilliseconds,
                OperationTimeout = 500000,
                MaxStringLength = maxMessageSize / 4,
                MaxByteStringLength = maxMessageSize,
                MaxMessageSize = maxMessageSize,
                SecurityTokenLifetime = 3600000
            };
            // Int32.MaxValue milliseconds is about 24.8 days.
            var clientConfiguration = new ClientConfiguration() { DefaultSessionTimeout = Int32.MaxValue };
            var certificateValidator = new CertificateValidator();
            // This blocks until the validator has taken the security settings, so it is ready
            // before the configuration below references it.
            certificateValidator.Update(securityConfiguration).Wait();

            ApplicationConfiguration configuration = new ApplicationConfiguration
            {
                ApplicationName = OpcApplicationName,
                ApplicationUri = "urn:Telneria:OPCUAConnector",
                ProductUri = "https://www.telneria.com",
                ApplicationType = ApplicationType.Client,
                SecurityConfiguration = securityConfiguration,
                TransportQuotas = transportQuotas,
                ClientConfiguration = clientConfiguration,
                CertificateValidator = certificateValidator,
                DisableHiResClock = true,
            };

            if (!validateServerCertificate)
            {
                configuration.CertificateValidator.CertificateValidation += delegate (CertificateValidator validator, CertificateValidationEventArgs args)
                {
                    args.Accept = true;
                };

                Log.Warn("OPC-UA server certificate validation disabled due to validation issues on DataPARC servers.");
            }

            return ApplicationInstance.FixupAppConfig(configuration);
        }

        /// <inheritdoc cref="IUAWrapper.VerifyOwnCertificate"/>
        public void VerifyOwnCertificate()
        {
            // A CreateOpcClient overload must have run first. A false result stops here, before
            // any session is attempted.
            if (!opcClient.CheckApplicationInstanceCertificate(false, 0).Result)
            {
                throw new Exception("Application instance certificate invalid!");
            }
            // The configured URI is replaced with the one embedded in the certificate, so the two
            // agree when sessions are created.
            opcConfig.ApplicationUri = X509Utils.GetApplicationUriFromCertificate(opcConfig.SecurityConfiguration.ApplicationCertificate.Certificate);
            // Each call adds another handler, so calling this twice logs every rejected
            // certificate twice.
            opcConfig.CertificateValidator.CertificateValidation += new CertificateValidationEventHandler(certificateValidator_CertificateValidation);
        }

        /// <inheritdoc cref="IUAWrapper.CreateOpcSession(string, string, string)"/>
        public void CreateOpcSession(string serverUrl, string username, string password)
        {
            bool useSecurity = true;
            bool useMessageSecurityOnly = false;
            string sessionName = "Telneria OPC-UA Connector";

            // Int32.MaxValue fits in a uint. It requests the longest session lifetime, about 24.8
            // days, which the server may revise.
            uint sessionTimeout = Int32.MaxValue;
            IList<string> preferredLocales = null;

            // Endpoint selection contacts the server, and it runs even when a connected session
            // already exists for this URL.
            EndpointDescription endpointDescription = CoreClientUtils.SelectEndpoint(serverUrl, useSecurity);
            EndpointConfiguration endpointConfiguration = EndpointConfiguration.Create(opcConfig);
            ConfiguredEndpoint endpointConfigured = new ConfiguredEndpoint(null, endpointDescription, endpointConfiguration);

            // The identity is chosen before the try block, so an unsupported authentication setup
            // throws without the logging in the catch.
            IUserIdentity userIdentity = createUserIdentity(endpointConfigured, username, password);

            try
            {
                // A connected session is reused as is. A disconnected one is replaced by the new
                // session below.
                if (opcSessions.ContainsKey(serverUrl) && opcSessions[serverUrl].Connected)
                {
                    return;
                }

                var session = Session.Create(opcConfig, endpointConfigured, useMessageSecurityOnly,
                    sessionName, sessionTimeout, userIdentity, preferredLocales).Result;

                if (session == null)
                {
                    log.WarnFormat("Failed to create a session for Server URL: '{0}'.", serverUrl);
                    return;
                }

                opcSessions[serverUrl] = session;
            }
            catch (Exception e)
            {
                // If server rejected access with a user/pass combo, provide more helpful user information
                if (e.InnerException != null)
                {
                    // The rejection reaches this point in the inner exception's text, so the
                    // status names are matched as substrings.
                    if (e.InnerException.Message.Contains("BadIdentityTokenRejected") ||
                        e.InnerException.Message.Contains("BadUserAccessDenied"))
                    {
                        log.ErrorFormat("Provided username/password was rejected by the server. Correct the username/password in the config file, " +
                                        "or change username/password to null to attempt another form of authentication. Server supports methods: {0}",
                            String.Join(", ", endpointConfigured.Description.UserIdentityTokens.Select(x => x.TokenType)));
                    }
                }
                // The exception is rethrown after logging, so callers still see the original
                // failure.
                throw;
            }
        }

        /// <summary>
        /// Preference order is username/password first, but only when both are non-null and the
        /// server offers that token type. Then comes the client certificate, then anonymous. If
        /// none is available, it throws.
        /// </summary>
        private UserIdentity createUserIdentity(ConfiguredEndpoint endpoint, string username, string password)
        {
            UserTokenPolicyCollection userTokenPolicyCollection = endpoint.Description.UserIdentityTokens;

            if ((username != null) && (password != null))
            {
                if (userTokenPolicyCollection.Exists((UserTokenPolicy x) => x.TokenType == UserTokenType.UserName))
                {
                    log.DebugFormat("Attempting to connect to server with username/password authentication");
                    return new UserIdentity(username, password);
                }
            }

            // Try certificate - if it exists
            if (userTokenPolicyCollection.Exists((UserTokenPolicy x) => x.TokenType == UserTokenType.Certificate))
            {
                log.DebugFormat("Attempting to connect to server with certificate authentication");
                return new UserIdentity(opcConfig.SecurityConfiguration.ApplicationCertificate.Certificate);
            }

            // Allow anonymous access if server allows it
            if (userTokenPolicyCollection.Exists((UserTokenPolicy x) => x.TokenType == UserTokenType.Anonymous))
            {
                log.DebugFormat("Attempting to connect to server with anonymous user authentication");
                return new UserIdentity(new AnonymousIdentityToken());
            }

            log.DebugFormat("No supported authentication methods are available given " +
                "the information provided. Methods supported by the server: {0}",
                String.Join(",", userTokenPolicyCollection.Select(x => x.TokenType)));
            throw new Exception("A supported authentication method was not available.");
        }

        /// <inheritdoc cref="IUAWrapper.OpcBrowseOneNode(string, NodeId, uint, NodeId)"/>
        public ReferenceDescriptionCollection OpcBrowseOneNode(string serverUrl, NodeId nodeToBrowse, uint maxResults, NodeId referenceTypeId)
        {
            byte[] continuationToken;
            ReferenceDescriptionCollection result = OpcBrowseOneNodeInitialBatch(serverUrl, nodeToBrowse, maxResults, referenceTypeId, out continuationToken);
            // A null token means the server has no more references. Each further batch is
            // appended, so the result keeps the server's order.
            while (continuationToken != null)
            {
                var nextReferences = OpcBrowseOneNodeNextBatch(serverUrl, continuationToken, out continuationToken);
                result.AddRange(nextReferences);
            }
            return result;
        }

        /// <inheritdoc cref="IUAWrapper.OpcBrowseManyNodes(string, BrowseDescriptionCollection, uint)"/>
        public BrowseResultCollection OpcBrowseManyNodes(string serverUrl, BrowseDescriptionCollection nodesToBrowse, uint maxReferencesPerNode)
        {
            RequestHeader requestHeader = null;
            ViewDescription view = null;
            BrowseResultCollection results = new BrowseResultCollection();

            Session session = opcSessions[serverUrl];

            // Browesing 3 levels deep can potentially return some very large responses -- so our limits are chosen to be very conservative and logging added to highlight
            // this behavior.

            // Limit the maximum number of target OPC nodes to iterate through at a time.
            // If maxReferencesPerNode > 0, then in the worst case we need to limit the number of nodes to be no more than maxSamples / maxReferencesPerNode (this is "equality",
            // and will probably never happen, i.e. the worst case is basically that each of the n-visited nodes has a 1 reference and thus the total response size would
            // be nearly (but not quite) n * 256 bytes.
            //      * The product of the max nodes to browse multiplied by the max_references_per_node will be an upperbound of the amount of nodes we could
            //        return as part of this browse, and thus a good basis to use as an upperbound for the amount of data to be returned (maxSamples).
            // In a more realistic case, the Node tree is generally fairly shallow (i.e. >3 node depth is relatively rare), and thus, because we're imposing that
            // condition ourselves, most leaf nodes will have 1 reference or 0 references (meaning that each "node" will not consume its full worth of data in each
            // response).
            //      * Thus, selecting some sizable factor of maxSamples as the de-facto limit will be conservative while getting us close to the real-world limit of
            //        "as many node references as we can fit into a response before the size-limit is exceeded". It seems that about 16 NodeReferences of data can be loaded into
            //        a node; and of that, about 3 "levels" can be held within 1024 NodeReferences. Thus, in an ideal world (i.e. a user-made server without a fallback
            //        to a pre-loaded list of nodes), we can anticipate a response size of about ~48k nodes. This is of course dependant on the server implementation,
            //        so we will burden ourselves less by using maxMessageSize rather than maxSamples samples as a maximum, though it's worth noting (it's a good way to determine
            //        where a server starts to fail if the server fails to provide a reliable error being this browse-response is too large).
            //
            // In the end the factor of using 'maximum nodes being returned in a base case' will be the product of maximum samples and maximum references per node.
            //
            // PS: Test servers will generally be served from a fallback list of non-OPC nodes. In this case assume the maximum size of a loaded node to not be 88 node-references
            // (current size of a DefaultAnalog type), within the response size limit, even if its nodes are expanded greater than 4 levels.
            int numNodesToBrowseAtATime;
            // For a 320000-byte message, 10 references per node gives 500 nodes per request. A
            // value of 0, meaning no per-node limit, falls back to 250 nodes.
            if (maxReferencesPerNode > 0)
            {
                // Math.Max keeps at least one node per request even when maxReferencesPerNode is
                // very large.
                numNodesToBrowseAtATime = Math.Max(1, (int)(maxMessageSize / (64 * maxReferencesPerNode)));
            }
            else
            {
                numNodesToBrowseAtATime = maxMessageSize / 1280;
            }

            int totalToIndex = nodesToBrowse.Count;
            int i = 0;

            while (i < totalToIndex)
            {
                // The final batch takes only the remainder, e.g. 1200 nodes in batches of 500
                // gives 500, 500, 200.
                var iterationCount = i + numNodesToBrowseAtATime <= totalToIndex ? numNodesToBrowseAtATime : totalToIndex - i;

                BrowseResultCollection resultsTemp;
                DiagnosticInfoCollection diagnosticInfos;
                BrowseDescriptionCollection nodesToBrowseTemp = new BrowseDescriptionCollection(nodesToBrowse.GetRange(i, iterationCount));
                
                session.Browse(requestHeader, view, maxReferencesPerNode, nodesToBrowseTemp, out resultsTemp, out diagnosticInfos);

                // This throws when the server returns a different count than requested, so the
                // combined results line up index by index with nodesToBrowse.
                ClientBase.ValidateResponse(resultsTemp, nodesToBrowseTemp);
                ClientBase.ValidateDiagnosticInfos(diagnosticInfos, nodesToBrowseTemp);
                results.AddRange(resultsTemp);

                i += numNodesToBrowseAtATime;
            }

            return results;
        }

        /// <inheritdoc cref="IUAWrapper.OpcRead"/>
        public DataValueCollection OpcRead(string serverUrl, ReadValueIdCollection nodesToRead)
        {
            try
            {
                // The lookup sits inside the try so that a missing session reaches the
                // KeyNotFoundException log below.
                Session session = opcSessions[serverUrl];

                RequestHeader requestHeader = null;

                // Want the lowest acceptable age, i.e. represents the maximum age of a cached value that is acceptable. (1 second is 1000).
                // 0 = force a data read (not from cache)
                // -1 = from cache if available
                double maxAge = 0;

                // With Neither, the returned DataValues carry no source or server timestamps.
                TimestampsToReturn timestampsToReturn = TimestampsToReturn.Neither;
                DataValueCollection results = new DataValueCollection();

                // Limit the maximum number of samples to acquire.
                int numValuesToReadAtATime = maxMessageSize / 64;
                // Each batch holds maxMessageSize / 64 values, e.g. 5000 for a 320000-byte
                // message, and the final batch takes the remainder.
                int totalToRead = nodesToRead.Count;
                int i = 0;

                while (i < totalToRead)
                {
                    var iterationCount = i + numValuesToReadAtATime <= totalToRead ? numValuesToReadAtATime : totalToRead - i;

                    DataValueCollection resultsTemp;
                    DiagnosticInfoCollection diagnosticInfos;
                    ReadValueIdCollection nodesToReadTemp = new ReadValueIdCollection(nodesToRead.GetRange(i, iterationCount));

                    session.Read(requestHeader, maxAge, timestampsToReturn, nodesToReadTemp, out resultsTemp, out diagnosticInfos);

                    // Each batch is validated against its own slice before being appended, so the
                    // results stay aligned one-to-one with nodesToRead.
                    ClientBase.ValidateResponse(resultsTemp, nodesToReadTemp);
                    ClientBase.ValidateDiagnosticInfos(diagnosticInfos, nodesToReadTemp);
                    results.AddRange(resultsTemp);

                    i += numValuesToReadAtATime;
                }

                return results;
            }
            catch (ServiceResultException e)
            {
                log.ErrorFormat("Message: {0}, Error Code: {1}, Error Details: {2}, Nested Error Details: {3}",
                    e.Message, e.Result.StatusCode, e.Result.LocalizedText, e.InnerResult?.LocalizedText);
                throw;
            }
            catch (KeyNotFoundException)
            {
                log.ErrorFormat("Failed to locate a session entry for server url: {0}, Known server urls: {1}", serverUrl, String.Join(",", opcSessions.Keys));
                throw;
            }
        }

        /// <inheritdoc cref="IUAWrapper.OpcHistoryRead"/>
        public HistoryData OpcHistoryRead(string serverUrl, ReadRawModifiedDetails details, HistoryReadValueIdCollection nodesToRead)
        {
            // The target count is captured once, so halving details.NumValuesPerNode on retry
            // shrinks each request but not the total wanted.
            uint numSamplesPerNode = details.NumValuesPerNode;
            DateTime startTime = details.StartTime;
            HistoryData results;

            // Retries the entire history read process with a lowered amount of total samples, in case the DataPARC response exceeded the bounds of
            // maxResponseMessageSize
            while (true)
            {
                try
                {
                    DataValueCollection samples = new DataValueCollection();
                    // StartTime is restored on every attempt, so a retry restarts from the
                    // original start and discards samples gathered so far. details is the caller's
                    // object: on return it holds the StartTime and NumValuesPerNode left by the
                    // last request.
                    details.StartTime = startTime;

                    // Whole batches are appended, so samples can exceed numSamplesPerNode by up to
                    // one batch.
                    while (samples.Count < numSamplesPerNode)
                    {
                        // If we aggregate multiple batches, continuation point will come back set, despite
                        // no more data after the batch.  If left set, the release point request has an invalid
                        // continuation and does not throw. This way the request correctly "throws" when the
                        // point hasn't been set in the response properly.
                        nodesToRead[0].ContinuationPoint = null;
                    
                        // Continuation state lives only in nodesToRead[0], so this loop follows a
                        // single node per call.
                        HistoryData batchResults = historyReadInternal(serverUrl, details, nodesToRead);

                        if (batchResults == null || batchResults.DataValues.Count <= 0)
                        {
                            // Break if no data returned.  nothing left to read.
                            break;
                        }
                    
                        // The last value's source timestamp sets the next request's start and is
                        // also used to detect a repeated window.
                        DateTime lastKey = batchResults.DataValues.Last().SourceTimestamp;

                        // Stop when the same timeframe is repeatedly returned - only two in result and both are seen
                        if (batchResults.DataValues.Count <= 2)
                        {
                            if (samples.Exists((x) => x.SourceTimestamp.Equals(lastKey)))
                            {
                                break; // seen both, exit
                            }
                            samples.AddRange(batchResults.DataValues);
                            break; // at end of series exit
                        }

                        if (samples.Exists((x) => x.SourceTimestamp.Equals(lastKey)))
                        {
                            break;
                        }
                        samples.AddRange(batchResults.DataValues);

                        // Update to avoid returning an entry we've already read (previously endtime was set to startTime, which
                        //  resulted in duplicate entries redundant entries already read.)
                        details.StartTime = lastKey.AddTicks(1);

                        // A null continuation point after a full batch means the server has
                        // nothing more in the range.
                        if (nodesToRead[0].ContinuationPoint == null)
                        {
                            break;  // nothing left to read
                        }
                    }

                    // probably overkill, but no reason to keep them around.
                    releaseContinuationPoint(serverUrl, details, nodesToRead);

                    // build HistoryData response
                    results = new HistoryData
                    {
                        DataValues = samples
                    };

                }
                catch (Exception e)
                {
                    // Rekey a new request with half of the total amount of samples, we should get less data back so we're more likely
                    // to keep the amount of data being transferred lowered within the client-server's limits
                    if (e.Message.Contains("Unexpected error processing response"))
                    {
                        // Halving repeats across retries, e.g. 1000, 500, 250 and so on down to 1.
                        // Once the halved value reaches 0, the error is rethrown.
                        uint numSamplesPerNodePerRequest = details.NumValuesPerNode / 2;
                        if (numSamplesPerNodePerRequest > 0)
                        {
                            log.WarnFormat(
                                "Response from server is too large for signal " +
                                string.Format("'{0}'. Limiting requests to {1} samples.", nodesToRead[0].NodeId, numSamplesPerNodePerRequest));

                            details.NumValuesPerNode = numSamplesPerNodePerRequest;
                        }
                        else
                        {
                            log.ErrorFormat(
                                string.Format("Samples too large to return for signal '{0}'", nodesToRead[0].NodeId));

                            throw;
                        }
                    }
                    else
                    {
                        throw;
                    }

                    // This skips the break below and starts another full attempt with the smaller
                    // request size.
                    continue;
                }

                break;
            }

            return results;
        }

        private HistoryData historyReadInternal(string serverUrl, ReadRawModifiedDetails details, HistoryReadValueIdCollection nodesToRead)
        {
            TimestampsToReturn timestampsToReturn = TimestampsToReturn.Source;
            // false asks the server for data. The same call with true only frees continuation
            // points.
            bool releaseContinuationPoints = false;

            HistoryReadResultCollection results = null;
            DiagnosticInfoCollection diagnosticInfos = null;

            opcSessions[serverUrl].HistoryRead(
                null,
                new ExtensionObject(details),
                timestampsToReturn,
                releaseContinuationPoints,
                nodesToRead,
                out results,
                out diagnosticInfos);

            if (results == null)
            {
                return null;
            }

            // This throws on a count mismatch, so results[0] below corresponds to nodesToRead[0].
            ClientBase.ValidateResponse(results, nodesToRead);
            ClientBase.ValidateDiagnosticInfos(diagnosticInfos, nodesToRead);

            // check for error.
            nodesToRead[0].ContinuationPoint = results[0].ContinuationPoint;

            // A bad status for the node becomes a ServiceResultException. The continuation point
            // has already been copied back by then.
            if (StatusCode.IsBad(results[0].StatusCode))
            {
                throw new ServiceResultException(results[0].StatusCode);
            }

            // check for valid history data extracted from results
            if ((results.Count > 0) && !ExtensionObject.IsNull(results[0].HistoryData))
            {
                // The as cast yields null when the payload is not HistoryData, and the caller
                // treats that as no more data.
                return ExtensionObject.ToEncodeable(results[0].HistoryData) as HistoryData;
            }

            return null;
        }

        private void releaseContinuationPoint(string serverUrl, ReadRawModifiedDetails details, HistoryReadValueIdCollection nodesToRead)
        {
            // There is nothing to release when the last response carried no continuation point.
            if (nodesToRead[0].ContinuationPoint == null)
            {
                return;
            }

            TimestampsToReturn timestampsToReturn = TimestampsToReturn.Source;
            // true makes the server free the continuation point and return no data. The results
            // are not inspected.
            bool releaseContinuationPoints = true;
            HistoryReadResultCollection results;
            DiagnosticInfoCollection diagnosticInfos;
            RequestHeader requestHeader = null;

            opcSessions[serverUrl].HistoryRead(
                requestHeader,
                new ExtensionObject(details),
                timestampsToReturn,
                releaseContinuationPoints,
                nodesToRead,
                out results,
                out diagnosticInfos);

            // The point is cleared so a later read with the same nodesToRead does not send a
            // released point.
            nodesToRead[0].ContinuationPoint = null;
        }

        /// <inheritdoc cref="IUAWrapper.ContractNodeId"/>
        public NodeId ContractNodeId(string serverUrl, ExpandedNodeId expandedId)
        {
            // Trims the namespace down to just contain its value, for example, "s=C3.RTIO" -> "C3.RTIO".
            Session session = opcSessions[serverUrl];
            // The namespace URI is mapped to its index in this session's namespace table, so the
            // result is tied to this server's session.
            return ExpandedNodeId.ToNodeId(expandedId, session.NamespaceUris);
        }

        /// <inheritdoc cref="IUAWrapper.GetDataType(string, NodeId)"/>
        public String GetDataType(string serverUrl, NodeId typeNodeId)
        {
            // Takes an extractly typeId, returns what type that typeId represents.
            Session session = opcSessions[serverUrl];
            return session.NodeCache.Find(typeNodeId).DisplayName.Text;
        }

        /// <inheritdoc cref="IUAWrapper.IsConnected(string)"/>
        public bool IsConnected(string serverUrl)
        {
            // This is checked first because GetServerStatus indexes the session dictionary and
            // would throw for an unknown URL. The status match below is case-insensitive and also
            // accepts the "Running" the fallback produces.
            if (!HasSession(serverUrl))
            {
                return false;
            }

            // Meaning OPC server is up and running.
            // This has no bearing on sessions (in this context) or connection (in the Indexer API context)
            return GetServerStatus(serverUrl).ToLower().Contains("running");
        }

        /// <inheritdoc cref="IUAWrapper.GetServerStatus(string)"/>
        public string GetServerStatus(string serverUrl)
        {
            // Accepted values defined in:
            // https://reference.opcfoundation.org/Core/Part5/v104/5.5/#5.5.2.2
            // https://github.com/OPCFoundation/UA-.NETStandard/blob/11b07ef260557d4bb17b077f387462d37f0a783f/Libraries/Opc.Ua.Core/State/ServerState.cs#L46
            NodeId serverStatusNodeId = null;
            try
            {
                // Take the current session, browse the child servers availble from the current session (Opc.../Server/...),
                // parsers the response for the Server node, gets the current node of the server node, reads those value and returns it, for example "Running" or "CommunicationFault".
                NodeId serverNode = getServerNode(serverUrl);
                // If this lookup throws, serverStatusNodeId stays null and the fallback searches
                // from the Server node instead.
                serverStatusNodeId = getNodeChild(serverUrl, "ServerStatus", serverNode, ReferenceTypeIds.HierarchicalReferences);
                return (getNodeDataValue(serverUrl, serverStatusNodeId).Value).ToString();
            }
            catch (System.Exception)
            {
                // If we can't read the server status as part of the normal server status section, this may be an OPC server who has no actual services tied to that type.
                // To get around this, seeing if this server supports the OPC Server State defined in the OPC UA documentation (https://reference.opcfoundation.org/Core/Part5/v104/5.5/#5.5.2, "The server object has a property called state that contains the current state of the server."
                // If this succeeds, we know that the server supports the base OPC-UA spec. (https://reference.opcfoundation.org/Core/Part5/v104/5.5/#5.5.2.1)

                NodeId serverState = getNodeChild(serverUrl, "State", serverStatusNodeId ?? getServerNode(serverUrl), ReferenceTypeIds.Organizes);
                // Failures in the fallback are not caught and propagate to the caller.
                DataValue dataValue = getNodeDataValue(serverUrl, serverState);
                log.DebugFormat("Found state {0}", dataValue.Value);

                // 0 == Running, see https://reference.opcfoundation.org/Core/Part5/v104/5.5/#5.5.2.1 for more state conditions.
                // This should really a string, but sometimes is the same enumeration, anything above 0 is an error state, or is unknown (has no fault or running status).
                if (dataValue.Value.ToString() == "0")
                {
                    // Mapping 0 to "Running" keeps IsConnected's substring check working for
                    // servers that report the raw enumeration value.
                    return "Running";
                }
                else
                {
                    return dataValue.Value.ToString();
                }
            }
        }

        // Returns a DataValue representing the current value of the passed node. For example, we can pass in a node that is a
        // specific OPC Server's "Running" status, and DataValue.value could return ServerState.Running.
        private DataValue getNodeDataValue(string serverUrl, NodeId nodeToRead)
        {
            // Reads a nodeId and returns it's data value (i.e. a node for a sensor may return a value of ServerState.Running
            // See https://reference.opcfoundation.org/Core/Part5/v104/5.5/#5.5.2 for more states.
            return opcSessions[serverUrl].ReadValue(nodeToRead);
        }

        // Returns a specific child node within the passed parent node if the reference type is valid, given node is valid
        private NodeId getNodeChild(string serverUrl, string childName, NodeId parentNodeId, NodeId referenceType)
        {
            // Browses the provided node for a specific child name, if it doesn't exist throw an exception, otherwise returns that nodeId.
            ReferenceDescriptionCollection fullResult = OpcBrowseOneNode(serverUrl, parentNodeId, 0, ReferenceTypeIds.HierarchicalReferences);
     
            // The first hierarchical reference with a matching browse name wins.
            ReferenceDescription nodeForReturn = null;
            foreach (ReferenceDescription r in fullResult)
            {
                if (r.BrowseName == childName)
                {
                    nodeForReturn = r;
                    break;
                }
            }
            if (nodeForReturn == null)
            {
                throw new Exception(
                    string.Format("Could not find node with name {0} in server {1}", childName, serverUrl));
            }
            // The reference is converted to a local NodeId so it can be passed straight to Read
            // and Browse calls on the same session.
            return ContractNodeId(serverUrl, nodeForReturn.NodeId);
        }

        private NodeId getServerNode(string serverUrl)
        {
            // Browses the objects folder for the "Server" node and returns its nodeId.
            ReferenceDescriptionCollection fullResult = OpcBrowseOneNode(serverUrl, ObjectIds.ObjectsFolder, 0, ReferenceTypeIds.HierarchicalReferences);

            ReferenceDescription nodeForReturn = new ReferenceDescription();
            foreach (ReferenceDescription r in fullResult)
            {
                if (r.BrowseName == "Server")
                {
                    nodeForReturn = r;
                    break;
                }
            }
            return ContractNodeId(serverUrl, nodeForReturn.NodeId);
        }

        /// <inheritdoc cref="IUAWrapper.Disconnect(string)"/>
        public void Disconnect(string serverUrl)
        {
            // A repeated Disconnect for the same URL is a no-op, since the first call removes the
            // entry.
            if (opcSessions.ContainsKey(serverUrl))
            {
                // Disconnect is called after Destroy is called (IE the close http connection message is delivered twice)
                Session session = opcSessions[serverUrl];
                // Close ends the session on the server before Dispose releases the local
                // resources.
                session?.Close();
                session?.Dispose();
                opcSessions.TryRemove(serverUrl, out _);
            }
        }

        /// <inheritdoc cref="IUAWrapper.Destroy"/>
        public void Destroy()
        {
            // The keys are copied with ToList so entries can be removed while iterating.
            foreach (string key in opcSessions.Keys.ToList())
            {
                Session session = opcSessions[key];
                // Sessions are disposed here without an explicit Close.
                session?.Dispose();
                opcSessions.TryRemove(key, out _);
            }
        }

        /// <inheritdoc cref="IUAWrapper.HasSession(string)"/>
        public bool HasSession(string serverUrl)
        {
            if (opcSessions.ContainsKey(serverUrl))
            {
                // All three conditions must hold, so a disposed or disconnected session left in
                // the dictionary reports false.
                Session session = opcSessions[serverUrl];
                // Checks to ensure the session is valid (both within the Server we care about, and within the
                // established session itself) and is connected. Best we can do is report that it not being valid/connected
                // is a fact.

                // This could be expanded to contain a ping-check to the server to be really sure, but all that does is
                // uselessly perform a history read (i.e. we're still waiting on a resposne, no errors no timeout). So this should
                // be sufficient.
                return session != null && session.Connected && !session.Disposed;
            }
            else
            {
                return false;
            }
        }

        /// <inheritdoc cref="IUAWrapper.GetAttributeName(uint)"/>
        public string GetAttributeName(uint attributeId)
        {
            // Returns the name of the current attribute. Probably don't need to be an IUAWrapper method.
            return Attributes.GetBrowseName(attributeId);
        }

        /// <inheritdoc cref="IUAWrapper.OpcBrowseOneNodeInitialBatch(string, NodeId, uint, NodeId, out byte[])"/>
        public ReferenceDescriptionCollection OpcBrowseOneNodeInitialBatch(string serverUrl, NodeId nodeToBrowse, uint maxResults, 
            NodeId referenceTypeId, out byte[] continuationToken)
        {
            // Browse from one node and return the next set of descriptions and continuation tokens for further browsing.
            RequestHeader requestHeader = null;
            ViewDescription view = null;
            BrowseDirection browseDirection = BrowseDirection.Forward;
            // Subtypes of referenceTypeId are followed too, so HierarchicalReferences also covers
            // Organizes, HasComponent and similar references.
            bool includeSubtypes = true;
            // Type nodes such as ObjectType, VariableType, ReferenceType and DataType are
            // excluded, so only instances and views are returned.
            uint nodeClassMask = (uint)(NodeClass.Object | NodeClass.Variable | NodeClass.Method | NodeClass.View);

            Session session = opcSessions[serverUrl];
            // A maxResults of 0 leaves the count to the server. A non-null continuationToken means
            // more references remain for BrowseNext.
            session.Browse(requestHeader, view, nodeToBrowse, maxResults, browseDirection, referenceTypeId, includeSubtypes, nodeClassMask, out continuationToken, out ReferenceDescriptionCollection references);

            return references;
        }

        /// <inheritdoc cref="IUAWrapper.OpcBrowseOneNodeNextBatch(string, byte[], out byte[])"/>
        public ReferenceDescriptionCollection OpcBrowseOneNodeNextBatch(string serverUrl, byte[] currentContinuationToken, out byte[] nextContinuationToken)
        {
            // Browse from one node and return the next set of descriptions and continuation tokens for further browsing.
            RequestHeader requestHeader = null;
            // false continues the browse, whereas true would only release the token.
            bool releaseContinuationPoints = false;

            Session session = opcSessions[serverUrl];
            session.BrowseNext(requestHeader, releaseContinuationPoints, currentContinuationToken, out nextContinuationToken, out ReferenceDescriptionCollection references);

            return references;
        }

        private void certificateValidator_CertificateValidation(CertificateValidator validator, CertificateValidationEventArgs e)
        {
            if (e.Error.StatusCode == StatusCodes.BadCertificateUntrusted)
            {
                // This handler only logs. It never sets Accept, so the rejection stands unless
                // another handler accepts the certificate.
                log.InfoFormat("Rejected Certificate: {0}", e.Certificate.Subject);
            }
        }
    }
}
