// Stand-in for the AF SDK's data reference plug-in contract (OSIsoft.AF.Asset.AFDataReference): the virtual members a
// plug-in overrides, the host side that binds a plug-in instance to an attribute and keeps its saved config string,
// and the %…% parameter substitution of config strings.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using OSIsoft.AF.Data;
using OSIsoft.AF.Time;

namespace OSIsoft.AF.Asset
{
    public partial class AFAttribute
    {
        private string savedConfigString;

        /// <summary>A data reference other than the built-in "PI Point" one: the host asks it for the values.</summary>
        internal AFDataReference PlugInReference => DataReference is PIPointDataReference ? null : DataReference;

        /// <summary>The config string the data reference last saved (SaveConfigChanges).</summary>
        public string ConfigString => savedConfigString ?? DataReference?.ConfigString;

        /// <summary>
        /// Makes the plug-in instance this attribute's data reference, as the host does when a data reference is chosen
        /// for an attribute: the reference gets its attribute first, then its config string from the caller.
        /// </summary>
        public void SetDataReference(AFDataReference dataReference)
        {
            DataReference = dataReference;
            if (dataReference != null)
                dataReference.Attribute = this;
        }

        internal void SaveConfigString(string configString)
        {
            savedConfigString = configString;
        }
    }

    public abstract partial class AFDataReference
    {
        /// <summary>Whether values are stepped; by default the attribute's own setting.</summary>
        public virtual bool Step => Attribute?.Step ?? false;

        public virtual AFDataReferenceContext SupportedContexts => AFDataReferenceContext.Element;

        public virtual AFDataReferenceMethod SupportedMethods => AFDataReferenceMethod.GetValue;

        public virtual AFDataMethods SupportedDataMethods => DefaultSupportedDataMethods;

        /// <summary>What the host can answer from GetValue / GetValues alone.</summary>
        protected AFDataMethods DefaultSupportedDataMethods =>
            AFDataMethods.InterpolatedValue | AFDataMethods.InterpolatedValues | AFDataMethods.PlotValues;

        public virtual AFValue GetValue(object context, object timeContext, AFAttributeList inputAttributes, AFValues inputValues)
        {
            throw new NotSupportedException(GetType().Name + " does not read single values");
        }

        public virtual AFValues GetValues(object context, AFTimeRange timeContext, int numberOfValues, AFAttributeList inputAttributes, AFValues[] inputValues)
        {
            throw new NotSupportedException(GetType().Name + " does not read values over a range");
        }

        public virtual AFValues RecordedValues(AFTimeRange timeRange, AFBoundaryType boundaryType, string filterExpression, bool includeFilteredValues,
            AFAttributeList inputAttributes, AFValues[] inputValues, List<AFTime> inputTimes, int maxCount = 0)
        {
            throw new NotSupportedException(GetType().Name + " does not read recorded values");
        }

        /// <summary>The form the host shows to edit the config string (null: a plain text box).</summary>
        public virtual Type EditorType => null;

        /// <summary>Hands the current config string to the host, which keeps it with the attribute.</summary>
        protected void SaveConfigChanges()
        {
            Attribute?.SaveConfigString(ConfigString);
        }

        /// <summary>
        /// Replaces the parameters of a config string with names from the context: %Element% (the context element, else
        /// the attribute's element), %..\Element% (its parent), %Attribute%, %Database%, %System%. Unknown ones stay.
        /// </summary>
        public static string SubstituteParameters(string configString, AFDataReference dataReference, object context, object timeContext)
        {
            if (string.IsNullOrEmpty(configString))
                return configString;
            var element = context as AFElement ?? dataReference?.Attribute?.Element as AFElement;
            return Regex.Replace(configString, @"%((?:\.\.\\)*)(\w+)%", m =>
            {
                var target = element;
                for (var up = m.Groups[1].Value.Length / 3; up > 0 && target != null; up--)
                    target = target.Parent;
                switch (m.Groups[2].Value.ToLowerInvariant())
                {
                    case "element": return target?.Name ?? m.Value;
                    case "attribute": return dataReference?.Attribute?.Name ?? m.Value;
                    case "database": return target?.Database?.Name ?? m.Value;
                    case "system": return target?.Database?.PISystem?.Name ?? m.Value;
                    default: return m.Value;
                }
            });
        }
    }
}
