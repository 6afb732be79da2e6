/*
 * Exercises the OData side of ClientServices: entity-set queries and a service operation read
 * through the reader's cursor, a query batch saved to XML and loaded back, the JSON readers, and
 * the resolution of DAS reference strings into tag keys or OData URLs. Each test uses a fresh
 * client on the HTTP configuration, and the expected values are the rows the fixture's OData
 * service holds. The reader is walked in nested loops: NextQuery, then NextEntity, then
 * NextProperty, each returning false once its level is exhausted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using DataAccessServiceClientLibrary;
using Xunit;

namespace DAS.Tests
{
    /// <summary>
    /// The OData jobs of ClientServices (002) against the DAS stand-in's OData service (reached, as the client
    /// does, at the locator's host and port).
    /// </summary>
    [Collection("das")]
    public class ODataTests
    {
        private readonly DasFixture fixture;

        public ODataTests(DasFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Each call returns a new client, which the caller disposes.
        /// </summary>
        private static ClientServices Client() => new ClientServices("DataAccessServiceLocatorEndPoint", DasFixture.HttpConfig);

        [Fact]
        public void AQueryAndAnOperationAreReadThroughReaderAndEntity()
        {
            using (var client = Client())
            {
                // The last argument is passed as a raw OData query option string.
                var reader = client.CreateQuery(ClientServices.QueryType.EntitySet, "Units", "$filter=RatedFlow gt 10").Execute();
                // NextQuery has to be called before NextEntity, even for a single query.
                Assert.True(reader.NextQuery());
                var rows = new List<Dictionary<string, object>>();
                var areas = new List<object>();
                while (reader.NextEntity())
                {
                    Assert.Equal("Unit", reader.CurrentEntityType.EntityTypeName);
                    var row = new Dictionary<string, object>();
                    while (reader.NextProperty())
                    {
                        // Keyed by property alias; the inner loop collects every property of the
                        // current entity.
                        row[reader.CurrentPropertyAlias] = reader.CurrentPropertyValue;
                    }
                    rows.Add(row);
                    // Follows each unit's Area reference to read the referenced area's name.
                    areas.Add(reader.CurrentEntity.GetReference("Area").GetValue("Name"));
                }
                // Checked after the entity loop ends; null confirms the query raised no error.
                Assert.Null(reader.Exception);
                Assert.Equal(new object[] { "P101", "P102" }, rows.Select(r => r["Name"]));
                // rows[1] is P102, the second of the two units that pass RatedFlow gt 10.
                Assert.Equal(22.5, rows[1]["RatedFlow"]);
                Assert.Equal(new object[] { "North", "South" }, areas);

                var south = client.CreateQuery(ClientServices.QueryType.EntitySet, "Areas", "$filter=Name eq 'South'").Execute();
                Assert.True(south.NextQuery() && south.NextEntity());
                // An entity's Url is the service URL followed by the set name and the key in
                // parentheses.
                Assert.Equal("http://" + Environment.MachineName + ":34381/das/odata.svc/Areas(2)", south.CurrentEntity.Url);
                Assert.Equal(new[] { "Units" }, south.CurrentEntity.SetReferenceNames);
                Assert.Equal(new object[] { "P102", "T201" }, south.CurrentEntity.GetSetReferences("Units").Select(u => u.GetValue("Name")));

                // The operation is run by name against a data service, and the filter limits it to
                // area 2.
                var operation = client.CreateOperation("UnitNames", ClientServices.QueryType.DataService, "DAS-LOCAL", "$filter=AreaId eq 2").Execute();
                Assert.True(operation.NextQuery());
                var names = new List<object>();
                while (operation.NextEntity())
                {
                    // Every property value of every result entity is collected, and the total is
                    // just the two unit names.
                    while (operation.NextProperty())
                    {
                        names.Add(operation.CurrentPropertyValue);
                    }
                }
                Assert.Equal(new object[] { "P102", "T201" }, names);
            }
        }

        [Fact]
        public void ABatchSavedAsXmlRunsItsQueries()
        {
            // Built in code: no raw query text and no descriptions; the filter compares an integer property with a
            // parameter, which the service reads as a number.
            var batch = new ClientServices.OData.QueryBatch { Name = "units", Description = "two queries" };
            batch.Parameters.Add(new ClientServices.OData.QueryParameter { Name = "area", Type = typeof(int), Value = 2 });
            // The set name is lowercase and sorting is descending on RatedFlow then Name with Top
            // 1; the result big:P102 shows that units matched Units and that the largest
            // RatedFlow, 22.5, came first.
            batch.Queries.Add(new ClientServices.OData.Query { Name = "big", EntitySet = "units", Top = 1, OrderBy = new List<string> { "RatedFlow", "Name" }, OrderDesc = true });
            var statement = new ClientServices.OData.FilterStatement { Description = "south" };
            // The clause names a parameter rather than a literal, so the value 2 comes from the
            // batch's parameter list.
            statement.Filters.Add(new ClientServices.OData.FilterClause { PropertyName = "AreaId", Operator = ClientServices.OData.FilterOperator.Equal, ParameterName = "area" });
            batch.Queries.Add(new ClientServices.OData.Query { Name = "south", EntitySet = "Units", Statements = new List<ClientServices.OData.FilterStatement> { statement } });

            // Round trip: the batch is written to XML, reparsed from text and rebuilt, so the run
            // below uses only what the XML preserved.
            var copy = ClientServices.OData.QueryBatch.FromXml(XDocument.Parse(batch.ToXml().ToString()));

            using (var client = Client())
            {
                var reader = client.CreateQuery(copy).Execute();
                var results = new List<string>();
                // Queries run in the order they were added, and CurrentQuery names the one being
                // read.
                while (reader.NextQuery())
                {
                    while (reader.NextEntity())
                    {
                        results.Add(reader.CurrentQuery.Name + ":" + reader.CurrentEntity.GetValue("Name"));
                    }
                    Assert.Null(reader.Exception);
                }
                // south returns both area-2 units, P102 and T201.
                Assert.Equal(new[] { "big:P102", "south:P102", "south:T201" }, results);
            }
        }

        [Fact]
        public void TheJsonReadersReadAnEntitySet()
        {
            using (var client = Client())
            {
                // The first call on a new client lists the entity sets itself.
                var rows = (List<object>)client.GetJsonReaderForEntitySet("units", "$top=2").Read();
                // Read returns a list of rows, each a dictionary of property name to value; units
                // finding Units shows the set name is matched regardless of case.
                Assert.Equal(new object[] { "P101", "P102" }, rows.Cast<Dictionary<string, object>>().Select(r => r["Name"]));
                // An unknown set gives null instead of a reader.
                Assert.Null(client.GetJsonReaderForEntitySet("nowhere"));
                // ReadJToken returns the raw JSON, whose value array holds the two areas.
                Assert.Equal(2, client.GetJsonReaderForEntitySet("Areas").ReadJToken()["value"].Count());

                var table = new DataTable();
                table.Columns.Add("Name");
                table.Columns.Add("RatedFlow", typeof(double));
                // The set URL is the service URL from the locator with the set name appended.
                var url = client.EntitySets.Single(e => e.EntitySetName == "Units").ServiceUrl + "/Units";
                // The reader fills the given table in place, one row per unit.
                new DataAccessServiceClientLibrary.JSON.NET.DataTableReader(url, table).Read();
                Assert.Equal(new[] { "P101=15", "P102=22.5", "T201=0" }, table.Rows.Cast<DataRow>().Select(r => r["Name"] + "=" + r["RatedFlow"]));

                // An operation's collection of plain values reads as those values.
                var names = new DataAccessServiceClientLibrary.JSON.NET.JsonReader(url.Replace("/Units", "/UnitNames")).Read();
                Assert.Equal(new object[] { "P101", "P102", "T201" }, (List<object>)names);
            }
        }

        [Fact]
        public void ReferencesResolveByKind()
        {
            using (var client = Client())
            {
                string url, error;
                // A Tag reference returns the bare tag key through url.
                Assert.Equal(ClientServices.ReferenceType.Tag, client.GetReferenceDetails("DAS://Tag/ASSET_MANAGER:P101.Flow", out url, out error));
                Assert.Equal("ASSET_MANAGER:P101.Flow", url);
                // An OData reference becomes the service URL with the entity path appended.
                Assert.Equal(ClientServices.ReferenceType.OData, client.GetReferenceDetails("DAS://OData/Units(101)", out url, out error));
                Assert.Equal("http://" + Environment.MachineName + ":34381/das/odata.svc/Units(101)", url);
                // A model tag names a row's tag property; it resolves to the tag it holds.
                Assert.Equal(ClientServices.ReferenceType.Tag, client.GetReferenceDetails("DAS://ModelTag/Units(201)/FlowTag", out url, out error));
                Assert.Equal("ASSET_MANAGER:T201.Level", url);
                // For unit 102 the FlowTag reference is BadFormat, while row key 999 gives None.
                Assert.Equal(ClientServices.ReferenceType.BadFormat, client.GetReferenceDetails("DAS://ModelTag/Units(102)/FlowTag", out url, out error));
                Assert.Equal(ClientServices.ReferenceType.None, client.GetReferenceDetails("DAS://ModelTag/Units(999)/FlowTag", out url, out error));
                // Malformed: no key, no second part, an unknown prefix.
                Assert.Equal(ClientServices.ReferenceType.BadFormat, client.GetReferenceDetails("DAS://ModelTag/Units101/FlowTag", out url, out error));
                Assert.Equal(ClientServices.ReferenceType.BadFormat, client.GetReferenceDetails("DAS://ModelTag/Units(101)", out url, out error));
                // An unknown scheme prefix counts as BadFormat, not None.
                Assert.Equal(ClientServices.ReferenceType.BadFormat, client.GetReferenceDetails("PI://Units(101)", out url, out error));
            }
        }
    }
}
