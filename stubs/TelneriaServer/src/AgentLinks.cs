// Stands in for the central Telneria server's agent link: the websocket /agent-link that agents open (a pool of sockets
// per agent, told apart by the x-sq-pool-id header and admitted by the x-sq-auth token), carrying one protobuf
// AgentMessage per binary frame. It records what each agent reports (AgentInfo, streamed log events), answers with
// ServerInfo, and sends requests to a connection (sample and capsule reads, index and add-on calculation requests),
// matching the answers by request id.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using com.telneria.link.messages.agent;
using com.telneria.link.messages.connector.command;
using com.telneria.link.messages.connector.condition;
using com.telneria.link.messages.connector.extcalc;
using CalcStatus = com.telneria.link.messages.connector.extcalc.DataStatus;
using com.telneria.link.messages.connector.request;
using com.telneria.link.messages.connector.signal;

namespace TelneriaServer
{
    public class ConnectionInfo
    {
        public string ConnectionId;
        public string DatasourceClass;
        public string DatasourceName;
        public string DatasourceId;
        public string State;
        public string Message;
        public string SyncStatus;
    }

    public class AgentLinks
    {
        class Member
        {
            public WebSocket Socket;
            public string Token;
            public readonly SemaphoreSlim SendLock = new SemaphoreSlim(1, 1);
        }

        class Pool
        {
            public string PoolId;
            public readonly List<Member> Members = new List<Member>();
            public List<ConnectionInfo> Connections = new List<ConnectionInfo>();
            public string Summary;
            public int NextMember;
            public long LastInfoMessageId;
            public readonly HashSet<string> InfoTokens = new HashSet<string>();
        }

        static readonly TimeSpan RequestTimeout = TimeSpan.FromSeconds(60);
        const int MaxLogEvents = 10000;

        readonly Store store;
        readonly ConcurrentDictionary<string, Pool> pools = new ConcurrentDictionary<string, Pool>();
        readonly ConcurrentDictionary<long, TaskCompletionSource<ResponseMessage>> pending = new ConcurrentDictionary<long, TaskCompletionSource<ResponseMessage>>();
        readonly List<JsonObject> logEvents = new List<JsonObject>();
        int logSequence;
        long messageId;
        long requestId;

        public AgentLinks(Store store)
        {
            this.store = store;
        }

        public async Task Accept(HttpListenerContext context, RestApi rest)
        {
            if (!context.Request.IsWebSocketRequest)
            {
                await RestApi.Reply(context, 400, new JsonObject { ["statusMessage"] = "A websocket upgrade is expected" });
                return;
            }
            if (!rest.IsValidToken(RestApi.TokenOf(context.Request)))
            {
                Log.Info("Websocket refused: the auth token is missing, invalid or expired");
                await RestApi.Reply(context, 401, new JsonObject { ["statusMessage"] = "Unauthorized" });
                return;
            }
            string poolId = context.Request.Headers["x-sq-pool-id"];
            if (string.IsNullOrEmpty(poolId))
            {
                await RestApi.Reply(context, 400, new JsonObject { ["statusMessage"] = "The x-sq-pool-id header is required" });
                return;
            }

            var wsContext = await context.AcceptWebSocketAsync(null);
            var member = new Member { Socket = wsContext.WebSocket, Token = RestApi.TokenOf(context.Request) };
            var pool = pools.GetOrAdd(poolId, id => new Pool { PoolId = id });
            int count;
            lock (pool)
            {
                pool.Members.Add(member);
                count = pool.Members.Count;
            }
            Log.Info("Agent '{0}' opened a websocket ({1} open)", poolId, count);

            try
            {
                await ReceiveLoop(pool, member);
            }
            finally
            {
                lock (pool)
                {
                    pool.Members.Remove(member);
                    count = pool.Members.Count;
                }
                Log.Info("Agent '{0}' closed a websocket ({1} open)", poolId, count);
                member.Socket.Dispose();
            }
        }

