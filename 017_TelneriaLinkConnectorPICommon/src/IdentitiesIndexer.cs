/*
 * Loads identities and, when a mapping datasource is set, their identity mappings, and sends each
 * to the connection service as a user group. IndexIdentities runs in two phases. First, each
 * distinct mapped principal is put as a mapping user group and flushed, and its DataId is added to
 * the shared accumulator. Then every identity is put with the list of mapped principals that point
 * at it. Subclasses supply the type-specific pieces: reading names and principals, the enabled
 * flag, and building the identity's user group input.
 */
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Telneria.Link.Connector.PI.Common
{
    /// <summary>
    /// IdentitiesIndexer takes in Identities and Mappings through the constructor. The class has an IndexIdentities method
    /// that tells the connector to add each identity using Datasource.PutUserGroup.
    ///
    /// The reason this class was created was to unify the logic of sensitive data, include mappings, and append
    /// UserGroups or Identities to the PutUserGroup list for both PI and PIAF Connector implementations.
    /// </summary>
    public abstract class IdentitiesIndexer<I, M>
    {
        /// <summary>
        /// Invoked on each IndexIdentities call rather than in the constructor, so every run reads
        /// current data.
        /// </summary>
        private readonly Func<IEnumerable<I>> IdentitiesSupplier;
        /// <summary>
        /// Only invoked when IdentityMappingDatasourceId is non-null.
        /// </summary>
        private readonly Func<IEnumerable<M>> MappingsSupplier;
        private readonly IDatasourceConnectionServiceV2 ConnectionService;
        protected readonly string DatasourceId;
        protected readonly string IdentityMappingDatasourceClass;
        protected readonly string IdentityMappingDatasourceId;
        /// <summary>
        /// Lowercased once here so the world-identity check in IndexIdentities compares without
        /// regard to case.
        /// </summary>
        private readonly string WorldIdentityNameLowercase;
        /// <summary>
        /// Only its null-ness is used: a non-null value causes the world identity to be skipped.
        /// </summary>
        private readonly string WorldMapping;
        /// <summary>
        /// Owned by the caller and never cleared here, so principals keep accumulating across runs
        /// and across indexers that share the set.
        /// </summary>
        private readonly HashSet<string> GroupSidsToSyncAccumulator;
        private readonly Regex IdentityMappingsStopRegex;

        /// <summary>
        /// identityMappingDatasourceId and worldMapping are not checked for null, because null is
        /// how each feature is turned off.
        /// </summary>
        public IdentitiesIndexer(Func<IEnumerable<I>> identitiesSupplier,
            Func<IEnumerable<M>> mappingsSupplier,
            IDatasourceConnectionServiceV2 connectionService,
            string datasourceId,
            string identityMappingDatasourceClass,
            string identityMappingDatasourceId,
            string worldIdentityName,
            string worldMapping,
            HashSet<string> groupSidsToSyncAccumulator,
            Regex identityMappingsStopRegex)
        {
            Preconditions.CheckArgument(identitiesSupplier != null, "identitiesSupplier cannot be null");
            Preconditions.CheckArgument(mappingsSupplier != null, "mappingsSupplier cannot be null");
            Preconditions.CheckArgument(connectionService != null, "connectionService cannot be null");
            Preconditions.CheckArgument(datasourceId != null, "datasourceId cannot be null");
            Preconditions.CheckArgument(identityMappingDatasourceClass != null, "identityMappingDatasourceClass cannot be null when Identities is set to true in json configuration.");
            Preconditions.CheckArgument(groupSidsToSyncAccumulator != null, "groupSidsToSyncAccumulator cannot be null");
            Preconditions.CheckArgument(worldIdentityName != null, "worldIdentityName cannot be null");
            Preconditions.CheckArgument(identityMappingsStopRegex != null, "identityMappingsStopRegex cannot be null");

            IdentitiesSupplier = identitiesSupplier;
            MappingsSupplier = mappingsSupplier;
            ConnectionService = connectionService;
            DatasourceId = datasourceId;
            IdentityMappingDatasourceClass = identityMappingDatasourceClass;
            IdentityMappingDatasourceId = identityMappingDatasourceId;
            WorldIdentityNameLowercase = worldIdentityName.ToLower();
            WorldMapping = worldMapping;
            GroupSidsToSyncAccumulator = groupSidsToSyncAccumulator;
            IdentityMappingsStopRegex = identityMappingsStopRegex;
        }

        public void IndexIdentities(string syncToken)
        {
            // Stays empty when no mapping datasource is set, so every identity then gets a null
            // mapping list.
            Dictionary<string, List<MappedIdentity>> groupSyncMap = new Dictionary<string, List<MappedIdentity>>();
            if (IdentityMappingDatasourceId != null)
            {
                var datasources = ConnectionService.AgentService.ApiProvider.CreateDatasourcesApi()
                    .GetDatasources(IdentityMappingDatasourceClass, IdentityMappingDatasourceId, 0, 40, true);
                // Only the match count is used: exactly one datasource must match the configured
                // class and id before any mapping is read.
                Preconditions.CheckArgument(datasources.Datasources.Count == 1, "IdentityMappingDatasourceClass/Id must match exactly 1 datasource in Telneria");


                // Materialized so the supplier is enumerated once, while the list is walked three
                // times below.
                var mappings = MappingsSupplier().ToList();

                var mappedIdentityByPrincipal = new Dictionary<string, MappedIdentity>();
                foreach (var mapping in mappings)
                {
                    var mappedIdentity = ToMappedIdentity(mapping);
                    // When several mappings share a principal, the last one wins, and all of them
                    // then resolve to that one MappedIdentity.
                    mappedIdentityByPrincipal[mappedIdentity.Principal] = mappedIdentity;
                }

                // GetMappingPrincipal must return the same value that ToMappedIdentity stores as
                // Principal; otherwise this lookup throws KeyNotFoundException.
                Func<M, MappedIdentity> calculatedMappedIdentity = mapping => mappedIdentityByPrincipal[GetMappingPrincipal(mapping)];

                // filter out some mappings that we don't want to deal with
                var filteredMappings = mappings.Where(mapping => IsMappingActive(mapping))
                    // "stopping" identity mappings are those that display name matches provided regex
                    .Where(mapping => !IdentityMappingsStopRegex.Match(calculatedMappedIdentity(mapping).PrincipalName).Success)
                    .ToList();

                // start by saving the user group mappings
                foreach (var mappedIdentity in filteredMappings.Select(m => calculatedMappedIdentity(m)).ToHashSet())
                {
                    // ToHashSet removes duplicates by Principal, so a principal mapped to several
                    // identities, such as one principal mapped to two identities, is put only
                    // once.
                    UserGroupWithIdInputV1 userGroupInput = PIIdentitiesUtilities.UserGroupInputFromMappedIdentity(
                        mappedIdentity, IdentityMappingDatasourceClass, IdentityMappingDatasourceId, syncToken);
                    GroupSidsToSyncAccumulator.Add(userGroupInput.DataId);
                    ConnectionService.PutUserGroup(userGroupInput);
                }

                ConnectionService.FlushUserGroups();

                // Groups the active, non-stopped mappings by target identity name with the
                // default, case-sensitive string comparer. A principal can appear twice in a list
                // if two of its mappings target the same identity.
                groupSyncMap = filteredMappings
                        .GroupBy(GetIdentityName, calculatedMappedIdentity)
                        .ToDictionary(g => g.Key, g => g.ToList());
            }

            var hasWorldMapping = WorldMapping != null;

            // Loop through identities
            foreach (var identity in IdentitiesSupplier())
            {
                var identityName = GetIdentityName(identity);

                // Skipped only when a world mapping is configured, because those mapping groups
                // stand in for the world identity.
                if (hasWorldMapping && identityName.ToLower().Equals(WorldIdentityNameLowercase))
                {
                    // do not sync these world identities because they are replaced by the mappings
                    continue;
                }

                List<MappedIdentity> mappedIdentities = null;
                // On a miss the list stays null, which the utilities treat differently from an
                // empty list.
                groupSyncMap.TryGetValue(identityName, out mappedIdentities);

                UserGroupWithIdInputV1 userGroupInput = ToUserGroupWithIdInputV1(identity, mappedIdentities, syncToken);
                ConnectionService.PutUserGroup(userGroupInput);
            }

            ConnectionService.FlushUserGroups();
        }

        /// <summary>
        /// Must agree with the Principal set by ToMappedIdentity.
        /// </summary>
        public abstract string GetMappingPrincipal(M m);
        public abstract string GetIdentityName(M mapping);

        public abstract string GetIdentityName(I identity);

        public abstract MappedIdentity ToMappedIdentity(M mapping);

        public abstract bool IsMappingActive(M mapping);

        public abstract UserGroupWithIdInputV1 ToUserGroupWithIdInputV1(I identity, List<MappedIdentity> mappedIdentities, string syncToken);
    }

    // An identity that a mapping points to. Two mapped identities are equal when their Principal is equal.
    public class MappedIdentity : IEquatable<MappedIdentity>
    {
        public string PrincipalName { get; }
        public string Principal { get; }
        public string Name { get; }
        public string Description { get; }

        public MappedIdentity(string principalName, string principal, string name, string description)
        {
            PrincipalName = principalName;
            Principal = principal;
            Name = name;
            Description = description;
        }

        /// <summary>
        /// Equality and the hash both depend only on Principal, so sets and dictionaries treat
        /// mappings with equal principals as one, whatever their names or descriptions.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as MappedIdentity);
        }

        public bool Equals(MappedIdentity other)
        {
            return other != null &&
                   Principal == other.Principal;
        }

        public override int GetHashCode()
        {
            // Only Principal feeds the hash, which keeps it consistent with Equals; a null
            // Principal hashes to the constant alone.
            return unchecked(-489425654 * -1521134295) + EqualityComparer<string>.Default.GetHashCode(Principal);
        }
    }
}
