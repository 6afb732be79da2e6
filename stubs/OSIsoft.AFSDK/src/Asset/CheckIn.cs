// Stand-in for the AF SDK's check-in of edited elements and element templates (OSIsoft.AF.Asset): a checked-in
// object counts as changed now, so AFDatabase.FindChangedItems reports it.
using OSIsoft.AF.Time;

namespace OSIsoft.AF.Asset
{
    public partial class AFElement
    {
        /// <summary>Saves the edits made to this element: its change time becomes now.</summary>
        public void CheckIn()
        {
            Version.ModifyDate = AFTime.Now;
        }
    }

    public partial class AFElementTemplate
    {
        /// <summary>The change time the data file gave, to see an edit of it.</summary>
        internal AFTime LastLoadedModifyDate = AFTime.MinValue;

        /// <summary>Saves the edits made to this template: its change time becomes now.</summary>
        public void CheckIn()
        {
            ModifyDate = AFTime.Now;
        }
    }
}
