using System.Collections.Generic;
using System.Linq;
using Telneria.Link.SDK.Services;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Model;
using Xunit;
using static Telneria.Link.SDK.Services.PropertyTransformer;

namespace Telneria.Link.SDK.Tests
{
    public class PropertyTransformerTests
    {
        private static Spec spec(IEnumerable<Input> inputs, params Output[] outputs)
        {
            var result = new Spec();
            result.Inputs.AddRange(inputs);
            result.Outputs.AddRange(outputs);
            return result;
        }

        private static Input input(string property, string value) => new Input { Property = property, Value = value };
        private static Output output(string property, object value) => new Output { Property = property, Value = value };

        [Fact]
        public void TransformsApplyInOrderToACopyWhenEveryInputMatchesTheWholeValue()
        {
            var signal = new SignalWithIdInputV1 { DataId = "Area1.Flow", Name = "Area1.Flow", Description = "flow" };
            var transforms = new List<Spec>
            {
                spec(new[] { input("Type", "Signal"), input("Name", @"(?<area>\w+)\.(?<measure>\w+)") },
                    output("Name", "${measure} in ${area}"), output("Area", "${area}"), output("Description", null), output("Rank", 3L)),
                // Sees the result of the first transform.
                spec(new[] { input("Name", "Flow in .*") }, output("Checked", "${nothing}")),
                // A partial match is no match.
                spec(new[] { input("Name", "Flow") }, output("Partial", "yes")),
                spec(new[] { input("Type", "Condition") }, output("Name", "wrong")),
                spec(new[] { input("Missing", null) }, output("Name", "wrong")),
            };

            var transformed = Transform(signal, transforms);

            Assert.Equal("Flow in Area1", transformed.Name);
            Assert.Null(transformed.Description);
            var properties = transformed.AdditionalProperties.ToDictionary(p => p.Name, p => p.Value);
            Assert.Equal("Area1", properties["Area"]);
            Assert.Equal(3L, properties["Rank"]);
            Assert.Equal("${nothing}", properties["Checked"]);
            Assert.False(properties.ContainsKey("Partial"));
            Assert.Equal("Area1.Flow", signal.Name);
            Assert.Equal("flow", signal.Description);
            Assert.Null(signal.AdditionalProperties);
        }

        [Fact]
        public void CapsuleTransformsAreFoundByTypeAndSeeTheConditionDataId()
        {
            var transforms = new List<Spec>
            {
                spec(new[] { input("Type", "Signal") }, output("Name", "x")),
                spec(new[] { input("Type", "Capsule"), input("Data ID", @"Batch-(?<unit>\d+)"), input("Phase", ".*") },
                    output("Unit", "${unit}"), output("Phase", null)),
            };
            var capsule = new Capsule(new TimeInstant(1), new TimeInstant(2),
                new List<Capsule.Property> { new Capsule.Property("Phase", "heat", null), new Capsule.Property("Grade", "A", "") });

            var capsuleTransforms = FindTransformsWithInputType("Capsule", transforms);
            var transformed = Transform(capsule, "Batch-7", capsuleTransforms);

            Assert.Single(capsuleTransforms);
            Assert.Null(FindTransformsWithInputType("Scalar", transforms));
            Assert.Null(FindTransformsWithInputType("Capsule", null));
            Assert.Equal(new[] { "Grade=A", "Unit=7" }, transformed.Properties.Select(p => p.Name + "=" + p.Value).OrderBy(p => p));
            Assert.Equal(2, capsule.Properties.Count);
            Assert.Equal(2, transformed.End.Timestamp);
        }

        [Fact]
        public void MigratedTransformsMatchAnywhereInTheValueAsBefore()
        {
            var transforms = new List<Spec> { spec(new[] { input("Name", @"(?<measure>Flow)") }, output("Measure", "${measure}")) };
            var signal = new SignalWithIdInputV1 { DataId = "1", Name = "Area1.Flow.PV" };
            Assert.Null(Transform(signal, transforms).AdditionalProperties);

            MigrateFromOldBehavior(transforms);

            Assert.Equal("Flow", Transform(signal, transforms).AdditionalProperties.Single().Value);
        }
    }
}
