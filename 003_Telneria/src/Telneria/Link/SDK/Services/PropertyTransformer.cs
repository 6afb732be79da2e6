using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using log4net;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Model;

namespace Telneria.Link.SDK.Services
{
    /// <summary>
    /// Applies the transforms of a connection's configuration ("Transforms") to the items it
    /// indexes and to the capsules it serves. A transform (<see cref="Spec"/>) applies to an item
    /// when every one of its inputs matches; its outputs then set or remove properties. For
    /// example, with inputs Type = "Signal" and Name = "(?&lt;area&gt;\w+)_(?&lt;tag&gt;.*)" and
    /// outputs Name = "${tag}" and Area = "${area}", the signal "North_Flow" is indexed as "Flow"
    /// with the property Area = "North". Transforms apply in order, each to the result of the ones
    /// before it. The caller's item is never changed: a transformed copy is returned.
    /// </summary>
    public static class PropertyTransformer
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly Regex Variable = new Regex(@"\$\{(?<name>[^}]+)\}");

        /// <summary>
        /// One transform.
        /// </summary>
        public class Spec
        {
            /// <summary>
            /// All must match for the transform to apply.
            /// </summary>
            public List<Input> Inputs { get; set; } = new List<Input>();

            /// <summary>
            /// Applied in order when the transform applies.
            /// </summary>
            public List<Output> Outputs { get; set; } = new List<Output>();
        }

        /// <summary>
        /// Matches when the property's text matches the regular expression as a whole. The
        /// expression's named groups become variables for the outputs. A null Value matches any
        /// value that is present; a missing property matches nothing.
        /// </summary>
        public class Input
        {
            public string Property { get; set; }
            public string Value { get; set; }
        }

        /// <summary>
        /// Sets the property to Value, in which "${name}" stands for the named group of an input.
        /// A value that is not text (true, a number) is set as it is. A null Value removes the
        /// property.
        /// </summary>
        public class Output
        {
            public string Property { get; set; }
            public object Value { get; set; }
            public string UnitOfMeasure { get; set; }
        }

        /// <summary>
        /// The text form of a property value (invariant culture); null stays null.
        /// </summary>
        public static string ToStr(object value)
        {
            return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static SignalWithIdInputV1 Transform(SignalWithIdInputV1 input, List<Spec> transforms)
        {
            return transform(new TransformableSignal(input), transforms);
        }

        public static ConditionUpdateInputV1 Transform(ConditionUpdateInputV1 input, List<Spec> transforms)
        {
            return transform(new TransformableCondition(input), transforms);
        }

        public static PutScalarInputV1 Transform(PutScalarInputV1 input, List<Spec> transforms)
        {
            return transform(new TransformableScalar(input), transforms);
        }

        public static PutAssetInputV1 Transform(PutAssetInputV1 input, List<Spec> transforms)
        {
            return transform(new TransformableAsset(input), transforms);
        }

        public static UserGroupWithIdInputV1 Transform(UserGroupWithIdInputV1 input, List<Spec> transforms)
        {
            return transform(new TransformableUserGroup(input), transforms);
        }

        /// <summary>
        /// Transforms a capsule of the condition with the given Data ID; the Data ID can be
        /// matched but is not a capsule property.
        /// </summary>
        public static Capsule Transform(Capsule capsule, string dataId, List<Spec> transforms)
        {
            return transform(new TransformableCapsule(capsule, dataId), transforms);
        }

        /// <summary>
        /// The transforms with a Type input that matches the given type, or null when there are
        /// none, so a caller can skip transforming items of that type.
        /// </summary>
        public static List<Spec> FindTransformsWithInputType(string type, List<Spec> transforms)
        {
            var found = transforms?.Where(spec => spec.Inputs != null &&
                                                  spec.Inputs.Any(input => input.Property == PropertyNames.Type && matches(input, type, null)))
                                   .ToList();
            return found == null || found.Count == 0 ? null : found;
        }

        /// <summary>
        /// Earlier configurations matched an input expression anywhere in the value. Transforms
        /// read from such a configuration are rewritten in place to behave as before under
        /// whole-value matching.
        /// </summary>
        public static void MigrateFromOldBehavior(List<Spec> transforms)
        {
            foreach (var input in transforms.Where(spec => spec.Inputs != null).SelectMany(spec => spec.Inputs))
            {
                if (input.Value != null)
                {
                    input.Value = @"[\s\S]*?(?:" + input.Value + @")[\s\S]*";
                }
            }
        }

        private static T transform<T>(Transformable<T> original, List<Spec> transforms)
        {
            var item = original.Copy();
            foreach (var spec in transforms)
            {
                var variables = new Dictionary<string, string>();
                if (spec.Inputs == null || !spec.Inputs.All(input => matches(input, ToStr(item.GetProperty(input.Property)), variables)))
                {
                    continue;
                }

                log.DebugFormat("Transforming {0}", item);
                foreach (var output in spec.Outputs ?? new List<Output>())
                {
                    if (output.Value == null)
                    {
                        item.RemoveProperty(output.Property);
                    }
                    else if (output.Value is string text)
                    {
                        item.SetProperty(output.Property, expand(text, variables), output.UnitOfMeasure);
                    }
                    else
                    {
                        item.SetProperty(output.Property, output.Value, output.UnitOfMeasure);
                    }
                }
            }
            return item.GetInputObject();
        }

        private static bool matches(Input input, string value, Dictionary<string, string> variables)
        {
            if (value == null)
            {
                return false;
            }
            if (input.Value == null)
            {
                return true;
            }

            var regex = new Regex("^(?:" + input.Value + ")$");
            var match = regex.Match(value);
            if (!match.Success)
            {
                return false;
            }
            if (variables != null)
            {
                foreach (var name in regex.GetGroupNames().Where(n => !int.TryParse(n, out _)))
                {
                    if (match.Groups[name].Success)
                    {
                        variables[name] = match.Groups[name].Value;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// A variable that no input defined is left as written.
        /// </summary>
        private static string expand(string template, Dictionary<string, string> variables)
        {
            return Variable.Replace(template, m => variables.TryGetValue(m.Groups["name"].Value, out var value) ? value : m.Value);
        }
    }
}
