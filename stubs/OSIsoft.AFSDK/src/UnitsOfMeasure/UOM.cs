// Stand-in for OSIsoft.AF.UnitsOfMeasure of the AF SDK: units of measure.

namespace OSIsoft.AF.UnitsOfMeasure
{
    /// <summary>Stand-in for an AF unit of measure: name and abbreviation.</summary>
    public class UOM
    {
        public UOM(string name, string abbreviation)
        {
            Name = name;
            Abbreviation = abbreviation;
        }

        public string Name { get; }
        public string Abbreviation { get; }
        public override string ToString() => Abbreviation;
    }
}
