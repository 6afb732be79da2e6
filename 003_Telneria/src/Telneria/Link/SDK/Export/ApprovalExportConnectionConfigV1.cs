using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Telneria.Link.SDK.Export
{
    /// <summary>
    /// Export settings for a datasource where an administrator approves each item that export
    /// would create or change. Items awaiting approval are listed in NewOrChanged with the
    /// attributes export wants; the administrator approves one by setting its Approved flag.
    /// </summary>
    public class ApprovalExportConnectionConfigV1 : ExportConnectionConfigV1
    {
        private readonly object definitionsLock = new object();
        private Action notifyAddedOrChanged;

        public List<ExportDefinitionV1> NewOrChanged { get; set; } = new List<ExportDefinitionV1>();

        /// <summary>
        /// Called whenever NewOrChanged changes, so the connector can save its configuration.
        /// </summary>
        public void SetNotifyAddedOrChangedCallback(Action callback)
        {
            notifyAddedOrChanged = callback;
        }

        public bool IsCreationApproved(string name)
        {
            return isApproved(name);
        }

        public bool IsUpdateApproved(string name)
        {
            return isApproved(name);
        }

        /// <summary>
        /// Lists the item as awaiting approval with the given attributes. An entry with the same
        /// attributes is left as it is, approval included; different attributes replace the entry
        /// and need approving again.
        /// </summary>
        public void AddNewOrChangedToConfig(string name, Dictionary<string, object> properties)
        {
            lock (definitionsLock)
            {
                var existing = NewOrChanged.Find(d => d.Name == name);
                if (existing != null && sameProperties(existing.Properties, properties))
                {
                    return;
                }
                NewOrChanged.RemoveAll(d => d.Name == name);
                NewOrChanged.Add(new ExportDefinitionV1 { Name = name, Properties = new Dictionary<string, object>(properties) });
            }
            notifyAddedOrChanged?.Invoke();
        }

        public void RemoveNewOrChangedFromConfig(string name)
        {
            int removed;
            lock (definitionsLock)
            {
                removed = NewOrChanged.RemoveAll(d => d.Name == name);
            }
            if (removed > 0)
            {
                notifyAddedOrChanged?.Invoke();
            }
        }

        /// <summary>
        /// Drops the entries of items that no export directive names any more.
        /// </summary>
        public void RemoveNewOrChangedFromConfigIfNotPresent(HashSet<string> names)
        {
            int removed;
            lock (definitionsLock)
            {
                removed = NewOrChanged.RemoveAll(d => !names.Contains(d.Name));
            }
            if (removed > 0)
            {
                notifyAddedOrChanged?.Invoke();
            }
        }

        private bool isApproved(string name)
        {
            lock (definitionsLock)
            {
                return NewOrChanged.Any(d => d.Name == name && d.Approved);
            }
        }

        /// <summary>
        /// Values compare by their text, since a value read back from the configuration file may
        /// have another numeric type than the one given.
        /// </summary>
        private static bool sameProperties(Dictionary<string, object> stored, Dictionary<string, object> wanted)
        {
            return stored.Count == wanted.Count &&
                   wanted.All(p => stored.TryGetValue(p.Key, out var value) && Convert.ToString(value) == Convert.ToString(p.Value));
        }
    }
}
