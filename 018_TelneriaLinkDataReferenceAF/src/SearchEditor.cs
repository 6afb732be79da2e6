using System;
using System.Collections.Generic;
using System.Linq;

namespace Telneria.Link.DataReference.AF
{
    /// <summary>
    /// What the SearchForm does, apart from its controls: searches the Telneria server's signals or conditions by name,
    /// tells the workbook and the asset dependencies of the chosen item, writes the attribute's configuration, and saves
    /// the server settings into the AF configuration database.
    /// </summary>
    public class SearchEditor
    {
        /// <summary>An item the search found.</summary>
        public class Result
        {
            public string Id;
            public string Name;
            public bool IsCondition;

            public override string ToString()
            {
                return Name;
            }
        }

        private static readonly List<string> signalTypes = new List<string> { "StoredSignal", "CalculatedSignal" };
        private static readonly List<string> conditionTypes = new List<string> { "StoredCondition", "CalculatedCondition" };

        private readonly TelneriaDataReference dataReference;

        public SearchEditor(TelneriaDataReference dataReference)
        {
            this.dataReference = dataReference;
            // The first read of the shared configuration also wires TelneriaDataReference.sdk.
            Settings = new TelneriaDataReferenceConfig(dataReference.telneriaDrConfig);
            if (dataReference.attributeConfig == null)
                dataReference.attributeConfig = new TelneriaDataReference.AttributeDetails(null, dataReference, dataReference.telneriaDrConfig);
        }

        /// <summary>A copy of the server settings to edit; SaveSettings stores it.</summary>
        public TelneriaDataReferenceConfig Settings { get; }

        /// <summary>The attribute's current configuration.</summary>
        public TelneriaDataReference.AttributeDetails Current
        {
            get { return dataReference.attributeConfig; }
        }

        private TelneriaWrapper sdk
        {
            get { return TelneriaDataReference.sdk; }
        }

        /// <summary>One page (200) of the signals, or conditions, whose name contains the text.</summary>
        public List<Result> Search(string text, bool conditions, int offset = 0)
        {
            var found = sdk.SearchItems(new List<string> { "name~=" + text }, conditions ? conditionTypes : signalTypes, offset);
            return (found?.Items ?? new List<Telneria.Sdk.Model.ItemSearchPreviewV1>())
                .Select(i => new Result { Id = i.Id, Name = sdk.GetNameFromGuid(i.Id), IsCondition = conditions })
                .ToList();
        }

        /// <summary>"workbook (owner)" of the item, or "&lt;PUBLIC&gt;" for a global item.</summary>
        public string Workbook(Result item)
        {
            var wb = sdk.GetItemWorkbook(item.Id);
            return wb.Item1.Length == 0 ? wb.Item2 : String.Format("{0} ({1})", wb.Item1, wb.Item2);
        }

        /// <summary>The assets the item's formula depends on, any of which can be swapped per AF element.</summary>
        public List<AssetDependencies> Dependencies(Result item)
        {
            if (!sdk.CheckAssetDependencies(item.Id))
                return new List<AssetDependencies>();
            return sdk.GetDependencyList(item.Id);
        }

        /// <summary>
        /// Sets the attribute's configuration to the item; with a dependency and an asset path (which may hold AF
        /// parameters such as %Element%), the asset found at that path is swapped in for the dependency when values are
        /// read.
        /// </summary>
        public string Apply(Result item, AssetDependencies swapOut, string assetPath, bool piTrend, bool removeChangeable, int minPoll, int capsuleLookback)
        {
            var details = dataReference.attributeConfig;
            details.Copy(item.Name, item.Id, item.IsCondition, piTrend, removeChangeable, minPoll, capsuleLookback);
            details.SwapId = swapOut == null || String.IsNullOrEmpty(assetPath) ? null : swapOut.id;
            details.Element = details.SwapId == null ? null : assetPath;
            dataReference.ConfigString = details.ToString();
            return dataReference.ConfigString;
        }

        /// <summary>Stores the edited server settings in the AF configuration database and checks the server answers.</summary>
        public void SaveSettings()
        {
            var config = dataReference.telneriaDrConfig;
            config.Copy(Settings);
            config.saveTelneriaConfig();
            sdk.CheckConnectivity();
        }
    }
}
