/*
 * Drives the API client against a real HTTP listener on the loopback interface, so each test
 * checks the wire form of requests and how replies, error statuses and an absent server reach the
 * caller. A Loopback is built with a fixed script of replies before the client makes any call. Its
 * background task answers requests in that order and records each one in Requests, which the test
 * reads once the calls have returned. FreePort supplies a port both for the listener and for a URL
 * that nothing serves. The last test calls the client's parameter formatting directly, with no
 * server.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Telneria.Sdk.Api;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;
using Xunit;

namespace Sdk.Tests
{
    public class ApiClientTests
    {
        // One request as the loopback server saw it.
        private class Seen
        {
            public string Method, Path;
            public WebHeaderCollection Headers;
            public string Body;
        }

        // Answers each request with the next (status, headers, body) reply and records it.
        private sealed class Loopback : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            public readonly List<Seen> Requests = new List<Seen>();
            public readonly string Url;

            /// <summary>
            /// Each tuple is the status code, the value of the reply's x-sq-auth header (null adds
            /// none) and the body. The number of tuples is the number of requests answered; the
            /// task then ends and later requests get no reply.
            /// </summary>
            public Loopback(params (int status, string header, string body)[] replies)
            {
                int port = FreePort();
                // The client's base URL carries the /api path while the prefix covers the whole
                // root, so recorded paths such as /api/auth/login include it.
                Url = $"http://127.0.0.1:{port}/api";
                listener.Prefixes.Add($"http://127.0.0.1:{port}/");
                listener.Start();
                Task.Run(() =>
                {
                    foreach (var reply in replies)
                    {
                        // GetContext blocks this task, not the test, until the client's next
                        // request arrives; Dispose closes the listener to end a wait still
                        // pending.
                        var context = listener.GetContext();
                        // The request is recorded before the reply is written, so by the time the
                        // client's call returns its entry is already in Requests.
                        using (var reader = new StreamReader(context.Request.InputStream))
                            Requests.Add(new Seen
                            {
                                Method = context.Request.HttpMethod, Path = context.Request.RawUrl,
                                Headers = (WebHeaderCollection) context.Request.Headers, Body = reader.ReadToEnd()
                            });
                        context.Response.StatusCode = reply.status;
                        // A header on the reply is how the login test hands the client its token.
                        if (reply.header != null)
                            context.Response.AddHeader("x-sq-auth", reply.header);
                        var bytes = System.Text.Encoding.UTF8.GetBytes(reply.body);
                        context.Response.ContentType = "application/vnd.telneria.v1+json";
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                });
            }

            public void Dispose() => listener.Close();
        }

        /// <summary>
        /// Binding to port 0 lets the operating system pick an unused port; stopping releases it
        /// for the caller's listener or URL.
        /// </summary>
        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint) l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void LoginThenPutSignalsRoundTripsThroughTheApiClient()
        {
            // Two scripted replies are served in order: the login reply carrying token-1, then the
            // reply to the batch update.
            using (var server = new Loopback(
                (200, "token-1", "{}"),
                (200, null, "{\"itemUpdates\":[{\"dataId\":\"tag1\",\"item\":{\"id\":\"0EE1\",\"name\":\"Tag 1\"}}]}")))
            {
                var client = new ApiClient(server.Url);
                new AuthApi(client).Login(new AuthInputV1 { Username = "agent_api_key", Password = "secret" });
                // The token comes from the login reply's x-sq-auth header, not from its empty
                // body.
                Assert.Equal("token-1", client.AuthToken);

                var output = new SignalsApi(client).PutSignals(new PutSignalsInputV1
                {
                    Signals = new List<SignalWithIdInputV1> { new SignalWithIdInputV1 { DataId = "tag1", Name = "Tag 1" } }
                });

                var login = server.Requests[0];
                Assert.Equal("POST", login.Method);
                Assert.Equal("/api/auth/login", login.Path);
                Assert.Equal("agent_api_key", (string) JObject.Parse(login.Body)["username"]);

                var put = server.Requests[1];
                Assert.Equal("PUT", put.Method);
                Assert.Equal("/api/signals/batch", put.Path);
                // The second request carries the token that the first reply supplied.
                Assert.Equal("token-1", put.Headers["x-sq-auth"]);
                Assert.Equal("application/vnd.telneria.v1+json", put.Headers["Accept"]);
                Assert.StartsWith("application/vnd.telneria.v1+json", put.Headers["Content-Type"]);
                var signal = JObject.Parse(put.Body)["signals"][0];
                Assert.Equal("tag1", (string) signal["dataId"]);
                Assert.Null(signal["description"]); // unset members are left out

                // The reply's camelCase keys are read into the output model's properties.
                Assert.Equal("0EE1", output.ItemUpdates.Single().Item.Id);
                Assert.Equal("tag1", output.ItemUpdates.Single().DataId);
            }
        }

        [Fact]
        public void AnErrorStatusSurfacesAsApiExceptionWithItsCodeAndBody()
        {
            using (var server = new Loopback((404, null, "{\"statusMessage\":\"No request x is running\"}")))
            {
                var api = new RequestsApi(new ApiClient(server.Url));
                // A 404 reply is raised as an exception rather than returned.
                var e = Assert.Throws<ApiException>(() => api.CancelRequest("x"));
                Assert.Equal(404, e.ErrorCode);
                // ErrorContent holds the raw reply body, so it can be parsed again as JSON.
                Assert.Equal("No request x is running", (string) JObject.Parse(e.ErrorContent)["statusMessage"]);
                Assert.Equal("DELETE", server.Requests.Single().Method);
                Assert.Equal("/api/requests/x", server.Requests.Single().Path);
            }
        }

        [Fact]
        public void AnOptionalParameterLeftUnsetIsLeftOutOfTheRequest()
        {
            using (var server = new Loopback((200, null, "{}")))
            {
                // Both null arguments are dropped, leaving ownerFilter as the only query pair.
                new ContentApi(new ApiClient(server.Url)).GetSchedulableSummary(null, null, "me");
                Assert.Equal("/api/content/schedulable/metrics/summary?ownerFilter=me", server.Requests.Single().Path);
            }
        }

        [Fact]
        public void NoResponseIsRetriedUntilTheRetryTimeoutThenRaisedWithCodeZero()
        {
            // nothing listens on this port: every attempt ends with status 0
            var api = new SystemApi(new ApiClient($"http://127.0.0.1:{FreePort()}/api")) { RetryTimeout = 400 };
            var watch = Stopwatch.StartNew();
            var e = Assert.Throws<ApiException>(() => api.GetPing());
            Assert.Equal(0, e.ErrorCode);
            // With RetryTimeout 400 the failing call keeps retrying for at least 400 ms before it
            // throws.
            Assert.True(watch.ElapsedMilliseconds >= 400, "retried for " + watch.ElapsedMilliseconds + " ms");

            api.RetryTimeout = 0; // no retry: a single attempt
            watch.Restart();
            Assert.Equal(0, Assert.Throws<ApiException>(() => api.GetPing()).ErrorCode);
            Assert.True(watch.ElapsedMilliseconds < 400);
        }

        [Fact]
        public void ParametersAreWrittenAsTheServerReadsThem()
        {
            // The URL is never contacted; only the formatting methods are called.
            var client = new ApiClient("http://127.0.0.1/api");
            var list = new List<string> { "a", "b" };

            // The "multi" format gives one pair per list item, so two items yield scope=a and
            // scope=b.
            Assert.Equal(new[] { "scope=a", "scope=b" },
                client.ParameterToKeyValuePairs("multi", "scope", list).Select(p => p.Key + "=" + p.Value));
            // An empty format joins the items with commas into one pair.
            Assert.Equal(new[] { "types=a,b" },
                client.ParameterToKeyValuePairs("", "types", list).Select(p => p.Key + "=" + p.Value));
            // A single value yields one pair whatever the format.
            Assert.Equal(new[] { "offset=40" },
                client.ParameterToKeyValuePairs("multi", "offset", 40).Select(p => p.Key + "=" + p.Value));

            // A UTC DateTime is written in round-trip form with seven fractional digits and a
            // trailing Z.
            Assert.Equal("2024-05-01T12:30:00.0000000Z",
                client.ParameterToString(new DateTime(2024, 5, 1, 12, 30, 0, DateTimeKind.Utc)));
            // Booleans are written in lower case.
            Assert.Equal("false", client.ParameterToString(false));
        }
    }
}