        async Task ReceiveLoop(Pool pool, Member member)
        {
            var buffer = new byte[64 * 1024];
            var message = new MemoryStream();
            while (member.Socket.State == WebSocketState.Open)
            {
                WebSocketReceiveResult result;
                try
                {
                    result = await member.Socket.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
                }
                catch (Exception)
                {
                    return;
                }
                if (result.MessageType == WebSocketMessageType.Close)
                {
                    try
                    {
                        await member.Socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None);
                    }
                    catch (Exception) { }
                    return;
                }
                message.Write(buffer, 0, result.Count);
                if (!result.EndOfMessage)
                {
                    continue;
                }
                var bytes = message.ToArray();
                message.SetLength(0);
                if (result.MessageType != WebSocketMessageType.Binary)
                {
                    continue;
                }
                try
                {
                    await Handle(pool, member, AgentMessage.ParseFrom(bytes));
                }
                catch (Exception e)
                {
                    Log.Info("Could not handle a message from '{0}': {1}", pool.PoolId, e.Message);
                }
            }
        }

        async Task Handle(Pool pool, Member member, AgentMessage message)
        {
            if (message.HasAgentInfo)
            {
                UpdateAgentInfo(pool, member, message.AgentInfo, message.HasMessageId ? message.MessageId : 0);
                await Send(member, AgentMessage.CreateBuilder().SetServerInfo(ServerInfo.CreateBuilder().SetVersion("stand-in")));
            }
            if (message.LogEventsCount > 0)
            {
                lock (logEvents)
                {
                    foreach (var e in message.LogEventsList)
                    {
                        var time = DateTimeOffset.FromUnixTimeMilliseconds(e.Timestamp);
                        logEvents.Add(new JsonObject
                        {
                            ["seq"] = ++logSequence, ["agent"] = pool.PoolId, ["timestamp"] = time.ToString("o"), ["level"] = e.Level.ToString(),
                            ["thread"] = e.Thread, ["logger"] = e.Logger, ["message"] = e.Message, ["exception"] = e.HasException ? e.Exception : null,
                        });
                        Log.Info("[agent log] {0:HH:mm:ss.fff} {1,-5} [{2}] {3} - {4}", time.ToLocalTime(), e.Level, e.Thread, e.Logger, e.Message);
                    }
                    if (logEvents.Count > MaxLogEvents)
                    {
                        logEvents.RemoveRange(0, logEvents.Count - MaxLogEvents);
                    }
                }
            }
            if (message.HasErrorInfo)
            {
                Log.Info("Agent '{0}' reported an error ({1}): {2}", pool.PoolId, message.ErrorInfo.Code, message.ErrorInfo.Message);
            }
            if (message.HasDataDocument && message.DataDocument.Transaction.HasResponse)
            {
                var response = message.DataDocument.Transaction.Response;
                if (pending.TryRemove(response.RequestId, out var waiter))
                {
                    waiter.TrySetResult(response);
                }
            }
        }

        /// <summary>
        /// Keeps the connections an agent reports. Reports come over several sockets and can arrive out of order: one
        /// numbered before the last one kept is dropped, unless it is the first over sockets of a login not seen before
        /// (an agent process started anew under the same name numbers its messages from 1).
        /// </summary>
        void UpdateAgentInfo(Pool pool, Member member, AgentInfo info, long messageId)
        {
            var connections = info.ConnectionList.Select(c => new ConnectionInfo
            {
                ConnectionId = c.ConnectionId,
                DatasourceClass = c.DatasourceClass,
                DatasourceName = c.DatasourceName,
                DatasourceId = c.DatasourceId,
                State = c.State.ToString(),
                Message = c.Message,
                SyncStatus = c.SyncStatus,
            }).ToList();
            string summary = string.Join("; ", connections.Select(c => string.Format("'{0}' {1} {2}", c.DatasourceName, c.State, c.SyncStatus)));
            bool changed;
            lock (pool)
            {
                if (!pool.InfoTokens.Add(member.Token) && messageId != 0 && messageId < pool.LastInfoMessageId) return;
                pool.LastInfoMessageId = messageId;
                pool.Connections = connections;
                changed = pool.Summary != summary;
                pool.Summary = summary;
            }
            if (changed)
            {
                Log.Info("Agent '{0}' info: {1} connection(s){2}", pool.PoolId, connections.Count, connections.Count == 0 ? "" : ": " + summary);
            }
        }

