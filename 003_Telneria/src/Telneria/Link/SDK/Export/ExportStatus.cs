/*
 * Holds one item's export progress and mirrors it to and from that item's properties, each named
 * "Export - " plus a field name with underscores shown as spaces. Read builds a status by
 * reflection from those properties. The export code then updates Status, Message, Cursor,
 * Last_Write_Time and Toll, and Write stores every public instance field back. Toll links the two
 * calculation methods: CalculateAndSetToll records processing seconds per day of requested range,
 * and CalculateExpectedDuration scales that figure to a new range.
 */
using log4net;
using Telneria.Link.SDK.Utilities;
using Telneria.Sdk.Api;
using Telneria.Sdk.Model;
using System;
using System.Linq;
using System.Reflection;

namespace Telneria.Link.SDK.Export
{
    public class ExportStatus
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Public Properties

        public static readonly string Success = "SUCCESS";
        public static readonly string Failed = "FAILED";

        public string Status;

        public string Message;

        public TimeInstant Cursor;
        public DateTimeOffset? Last_Write_Time;
        public double Toll; // Measure how desired computation effort relative to system time (systime*threads/seconds)
                            // Equals (calcEngineProcessingSeconds + datasourceProcessingSeconds) / totalSeconds
        #endregion

        #region Public Methods

        public static ExportStatus Read(IItemsApi itemsApi, string itemID)
        {
            var status = new ExportStatus();
            var properties = itemsApi.GetItemAndAllProperties(itemID).Properties;
            foreach (var telneriaProperty in properties)
            {
                if (!telneriaProperty.Name.StartsWith("Export - "))
                    continue;

                // For example "Export - Last Write Time" becomes Last_Write_Time; property names
                // with no matching public field are skipped.
                string propertyName = telneriaProperty.Name.Replace("Export - ", "").Replace(" ", "_");

                var propertyInfo = status.GetType().GetField(propertyName);
                // Blank values are skipped, so nullable fields such as Cursor stay null, which
                // matches Write storing nulls as empty strings.
                if (propertyInfo == null || string.IsNullOrWhiteSpace(telneriaProperty.Value))
                    continue;

                try
                {
                    if (propertyInfo.FieldType == typeof(Boolean))
                        propertyInfo.SetValue(status, Boolean.Parse(telneriaProperty.Value));
                    else if (propertyInfo.FieldType == typeof(Double))
                        propertyInfo.SetValue(status, Double.Parse(telneriaProperty.Value));
                    else if (propertyInfo.FieldType == typeof(String))
                        propertyInfo.SetValue(status, telneriaProperty.Value);
                    else if (propertyInfo.FieldType == typeof(TimeInstant))
                        propertyInfo.SetValue(status, TimeInstant.ParseIso(telneriaProperty.Value));
                    else if (propertyInfo.FieldType == typeof(DateTimeOffset?))
                        propertyInfo.SetValue(status, DateTimeOffset.Parse(telneriaProperty.Value));
                    else
                        throw new NotImplementedException($"Unrecognized field type for {propertyName}: {propertyInfo.FieldType}");
                }
                catch (Exception ex)
                {
                    // A value that fails to parse is logged and its field keeps its default, so
                    // one bad property does not stop the others from loading.
                    log.Error($"Couldn't parse value of '{propertyName}' property for item {itemID} ('{telneriaProperty.Value}')", ex);
                }
            }

            return status;
        }

        public void Write(IItemsApi itemsApi, string itemID)
        {
            // Static fields such as Success, Failed and log are excluded, so only per-item state
            // is written.
            var exportProperties = GetType().GetFields().Where(f => f.IsPublic && !f.IsStatic)
                .Select(f =>
                {
                    string propertyValue = "";
                    var propertyValueObject = f.GetValue(this);
                    if (propertyValueObject != null)
                    {
                        // Timestamps use the round-trip "o" format, which DateTimeOffset.Parse in
                        // Read accepts. Doubles keep three decimals, so a Toll below 0.0005 reads
                        // back as 0.
                        if (f.FieldType.ToString().Contains("System.DateTimeOffset"))
                            propertyValue = ((DateTimeOffset?) propertyValueObject).Value.ToString("o");
                        else if (f.FieldType.ToString().EndsWith("TimeInstant"))
                            propertyValue = propertyValueObject.ToString();
                        else if (f.FieldType.ToString() == "System.Double")
                            propertyValue = ((double) propertyValueObject).ToString("0.000");
                        else
                            propertyValue = propertyValueObject.ToString();
                    }

                    return new ScalarPropertyV1("Export - " + f.Name.Replace("_", " "),
                        value: propertyValue);
                }).ToList();
            itemsApi.SetProperties(itemID, exportProperties);
        }

        public void CalculateAndSetToll(RequestTimings requestTimings, TimeInstant startTime, TimeInstant endTime)
        {
            if (requestTimings.DatasourceSamplesCount == 0 && requestTimings.DatasourceCapsulesCount == 0)
                // Don't bother to update toll if no capsules have been returned
                return;

            double seconds = (requestTimings.CalcEngineProcessingDuration + requestTimings.DatasourceDuration).TotalSeconds;
            double days = (endTime.ToDateTimeRoundDownTo100ns() - startTime.ToDateTimeRoundDownTo100ns()).TotalDays;
            // Example: 3 seconds of calc engine plus datasource time over a 12-hour range gives 3
            // / 0.5 = a Toll of 6 seconds per day.
            Toll = seconds / days;
        }

        public double CalculateExpectedDuration(TimeInstant startTime, TimeInstant endTime)
        {
            // Start is rounded up and end down, so the duration never exceeds the range. With the
            // Toll of 6 above, a 2-day range gives 12 seconds, and an unset Toll gives 0.
            TimeSpan duration = endTime.ToDateTimeRoundDownTo100ns() - startTime.ToDateTimeRoundUpTo100ns();
            return Toll * duration.TotalDays;
        }

        #endregion
    }
}
