/*
 * Builds a fixed in-memory set of ten fake PI points for tests that need an attribute list without
 * a live server. GetPIPointValues is the only working member. Each call creates ten new point
 * objects named TAG1 to TAG10, each with its own attribute dictionary and point type. Real throws
 * for any caller that needs the SDK object.
 */
using OSIsoft.AF;
using OSIsoft.AF.Asset;
using OSIsoft.AF.PI;
using Telneria.Link.Connector.PI.Common.Interfaces;
using System;
using System.Collections.Generic;
namespace Telneria.Link.Connector.PI.Common.Wrapper.Mock
{
	internal class AFAttributeList : IAFAttributeList, IAFObject
    {
        public ICollection<IPIPoint> GetPIPointValues()
        {
            // Generated once per call, so all ten points from one call share this value in their
            // server objects, while a second call produces a new one.
            string pointSource = Guid.NewGuid().ToString();

            List<IPIPoint> tagList = new List<IPIPoint>();
            for (int i = 1; i <= 10; i++)
            {
                string tagName = "TAG" + i;
                SortedList<string, object> pointAttributes = new SortedList<string, object>
                {
                    { "changedate", new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Local) },
                    { "descriptor", tagName + " Description" },
                    { "exdesc", tagName + " Extended Description" },
                    { "engunits", "DEGF" },
                    { "pointsource", tagName + " source" },
                    { "excmax", 25 },
                    { "compmax", 50 },
                    { "displaydigits", 5},
                };

                bool isExceptionAndCompressionDeviationType = false;

                PIPointType pointType = PIPointType.Float32;

                // TAG1 to TAG3 keep Float32, TAG4 is Blob, TAG8 is Float16 and TAG10 is Float64.
                // Only TAG5, TAG6, TAG7 and TAG9 (Int32, Int16, String and Digital) get the flag
                // set to true.
                if (i == 4)
                    pointType = PIPointType.Blob;
                else if (i == 5)
                {
                    pointType = PIPointType.Int32;
                    isExceptionAndCompressionDeviationType = true;
                }
                else if (i == 6)
                {
                    pointType = PIPointType.Int16;
                    isExceptionAndCompressionDeviationType = true;
                }
                else if (i == 7)
                {
                    pointType = PIPointType.String;
                    isExceptionAndCompressionDeviationType = true;
                }
                else if (i == 8)
                    pointType = PIPointType.Float16;
                else if (i == 9)
                {
                    pointType = PIPointType.Digital;
                    isExceptionAndCompressionDeviationType = true;
                }
                else if (i == 10)
                    pointType = PIPointType.Float64;

                // Each point gets its own server object built from the shared per-call value. The
                // loop counter is the first argument and also appears in the strings, so TAG3 is
                // built with 3 and //Test/TAG3.
                var tag = new PIPoint(i, tagName, pointType, "//Test/" + tagName, pointAttributes, isExceptionAndCompressionDeviationType, new PIServer("PI Server Name", pointSource));
                tagList.Add(tag);
            }

            return tagList;
        }
        public OSIsoft.AF.Asset.AFAttributeList Real => throw new NotImplementedException();
    }
}
