/*
 * Turns backslash-separated data IDs into their parts, validates the connector's event frame
 * configuration, and parses relative AF element and attribute paths. Validation runs as a cascade:
 * connector, then enabled servers, then enabled databases, then enabled queries. A query or
 * database that fails a check has its Enabled flag set to false and the reason logged, instead of
 * an exception being thrown. The path parser turns strings such as "..\a|b|c" into linked chains
 * of element nodes and attribute nodes. The query validation uses this parser to detect attribute
 * names that collide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using OSIsoft.AF.Asset;
using Telneria.Link.Connector.AF.ConnectorBase;
using Telneria.Link.Connector.AFEventFrames.Config;
using Telneria.Link.Connector.AFEventFrames.RelativePath;
using Telneria.Link.Connector.PI.Common.Utilities;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Utilities;
using LogManager = log4net.LogManager;

namespace Telneria.Link.Connector.AFEventFrames
{
    /// <summary>
    /// Splits a data ID into its parts. For example "db\Root[a=1;b=2]\x\y" gives AFDatabaseId "db",
    /// RootConditionNameTemplate "Root", Qualifiers {a:1, b:2}, Intermediates [x] and
    /// DescendantConditionName "y".
    /// </summary>
    public class ParsedDataId
    {
        /// <summary>
        /// Components between the root condition and the last one. The list is empty when there are
        /// two or three components.
        /// </summary>
        public List<string> Intermediates;
        public List<string> DataIdComponents { get; private set; }

        public string DataId { get; private set; }
        public string AFDatabaseId => DataIdComponents[0];

        public string RootConditionNameTemplate { get; private set; }

        /// <summary>
        /// This may be null in the case that the data ID corresponds to an EventFrames condition,
        /// in which case there will only be two components in the data ID.
        /// </summary>
        public string DescendantConditionName { get; private set; }

        public Dictionary<string, string> Qualifiers { get; private set; }

        public ParsedDataId(string dataId)
        {
            DataId = dataId;
            // The ID must have at least two backslash-separated components, or reading index 1
            // below throws ArgumentOutOfRangeException.
            DataIdComponents = dataId.Split('\\').ToList();
            var rootConditionNameString = DataIdComponents[1];
            // Drops the last component, then the first two. For [db, Root, x, y] this gives [x].
            // For three components Take(2).Skip(2) leaves nothing.
            Intermediates = DataIdComponents.Take(DataIdComponents.Count - 1).Skip(2).ToList();
            if (DataIdComponents.Count > 2)
            {
                DescendantConditionName = DataIdComponents.Last();
            }
            else
            {
                DescendantConditionName = null;
            }
            // The pattern is greedy and not anchored. The name runs up to the last '[' that has a
            // later ']', and any text after the final ']' is ignored.
            Regex qualifierChecker = new Regex(@"(?<conditionName>.*)\[(?<qualifierString>.*)\]");
            if (qualifierChecker.IsMatch(rootConditionNameString))
            {
                var matchResults = qualifierChecker.Match(rootConditionNameString);
                RootConditionNameTemplate = matchResults.Groups["conditionName"].Value;
                var qualifierString = matchResults.Groups["qualifierString"].Value;
                // Pairs are separated by ';' and each pair must contain '='. Keys must be unique,
                // since ToDictionary throws on a repeated key. If a value contains a further '=',
                // only the text before it is kept.
                Qualifiers = qualifierString.Split(';').ToList()
                    .Select(x => { return x.Split(new[] { '=' }); }).ToDictionary(item => item[0],
                        item => item[1]);
            }
            else
            {
                // Without brackets the whole component is the template, and Qualifiers is an empty
                // dictionary rather than null.
                RootConditionNameTemplate = rootConditionNameString;
                Qualifiers = new Dictionary<string, string>();
            }
        }
    }

    namespace Config
    {
        public class AFEventFramesConnectorConfigV1
            : ConnectorConfig<AFEventFramesServerConfigV1>
        {
            public void Validate(AFSDKVersion afsdkVersion)
            {
                // Connections that are disabled are skipped entirely, so their databases and
                // queries are never validated.
                foreach (var serverConfig in Connections.Where(dscc => dscc.Enabled))
                {
                    serverConfig.Validate(afsdkVersion);
                }
            }

            public bool ServerDiscoveryEnabled { get; set; } = true;
            public string ApplicationIdentity { get; set; }

            public string RestartAgentAfterErrorTimeout { get; set; }
        }

        public class EventFramePartitionConfigV1
        {
            public string PartitionName { get; set; }
            public string PartitionScope { get; set; }
            public string PartitionExpression { get; set; }
            public string PartitionSearchFilter { get; set; }
        }

        /// <summary>
        /// Settings for one event frame query. Validate may set Enabled to false and rewrite
        /// SearchMode, so callers should read both only after validation.
        /// </summary>
        public class EventFrameQueryConfigV1
        {
            private static readonly log4net.ILog log =
                LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            public string ConfigName { get; set; }

            public string ConditionNameTemplate { get; set; }

            public string ConditionDescriptionTemplate { get; set; }
            public string ConditionMaxDuration { get; set; }

            public bool Enabled { get; set; } = true;

            public bool? SearchFullHierarchy { get; set; }
            public string SearchRootId { get; set; }
            public string SearchMode { get; set; }
            public string EventFrameNameFilter { get; set; }
            public string EventFrameCategoryFilter { get; set; }
            public string ElementNameFilter { get; set; }
            public string PrimaryReferencedElementCategoryFilter { get; set; }

            public string EventFrameTemplateFilter { get; set; }
            public string EventFrameSearch { get; set; }

            public Dictionary<string, string> AttributeFilters { get; set; }

            public Dictionary<string, string> ExtendedPropertyFilters { get; set; }
            public List<EventFramePartitionConfigV1> Partitions { get; set; }

            public bool CreateConditionsForDescendants { get; set; }

            public List<string> PropagatedProperties { get; set; }

            public bool HierarchicalConditions { get; set; }

            public string TrainingIntervalStart { get; set; }

            public string TrainingIntervalEnd { get; set; }

            public bool ResetTrainingWindow { get; set; }

            public bool ExtendTrainingWindowEachSync { get; set; }

            public bool UseSimplePropertyNames { get; set; }

            /// <summary>
            /// Each element is interpretted as a relative path to any element that is related to an event frame's
            /// primary referenced element.  The relative paths will be resolved from the primary referenced element 
            /// unless there is a '.\' at the begining of the path, then it will resolve relative to the event frame element, which
            /// will have the effect of looking outside of the primary reference's hierarchy.
            ///
            /// If an invalid path is passed, the element will be ignored and logged.
            /// </summary>
            public List<string> AttributePropertyPaths { get; set; }

            /// <summary>
            /// Collects every problem into one list instead of stopping at the first one, so a
            /// single log entry reports them all. Any error disables only this query.
            /// </summary>
            internal void Validate(AFSDKVersion afsdkVersion, AFEventFramesDatabaseConfigV1 dbConfig)
            {
                List<string> errors = new List<string>();
                var _piVersioningUtilities = new PIVersioningUtilities();

                if (String.IsNullOrWhiteSpace(ConditionNameTemplate))
                {
                    errors.Add("ConditionNameTemplate cannot be null or blank");
                }

                try
                {
                    // An EventFrameSearch string is accepted only on AF SDK versions that can
                    // parse queries. On those versions it replaces the separate filter fields.
                    if (!String.IsNullOrWhiteSpace(EventFrameSearch))
                    {
                        if (!afsdkVersion.IsAtLeast(AFEventFrameSearchWidget.MinimumVersionWithQueryParsing))
                        {
                            errors.Add($"The field \"EventFrameSearch\" is not supported with the AF SDK version " +
                                       $"{afsdkVersion.ToVersionString()} currently in use, only on version " +
                                       $"{AFEventFrameSearchWidget.MinimumVersionWithQueryParsing.ToVersionString()} " +
                                       $"or higher. Consider using the \"...Filter\" fields instead.");
                        }
                        else
                        {
                            // Only null counts as unset. An empty string, or SearchFullHierarchy
                            // set to false (boxed from bool?), is still reported as a conflict.
                            var addErr = new Action<object, string>((actualValue, fieldName) =>
                            {
                                if (actualValue != null)
                                {
                                    errors.Add($"The field \"{fieldName}\" must be null when " +
                                               $"the field \"EventFrameSearch\" is not null, but it has value \"{actualValue}\". " +
                                               $"Set the value to null and add a filter to the \"EventFrameSearch\" instead.");
                                }
                            });

                            addErr(SearchRootId, "SearchRootId");
                            addErr(EventFrameNameFilter, "EventFrameNameFilter");
                            addErr(ElementNameFilter, "ElementNameFilter");
                            addErr(EventFrameTemplateFilter, "EventFrameTemplateFilter");
                            addErr(EventFrameCategoryFilter, "EventFrameCategoryFilter");
                            addErr(SearchFullHierarchy, "SearchFullHierarchy");


                            // Partitions become a name-to-scope map, with null names or scopes
                            // turned into "". Two partitions with the same name make ToDictionary
                            // throw ArgumentException, which the catch below reports as a
                            // validation error.
                            errors.AddRange(_piVersioningUtilities.ValidateEventFrameSearch(EventFrameSearch,
                                Partitions?.ToDictionary(p => p.PartitionName ?? "", p => p.PartitionScope ?? "")));
                        }
                    }
                }
                catch (ArgumentException e)
                {
                    // Any ArgumentException raised in the search checks becomes one error entry,
                    // carrying its message.
                    errors.Add(
                        $"The EventFrameQuery has validation errors. " +
                        $"Event Frames query will be disabled. Errors:\n- {e.Message}");
                }

                // With simple property names, each attribute name taken from
                // AttributePropertyPaths must be unique and must not also appear in
                // PropagatedProperties. For example "..\a|Temp" and ".|Temp" both yield "Temp",
                // which is a duplicate.
                if (UseSimplePropertyNames)
                {
                    var referencedAttributes =
                        AFRelativePathParser.ExtractReferencedAttributeNames(AttributePropertyPaths);
                    var dup = Enumerable.Empty<string>();

                    // A count that differs from the distinct count means at least one name
                    // repeats. Grouping then lists each repeated name once.
                    if (referencedAttributes.Count != referencedAttributes.Distinct().Count())
                    {
                        var duplicates = referencedAttributes
                            .GroupBy(z => z)
                            .Where(z => z.Count() > 1)
                            .Select(z => z.Key);
                        dup = dup.Concat(duplicates);
                    }

                    // A null PropagatedProperties contributes nothing, rather than throwing.
                    dup = dup.Concat(PropagatedProperties?.Intersect(referencedAttributes) ??
                                     new List<string>());

                    if (dup.Any())
                    {
                        Enabled = false;
                        errors.Add("The EventFrameQuery has duplicate property " +
                                   $"specifications. Event Frames query will be disabled. Check the " +
                                   $"{nameof(PropagatedProperties)} and {nameof(AttributePropertyPaths)} for the following names: {string.Join(",", dup)}");
                    }
                }

                if (Partitions != null)
                {
                    foreach (var partition in Partitions)
                    {
                        // A partition named "Area" requires the placeholder "${Area}" in the
                        // template. When the template is null, ?. yields null, which is not equal
                        // to -1, so no error is added here; the blank-template check above already
                        // covers that case.
                        if (ConditionNameTemplate?.IndexOf($"${{{partition.PartitionName}}}") == -1)
                        {
                            errors.Add($"ConditionNameTemplate must contain the string ${{{partition.PartitionName}}} " +
                                       $"whenever a partition named {partition.PartitionName} exists " +
                                       $"in the Partitions list for a configuration, " +
                                       $" which is not true for configuration {ConfigName} " + 
                                       $"of database {dbConfig.Name} ({dbConfig.ID}). " +
                                       $"Event Frames query will be disabled.");
                        }
                    }
                }

                // SearchMode is replaced by the string form of the parsed mode only when it was
                // set and differs from it. A null SearchMode stays null. This runs even when
                // errors were found.
                var parsedSearchMode = AFEventFrameSearchWidget.ParseSearchMode(this);

                if (SearchMode != null && SearchMode != parsedSearchMode.ToString())
                {
                    SearchMode = parsedSearchMode.ToString();
                }

                if (errors.Any())
                {
                    Enabled = false;
                    log.Error($"EventFramesQuery with ConfigName \"{ConfigName ?? "<null>"}\" " +
                              $"and ConditionNameTemplate \"{ConditionNameTemplate ?? "<null>"}\" " +
                              $"in database \"{dbConfig.Name}\" (ID: {dbConfig.ID}) " +
                              $"will be disabled due to the following configuration errors:\n - {string.Join("\n - ", errors)}");
                }
            }
        }

        /// <summary>
        /// An AF database with its list of event frame queries.
        /// </summary>
        public class AFEventFramesDatabaseConfigV1
            : AF.Config.AFDatabaseConfigV1
        {
            private static readonly log4net.ILog log =
                LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            public List<EventFrameQueryConfigV1> EventFramesQueries { get; set; }
            internal void Validate(AFSDKVersion afsdkVersion)
            {
                // A database with no queries is disabled and returns early, so no query is
                // validated.
                if (EventFramesQueries == null || EventFramesQueries.Count == 0)
                {
                    log.Warn($"For enabled Database {Name} ({ID}), " +
                                                 $"no EventFrameQueries are defined. Database will be disabled.");
                    Enabled = false;
                    return;
                }

                // Only queries that are enabled before validation take part in the duplicate check
                // and in per-query validation.
                var enabledQueryConfigs = EventFramesQueries.Where(x => x.Enabled).ToList();

                // GroupBy accepts null keys, so two enabled queries with a null template also
                // count as duplicates. A duplicate disables the whole database, but each query is
                // still validated afterwards.
                var conditionNameHaveDuplicates = enabledQueryConfigs.GroupBy(x => x.ConditionNameTemplate);
                if (conditionNameHaveDuplicates.Any(c => c.Count() > 1))
                {
                    log.Error("Duplicate ConditionNameTemplate found in EventFrameQueries for AF database " +
                              $"with ID {ID}, which is not permitted. Database will be disabled.");
                    Enabled = false;
                }


                foreach (var config in enabledQueryConfigs)
                {
                    config.Validate(afsdkVersion, this);
                }
            }
        }

        /// <summary>
        /// A server connection with its list of AF databases.
        /// </summary>
        public class AFEventFramesServerConfigV1 : BaseAFServerConfigV1
        {
            public AFEventFramesServerConfigV1()
            {
                // Starts with an empty list so that Validate can iterate when no databases are
                // configured.
                Databases = new List<AFEventFramesDatabaseConfigV1>();
            }

            public List<AFEventFramesDatabaseConfigV1> Databases { get; set; }

            internal void Validate(AFSDKVersion afsdkVersion)
            {
                // Databases disabled before this call are skipped.
                foreach (var db in Databases.Where(dbConfig => dbConfig.Enabled))
                {
                    db.Validate(afsdkVersion);
                }
            }
        }
    }
}

namespace Telneria.Link.Connector.AFEventFrames.RelativePath
{
    /// <summary>
    /// One attribute in a chain: the attribute itself plus an optional child attribute. The chain
    /// for "|b|c" is b with child c.
    /// </summary>
    public class AFParsedAttributePath
    {
        public string Name { get; }
        public AFParsedAttributePath Child { get; }

        public AFParsedAttributePath(string name, AFParsedAttributePath childAttribute = null)
        {
            Name = name;
            Child = childAttribute;
        }

        public bool HasChild()
        {
            return Child != null;
        }

        public override string ToString()
        {
            // Prints the chain recursively, so b with child c gives "|b|c". A null child adds
            // nothing.
            return $"|{Name}{Child}";
        }
    }

    /// <summary>
    /// One step of an element path. Each node is a parent step, a self step or a named child
    /// element, linked to the next step.
    /// </summary>
    public class AFParsedElementPath
    {
        public AFPathReferenceType ReferenceType { get; }
        public string ElementName { get; }

        public AFParsedElementPath Child { get; }

        public AFParsedElementPath(AFPathReferenceType referenceType, string elementName, AFParsedElementPath child = null)
        {
            ReferenceType = referenceType;
            ElementName = elementName;
            Child = child;
        }

        public bool HasChild()
        {
            return Child != null;
        }

        /// <summary>
        /// Each node emits its segment followed by a trailing backslash, then its child's text.
        /// Parent, then child a, prints "..\a\".
        /// </summary>
        public override string ToString()
        {
            string path = string.Empty;

            switch (ReferenceType)
            {
                case AFPathReferenceType.Parent:
                    path += @"..\";
                    break;
                case AFPathReferenceType.Self:
                    path += @".\";
                    break;
                case AFPathReferenceType.Child:
                    path += $@"{ElementName}\";
                    break;
            }

            // A null child interpolates as an empty string, which ends the recursion.
            path += $"{Child}";
            return path;
        }
    }

    public static class AFRelativePathExtensions
    {
        /// <summary>
        /// Rebuilds a path string from a parsed pair. The trailing backslash of the element text is
        /// trimmed so the attribute's leading '|' joins directly: "..\a\" plus "|b|c" gives
        /// "..\a|b|c".
        /// </summary>
        public static string RegenerateRawAttributePath(this (AFParsedElementPath element, AFParsedAttributePath attribute) parsedPaths)
        {
            var (element, attribute) = parsedPaths;
            return $"{element.ToString().TrimEnd('\\')}{attribute}";
        }
    }

    public enum AFPathReferenceType
    {
        Parent,
        Self,
        Child
    }

    /// <summary>
    /// Parses relative paths. Each path is an element part ending at the first '|', followed by a
    /// chain of attributes.
    /// </summary>
    public class AFRelativePathParser
    {
        private static readonly log4net.ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Relative paths are defined using AF Attributes and Elements.
        /// Each path will start with a parent or self reference, e.g. .,..
        /// Then the path will be followed with each element that leads to the desired attribute.
        /// The attribute, prefixed with a pipe '|' will then complete the path.
        /// If an attribute has a child attribute, the '|' followed by that child attribute will complete the path.
        /// If the path starts with a ".", it will be relative to the EF element. Else it will relative to the primary referenced element.
        /// e.g. Given an Event Frame, which references an element with an attribute "b" and that attribute has a child attribute "c"
        /// "c" = |b|c
        /// given element b is a child of element a
        /// b = a\b
        /// given elements a, b and c are related to the event frame element but a is the primary reference
        /// b = ..\b
        /// c = ..\c
        /// given a hyperlink child attribute 'HrefChild' on a 'Hyperlink' attribute on element with a=\b=\
        /// a\b\|Hyperlink|HrefChild
        /// Invalid paths are skipped.
        /// </summary>
        /// <param name="relativePaths">The relative paths.</param>
        /// <returns>The parsed paths.</returns>
        /// <exception cref="ArgumentException">if a path contains more than one self-reference</exception>
        public static List<(AFParsedElementPath element, AFParsedAttributePath attribute)> ExtractPaths(List<string> relativePaths)
        {
            relativePaths = relativePaths ?? new List<string>();
            // Duplicate strings and invalid paths are dropped first. The ArgumentException from
            // getElementPath still propagates, for example for ".\.\x|a", which passes
            // isValidPath.
            return relativePaths.Distinct().Where(isValidPath).Select((x) =>
            {
                // The first '|' splits the path. "..\a\b|Hyperlink|HrefChild" gives elements
                // Parent→a→b and attributes Hyperlink→HrefChild.
                var attributeGroupIndex = x.IndexOf(AttributeDelineator, StringComparison.CurrentCulture);
                var attribute = getAttribute(x.Substring(attributeGroupIndex + 1));
                return (element: getElementPath(x.Substring(0, attributeGroupIndex)), attribute);
            }).ToList();
        }

        /// <summary>
        /// Extracts the names of the attributes referenced by the option path collection.
        /// </summary>
        /// <param name="relativePaths">The relative paths collection.</param>
        /// <returns>The names of the attributes referenced by the option path collection.</returns>
        public static List<string> ExtractReferencedAttributeNames(List<string> relativePaths)
        {
            relativePaths = relativePaths ?? new List<string>();
            // Uses the same filtering as ExtractPaths, so both methods accept the same set of
            // paths.
            return relativePaths.Distinct().Where(isValidPath).Select((x) =>
            {
                // Uses the last '|', so only the final attribute of a chain is returned:
                // "..\a|Hyperlink|HrefChild" yields "HrefChild". The name is not trimmed here,
                // unlike in getAttribute.
                var attributeGroupIndex = x.LastIndexOf(AttributeDelineator, StringComparison.CurrentCulture);
                return x.Substring(attributeGroupIndex + 1);
            }).ToList();
        }

        private static bool isValidPath(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                Log.TraceFormat("Path is invalid as it cannot be empty.", path);
                return false;
            }

            // short circuit if the path doesn't start with a reference followed by a pipe or path delineation character
            var pipeOrDelineatorIndex = path.IndexOfAny(new[] { '\\', '|' });
            if (pipeOrDelineatorIndex < 1)
            {
                Log.TraceFormat("'{0}' is invalid as it does not contain at least one pipe (|) character.", path);
                return false;
            }

            // The text before the first separator must be exactly "." or "..". "..|c" passes,
            // while "a\b|c" and "...\b|c" fail.
            var initialPath = path.Substring(0, pipeOrDelineatorIndex);
            if (initialPath != SelfReference && initialPath != ParentReference)
            {
                Log.TraceFormat("'{0}' is invalid as it does not start with  '.' or '..'.", path);
                return false;
            }

            // Rejects "..\a", which has no attribute, and "..|a|", which ends with an empty
            // attribute.
            if (!path.Contains(AttributeDelineator) || path.EndsWith(AttributeDelineator))
            {
                Log.TraceFormat("'{0}' is invalid as it does not contain a pipe (|) character or the pipe character terminates the path.", path);
                return false;
            }

            return true;
        }

        private static AFParsedAttributePath getAttribute(string attributeCollection)
        {
            // Splits on '|', drops empty entries and trims each name, so "b||c" still gives b with
            // child c.
            return Parse(attributeCollection.Split(new[] { AttributeDelineator }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => x.Trim()));

            // Builds the chain from the front. Each call takes the first name and recurses on the
            // rest, and an empty sequence returns null to end the chain.
            AFParsedAttributePath Parse(IEnumerable<string> rawAttributes)
            {
                if (!rawAttributes.Any())
                {
                    return null;
                }

                return new AFParsedAttributePath(rawAttributes.First().Trim(), Parse(rawAttributes.Skip(1)));
            }
        }

        private static AFParsedElementPath getElementPath(string path)
        {
            // Segments are trimmed and empty ones are dropped, so "..\\a" and "..\a" parse the
            // same way.
            List<string> parsedPath = path.Split(new[] { PathDelineator }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => x.Trim()).ToList();
            // More than one "." throws, while any number of ".." steps is allowed.
            if (parsedPath.Count(x => x == ".") > 1)
            {
                throw new ArgumentException("There can only be one self-reference in a path.");
            }
            
            return Parse(parsedPath);

            // Builds one node per segment from the front, the same way as the attribute chain.
            AFParsedElementPath Parse(IEnumerable<string> rawElements)
            {
                if (!rawElements.Any())
                {
                    return null;
                }

                string rawElement = rawElements.First();
                AFPathReferenceType referenceType;
                // Only exact matches of "." or ".." are reference steps. Any other text, including
                // "...", is treated as a child element name.
                switch (rawElement)
                {
                    case ParentReference:
                        referenceType = AFPathReferenceType.Parent;
                        break;
                    case SelfReference:
                        referenceType = AFPathReferenceType.Self;
                        break;
                    default:
                        referenceType = AFPathReferenceType.Child;
                        break;
                }

                // Only child steps keep a name, so parent and self nodes have a null ElementName.
                string elementName = referenceType == AFPathReferenceType.Child ? rawElement : null;
                
                return new AFParsedElementPath(referenceType,elementName,  Parse(rawElements.Skip(1)));
            }
        }

        /// <summary>
        /// Separates the element part from the attributes, and each attribute from its child.
        /// </summary>
        private const string AttributeDelineator = "|";

        private const string PathDelineator = "\\";

        private const string SelfReference = ".";

        /// <summary>
        /// Checked after SelfReference in each switch, but matching is exact, so "." and ".." never
        /// overlap.
        /// </summary>
        private const string ParentReference = "..";
    }
}
