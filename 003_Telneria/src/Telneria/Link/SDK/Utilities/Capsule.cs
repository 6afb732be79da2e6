/*
 * An immutable capsule of a start instant, an end instant and named properties, convertible to the
 * protobuf CapsuleData of a condition response.
 */
using Google.ProtocolBuffers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Telneria.Link.SDK.Utilities
{
    public class Capsule
    {
        public readonly TimeInstant Start;
        public readonly TimeInstant End;
        public readonly List<Property> Properties;

        public Capsule(TimeInstant start, TimeInstant end, List<Property> properties)
        {
            // Equal timestamps are allowed, giving a zero-length capsule.
            Preconditions.CheckArgument(start.Timestamp <= end.Timestamp, "Start must be less than or equal to end");

            // Duplicates are checked on the full list before blank entries are dropped, so two
            // null or blank names also fail. For example, names ["a","a"] throw with the capsule
            // dumped as JSON.
            if (properties.Select(p => p.Name).Distinct().Count() != properties.Count)
            {
                var propertiesJson = JsonConvert.SerializeObject(properties, Formatting.None);
                throw new ArgumentException("Properties should only contain one of each name, which is not the case for the capsule: " +
                                            $"{{\"start\":\"{start}\",\"end\":\"{end}\",\"properties\":" + propertiesJson + "}");
            }

            Start = start;
            End = end;
            // Properties with a blank name or blank value are dropped. The list is rebuilt, so
            // later changes to the caller's list do not affect it.
            Properties = new List<Property>(properties.Where(p => !String.IsNullOrWhiteSpace(p.Name))
                                                      .Where(p => !String.IsNullOrWhiteSpace(p.Value)).ToList());
        }

        public com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData ToMessage()
        {
            return com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData.CreateBuilder()
                .SetStart(Start.Timestamp)
                .SetEnd(End.Timestamp)
                .AddRangeProperty(Properties.Select(p => p.ToMessage()))
                .Build();
        }

        public class Property
        {
            public readonly string Name;
            public readonly string Value;
            public readonly string Unit;

            public Property(string name, string value, string unit)
            {
                Name = name;
                Value = value;
                // A null unit is stored as empty, so SetUnits never receives null.
                Unit = unit ?? String.Empty;
            }

            public com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData.Types.Property ToMessage()
            {
                return com.telneria.link.messages.connector.condition.ConditionResponseMessage.Types.CapsuleData.Types.Property.CreateBuilder()
                    .SetName(Name)
                    .SetValue(Value)
                    .SetUnits(Unit)
                    .Build();
            }
        }
    }
}