        async Task<bool> Send(Member member, AgentMessage.Builder message)
        {
            message.SetMessageId(Interlocked.Increment(ref messageId));
            var bytes = message.Build().ToByteArray();
            await member.SendLock.WaitAsync();
            try
            {
                await member.Socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Binary, true, CancellationToken.None);
                return true;
            }
            catch (Exception e)
            {
                Log.Info("Could not send to an agent: {0}", e.Message);
                return false;
            }
            finally
            {
                member.SendLock.Release();
            }
        }

        /// <summary>
        /// Sends a request to a connection over one of its agent's sockets (round-robin) and waits for the response of
        /// the same request id.
        /// </summary>
        async Task<ResponseMessage> Request(Pool pool, ConnectionInfo connection, Action<RequestMessage.Builder> fill)
        {
            long id = Interlocked.Increment(ref requestId);
            var request = RequestMessage.CreateBuilder().SetRequestId(id).SetTimeoutNanos((long) RequestTimeout.TotalMilliseconds * 1_000_000L);
            fill(request);
            var document = DataDocument.CreateBuilder()
                .SetDestinationConnectionId(connection.ConnectionId)
                .SetTransaction(TransactionMessage.CreateBuilder().SetRequest(request));

            Member member;
            lock (pool)
            {
                if (pool.Members.Count == 0) throw new HttpError(503, "Agent '" + pool.PoolId + "' has no open websocket");
                member = pool.Members[pool.NextMember++ % pool.Members.Count];
            }

            var waiter = new TaskCompletionSource<ResponseMessage>(TaskCreationOptions.RunContinuationsAsynchronously);
            pending[id] = waiter;
            if (!await Send(member, AgentMessage.CreateBuilder().SetDataDocument(document)))
            {
                pending.TryRemove(id, out _);
                throw new HttpError(503, "Could not send the request to agent '" + pool.PoolId + "'");
            }
            if (await Task.WhenAny(waiter.Task, Task.Delay(RequestTimeout)) != waiter.Task)
            {
                pending.TryRemove(id, out _);
                await Send(member, AgentMessage.CreateBuilder().SetDataDocument(DataDocument.CreateBuilder()
                    .SetDestinationConnectionId(connection.ConnectionId)
                    .SetTransaction(TransactionMessage.CreateBuilder().SetCancellation(CancellationMessage.CreateBuilder().SetRequestIdToCancel(id)))));
                throw new HttpError(504, "Connection '" + connection.ConnectionId + "' did not answer request " + id + " in time");
            }
            return waiter.Task.Result;
        }

        /// <summary>
        /// The first connection that matches and is not disabled (the agent ignores requests to a disabled one).
        /// </summary>
        (Pool, ConnectionInfo) FindConnection(Func<ConnectionInfo, bool> match, string what)
        {
            foreach (var pool in pools.Values)
            {
                ConnectionInfo found;
                lock (pool)
                {
                    found = pool.Connections.FirstOrDefault(c => c.State != "DISABLED" && match(c));
                }
                if (found != null) return (pool, found);
            }
            throw new HttpError(404, "No agent connection serves " + what);
        }

        /// <summary>
        /// Reads the samples of an indexed signal from the connection of its datasource: requests go out until the
        /// agent reports no more samples or the limit is reached, each one starting after the last sample received.
        /// Keys are nanoseconds since 1970.
        /// </summary>
        public async Task<List<(long Key, JsonNode Value)>> ReadSampleData(Item signal, long startNanos, long endNanos, int limit)
        {
            var (pool, connection) = FindConnection(c => c.DatasourceClass == signal.DatasourceClass && c.DatasourceId == signal.DatasourceId,
                "datasource '" + signal.DatasourceClass + "/" + signal.DatasourceId + "'");
            var samples = new List<(long Key, JsonNode Value)>();
            while (samples.Count < limit)
            {
                var response = await Request(pool, connection, r => r.SetSignalRequest(SignalRequestMessage.CreateBuilder()
                    .SetSignalId(signal.DataId)
                    .SetStartTime(startNanos)
                    .SetEndTime(endNanos)
                    .SetSampleLimit(limit - samples.Count)
                    .SetMaxInterpolation(MaxInterpolationNanos((string) signal.Input["maximumInterpolation"]))
                    .SetValueUnitOfMeasure((string) signal.Input["valueUnitOfMeasure"] ?? "")));
                var signalResponse = response.SignalResponse;
                if (signalResponse.HasErrorInfo)
                {
                    throw new HttpError(500, "Connection '" + connection.DatasourceName + "' failed: " + signalResponse.ErrorInfo.Message);
                }
                long last = long.MinValue;
                foreach (var sample in signalResponse.SampleList)
                {
                    if (sample.Timestamp <= last || (samples.Count > 0 && sample.Timestamp < startNanos)) continue;
                    samples.Add((sample.Timestamp, SampleValue(sample)));
                    last = sample.Timestamp;
                }
                if (!signalResponse.HasMoreSamples || last == long.MinValue || last >= endNanos)
                {
                    break;
                }
                startNanos = last + 1;
            }
            return samples;
        }

        /// <summary>
        /// The signal's maximum interpolation ("2h", "30 min", "1d" ...) in nanoseconds; one day where the signal gives none,
        /// as the server's default.
        /// </summary>
        public static long MaxInterpolationNanos(string text)
        {
            var m = System.Text.RegularExpressions.Regex.Match(text ?? "", @"^\s*([\d.]+)\s*(ns|ms|s|sec|min|h|hr|d|day|days|w|week|weeks)?\s*$");
            if (!m.Success) return TimeSpan.FromDays(1).Ticks * 100;
            double seconds = m.Groups[2].Value switch
            {
                "ns" => 1e-9, "ms" => 1e-3, "min" => 60, "h" or "hr" => 3600, "d" or "day" or "days" => 86400,
                "w" or "week" or "weeks" => 604800, _ => 1,
            };
            return (long) (double.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture) * seconds * 1e9);
        }

        /// <summary>
        /// Reads the capsules of an indexed condition from the connection of its datasource, page by page as for samples.
        /// </summary>
        public async Task<JsonArray> ReadCapsules(Item condition, DateTimeOffset start, DateTimeOffset end, int limit)
        {
            var data = await ReadCapsuleData(condition, ToNanos(start), ToNanos(end), limit);
            return new JsonArray(data.Select(c => (JsonNode) new JsonObject
            {
                ["start"] = FromNanos(c.Start), ["end"] = c.End.HasValue ? FromNanos(c.End.Value) : null, ["properties"] = c.Properties,
            }).ToArray());
        }

        /// <summary>
        /// The capsules of an indexed condition as the connection of its datasource answers them: start and end (null
        /// while open) in nanoseconds since 1970, with their properties.
        /// </summary>
        public async Task<List<(long Start, long? End, JsonArray Properties)>> ReadCapsuleData(Item condition, long startNanos, long endNanos, int limit)
        {
            var (pool, connection) = FindConnection(c => c.DatasourceClass == condition.DatasourceClass && c.DatasourceId == condition.DatasourceId,
                "datasource '" + condition.DatasourceClass + "/" + condition.DatasourceId + "'");
            var capsules = new List<(long Start, long? End, JsonArray Properties)>();
            var seen = new HashSet<(long, long)>();
            while (capsules.Count < limit)
            {
                var response = await Request(pool, connection, r => r.SetConditionRequest(ConditionRequestMessage.CreateBuilder()
                    .SetConditionId(condition.DataId)
                    .SetStartTime(startNanos)
                    .SetEndTime(endNanos)
                    .SetCapsuleLimit(limit - capsules.Count)));
                var conditionResponse = response.ConditionResponse;
                if (conditionResponse.HasErrorInfo)
                {
                    throw new HttpError(500, "Connection '" + connection.DatasourceName + "' failed: " + conditionResponse.ErrorInfo.Message);
                }
                long lastStart = long.MinValue;
                foreach (var capsule in conditionResponse.CapsuleList)
                {
                    lastStart = Math.Max(lastStart, capsule.Start);
                    if (!seen.Add((capsule.Start, capsule.End))) continue;
                    var properties = new JsonArray(capsule.PropertyList.Select(p => (JsonNode) new JsonObject
                    {
                        ["name"] = p.Name, ["value"] = p.Value, ["unitOfMeasure"] = p.HasUnits ? p.Units : null,
                    }).ToArray());
                    capsules.Add((capsule.Start, capsule.HasEnd ? capsule.End : (long?) null, properties));
                }
                if (!conditionResponse.HasMoreCapsules || lastStart == long.MinValue || lastStart + 1 <= startNanos)
                {
                    break;
                }
                startNanos = lastStart + 1;
            }
            return capsules;
        }

        static JsonNode SampleValue(SignalResponseMessage.Types.SampleData sample)
        {
            if (sample.HasDoubleValue) return Number(sample.DoubleValue);
            if (sample.HasLongValue) return sample.LongValue;
            if (sample.HasBooleanValue) return sample.BooleanValue;
            if (sample.HasStringValue) return sample.StringValue;
            return null;
        }

        /// <summary>
        /// A number as JSON carries it: NaN and the infinities, which JSON numbers cannot be, as their names in text.
        /// </summary>
        static JsonNode Number(double value) => double.IsFinite(value) ? value : value.ToString(System.Globalization.CultureInfo.InvariantCulture);

        public static long ToNanos(DateTimeOffset time) => (time.UtcTicks - DateTimeOffset.UnixEpoch.UtcTicks) * 100L;

        public static string FromNanos(long nanos) => DateTimeOffset.UnixEpoch.AddTicks(nanos / 100L).ToString("yyyy-MM-dd'T'HH:mm:ss.fffffff'Z'");

        /// <summary>
        /// Sends a connection (given by its connection id, or a part of its id or name) an index request.
        /// </summary>
        public async Task<JsonNode> RequestIndex(string connectionQuery, string mode)
        {
            if (string.IsNullOrEmpty(connectionQuery)) throw new HttpError(400, "Give connection=<connection id or name>");
            var syncMode = string.Equals(mode, "INCREMENTAL", StringComparison.OrdinalIgnoreCase)
                ? ConnectionIndexRequestMessage.Types.SyncMode.INCREMENTAL
                : ConnectionIndexRequestMessage.Types.SyncMode.FULL;
            var (pool, connection) = FindConnection(c => c.ConnectionId == connectionQuery
                                                         || c.ConnectionId.IndexOf(connectionQuery, StringComparison.OrdinalIgnoreCase) >= 0,
                "'" + connectionQuery + "'");
            Log.Info("Sending '{0}' a {1} index request", connection.ConnectionId, syncMode);
            var response = await Request(pool, connection, r => r.SetConnectionIndexRequest(ConnectionIndexRequestMessage.CreateBuilder().SetSyncMode(syncMode)));
            var answer = response.ConnectionIndexResponse;
            Log.Info("'{0}' answered the index request: {1}", connection.DatasourceName, answer.HasErrorInfo ? answer.ErrorInfo.Message : answer.Message);
            return new JsonObject
            {
                ["connectionId"] = connection.ConnectionId,
                ["message"] = answer.Message,
                ["error"] = answer.HasErrorInfo ? answer.ErrorInfo.Message : null,
            };
        }

        /// <summary>
        /// Sends a connection (given by a part of its connection id, name or datasource id) an add-on calculation
        /// request built from a JSON body: "samples", a list of {"key": ISO time or nanoseconds, "values": [one value per
        /// input signal: a number, a string, or null for a bad value]}, "signalDataTypes" (NUMERIC or STRING per input
        /// signal; NUMERIC for all when absent), "script" (the connection's datasource id when absent) and
        /// "inputWindowSize" (sent only when given). Answers the calculated samples with ISO keys, or the error.
        /// </summary>
        public async Task<JsonNode> RequestCalculation(string connectionQuery, JsonObject body)
        {
            if (string.IsNullOrEmpty(connectionQuery)) throw new HttpError(400, "Give connection=<connection id or name>");
            if (body?["samples"] is not JsonArray samples) throw new HttpError(400, "Give a JSON body with \"samples\": [{\"key\": ..., \"values\": [...]}]");
            var (pool, connection) = FindConnection(c => c.ConnectionId == connectionQuery
                                                         || c.ConnectionId.IndexOf(connectionQuery, StringComparison.OrdinalIgnoreCase) >= 0
                                                         || (c.DatasourceName ?? "").IndexOf(connectionQuery, StringComparison.OrdinalIgnoreCase) >= 0
                                                         || (c.DatasourceId ?? "").IndexOf(connectionQuery, StringComparison.OrdinalIgnoreCase) >= 0,
                "'" + connectionQuery + "'");
            var calculation = ExternalCalculationRequestMessage.CreateBuilder().SetScript((string) body["script"] ?? connection.DatasourceId);
            int signals = 0;
            foreach (var sample in samples.OfType<JsonObject>())
            {
                var values = sample["values"] as JsonArray ?? new JsonArray();
                signals = Math.Max(signals, values.Count);
                var data = SampleMultivaluedData.CreateBuilder().SetTimestamp(RestApi.ParseNanos(sample["key"]?.ToString()));
                foreach (var value in values)
                {
                    var v = ValueData.CreateBuilder();
                    if (value == null) v.SetDataStatus(CalcStatus.BAD);
                    else if (value.GetValueKind() == System.Text.Json.JsonValueKind.Number) v.SetDoubleValue(value.GetValue<double>()).SetDataStatus(CalcStatus.GOOD);
                    else v.SetStringValue(value.ToString()).SetDataStatus(CalcStatus.GOOD);
                    data.AddValue(v);
                }
                calculation.AddSample(data);
            }
            var types = (body["signalDataTypes"] as JsonArray)?.Select(t => Enum.Parse<SignalDataType>(t.ToString(), true)).ToList()
                        ?? Enumerable.Repeat(SignalDataType.NUMERIC, signals).ToList();
            calculation.SetSignalsCount(types.Count).AddRangeSignalDataType(types);
            if (body["inputWindowSize"] != null) calculation.SetInputWindowSize(body["inputWindowSize"].GetValue<long>());

            Log.Info("Sending '{0}' an add-on calculation request: {1} sample(s) of {2} signal(s)", connection.ConnectionId, calculation.SampleCount, types.Count);
            var response = await Request(pool, connection, r => r.SetExternalCalculationRequest(calculation));
            var answer = response.ExternalCalculationResponse;
            Log.Info("'{0}' answered the calculation request: {1}", connection.DatasourceName,
                answer.HasErrorInfo ? answer.ErrorInfo.Message : answer.SampleCount + " sample(s)");
            return new JsonObject
            {
                ["connectionId"] = connection.ConnectionId,
                ["samples"] = new JsonArray(answer.SampleList.Select(s => (JsonNode) new JsonObject
                {
                    ["key"] = FromNanos(s.Timestamp),
                    ["value"] = !s.HasValue || (s.Value.HasDataStatus && s.Value.DataStatus == CalcStatus.BAD) ? null
                        : s.Value.HasDoubleValue ? Number(s.Value.DoubleValue) : s.Value.HasStringValue ? s.Value.StringValue : null,
                }).ToArray()),
                ["error"] = answer.HasErrorInfo ? answer.ErrorInfo.Message : null,
            };
        }

        public List<ConnectionInfo> ConnectionsOf(string agentIdentification)
        {
            if (pools.TryGetValue(agentIdentification, out var pool))
            {
                lock (pool)
                {
                    return pool.Connections.ToList();
                }
            }
            return new List<ConnectionInfo>();
        }

        public JsonObject Status()
        {
            var agents = new JsonArray();
            foreach (var pool in pools.Values)
            {
                lock (pool)
                {
                    agents.Add(new JsonObject
                    {
                        ["agent"] = pool.PoolId,
                        ["openWebsockets"] = pool.Members.Count,
                        ["connections"] = new JsonArray(pool.Connections.Select(c => (JsonNode) new JsonObject
                        {
                            ["connectionId"] = c.ConnectionId, ["datasourceClass"] = c.DatasourceClass,
                            ["datasourceName"] = c.DatasourceName, ["datasourceId"] = c.DatasourceId, ["state"] = c.State,
                            ["message"] = c.Message, ["syncStatus"] = c.SyncStatus,
                        }).ToArray()),
                    });
                }
            }
            int logs;
            lock (logEvents)
            {
                logs = logSequence;
            }
            return new JsonObject { ["agents"] = agents, ["logEventsReceived"] = logs, ["items"] = store.All().Count };
        }

        public JsonNode Logs(int after)
        {
            lock (logEvents)
            {
                return new JsonArray(logEvents.Where(e => (int) e["seq"] > after).Select(e => e.DeepClone()).ToArray());
            }
        }
    }
}
