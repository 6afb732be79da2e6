/*
 * Pairs a workbook module's name with the procedure names read from it.
 */
using System.Collections.Generic;

namespace Telneria.Link.Connector.ExtcalcVBA.Util
{
    public class ExcelVBAModule
    {
        public string Name { get; set; }
        public List<string> Functions { get; set; }
    }
}
