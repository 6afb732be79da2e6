using Telneria.Link.Connector.AF.ConnectorBase;
using Telneria.Link.Connector.PI.Common.Interfaces;
using Telneria.Link.Connector.PI.Common.Utilities;
using Telneria.Link.Connector.PI.Common.Wrapper;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Model;
using System;
using System.Collections.Generic;
namespace Telneria.Link.Connector.AF
{
    /// <summary>
    /// Adds the "Categories", "Value Type" and "Data Reference" properties to signal, scalar and
    /// asset inputs.
    /// </summary>
    internal class AFUtilities
    {
        #region Methods

        internal static void SetCategories(SignalWithIdInputV1 signalInput, IAFAttribute afAttribute)
        {
            setCategories(signalInput.AdditionalProperties, afAttribute.CategoriesString);
        }

        internal static void SetCategories(PutScalarInputV1 scalarInput, IAFAttribute afAttribute)
        {
            setCategories(scalarInput.Properties, afAttribute.CategoriesString);
        }

        internal static void SetCategories(PutAssetInputV1 assetInput, IAFElement afElement)
        {
            setCategories(assetInput.Properties, afElement.CategoriesString);
        }

        private static void setCategories(List<ScalarPropertyV1> properties, string categoriesString)
        {
            // A null or empty categories string adds no property.
            if (!string.IsNullOrEmpty(categoriesString))
                properties.Add(new ScalarPropertyV1()
                {
                    Name = "Categories",
                    Value = MassageCategoriesString(categoriesString)
                });
        }

        /// <summary>
        /// Puts ';' in front of the string, so "A;B" becomes ";A;B".
        /// </summary>
        internal static string MassageCategoriesString(string categoriesString)
        {
            return ";" + categoriesString;
        }

        internal static void SetValueType(SignalWithIdInputV1 signalInput, IAFAttribute afAttribute)
        {
            setValueType(signalInput.AdditionalProperties, afAttribute);
        }

        internal static void SetValueType(PutScalarInputV1 scalarInput, IAFAttribute afAttribute)
        {
            setValueType(scalarInput.Properties, afAttribute);
        }

        private static void setValueType(List<ScalarPropertyV1> properties, IAFAttribute afAttribute)
        {
            string typeName = afAttribute.Type.Name;
            
            // If the Type has an associated Enumeration Set, use the EnumSet Name instead of raw Type name as 
            // the Value Type. However, because Telneria treats "Object" as "I don't know the value type", sometimes
            // the value being indexed doesn't match the anticipated Value Type. To get around this, we'll check
            // for "Object" and replace it with "<Anything>", which tells Telneria to not do any type checking.
            object typeQualifier = afAttribute.TypeQualifier;
            // An enumeration set name replaces the raw type name; for example an enum set named
            // "States" gives "States" instead of the type name.
            if (typeQualifier != null && typeQualifier is OSIsoft.AF.Asset.AFEnumerationSet)
                typeName = (typeQualifier as OSIsoft.AF.Asset.AFEnumerationSet).Name;

            // Replacing "Object" with "<Anything>" tells Telneria to skip type checking for values
            // whose type does not match.
            if (typeName == "Object")
                typeName = "<Anything>";

            properties.Add(new ScalarPropertyV1()
            {
                Name = "Value Type",
                Value = typeName
            });
        }

        internal static void SetDataReference(SignalWithIdInputV1 signalInput, IAFAttribute afAttribute)
        {
            setDataReference(signalInput.AdditionalProperties, afAttribute);
        }

        internal static void SetDataReference(PutScalarInputV1 scalarInput, IAFAttribute afAttribute)
        {
            setDataReference(scalarInput.Properties, afAttribute);
        }

        private static void setDataReference(List<ScalarPropertyV1> properties, IAFAttribute afAttribute)
        {
            // The property is always added; attributes without a data reference get "<None>".
            if (afAttribute.DataReference != null)
                properties.Add(new ScalarPropertyV1()
                {
                    Name = "Data Reference",
                    Value = afAttribute.DataReference.Name
                });
            else
                properties.Add(new ScalarPropertyV1()
                {
                    Name = "Data Reference",
                    Value = "<None>"
                });
        }

        #endregion
    }
}
