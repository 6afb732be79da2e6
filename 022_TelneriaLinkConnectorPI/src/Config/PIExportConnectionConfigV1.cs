/*
 * Export settings for a PI connection: a point source name and a pattern that matches it, each
 * falling back to a default when left null.
 */
using System;
using Telneria.Link.SDK;
using Telneria.Link.SDK.Export;
using System.Text.RegularExpressions;

namespace Telneria.Link.Connector.PI.Config
{
    public class PIExportConnectionConfigV1 : ApprovalExportConnectionConfigV1
    {

        static readonly String PointSourceDefaultIfNull = "Telneria";
        public String PointSourceDefault = null;

        public String GetPointSourceDefault()
        {
            // A null PointSourceDefault gives the fixed fallback, so the result is never null.
            return this.PointSourceDefault ?? PIExportConnectionConfigV1.PointSourceDefaultIfNull;
        }

        public String PointSourceMatcher = null;

        public String GetPointSourceMatchExpression()
        {
            // Without a matcher, the default point source is escaped so it matches as literal
            // text, not as a pattern.
            return this.PointSourceMatcher ?? Regex.Escape(this.GetPointSourceDefault());
        }

       public PIExportConnectionConfigV1() : base()
        {
            // Use default implementation
        }

        /// <summary>
        /// No buffer is the recommended approach when using Asset Framework.  
        /// </summary>
        public string BufferOption { get; set; } = "DoNotBuffer";
    }
}
