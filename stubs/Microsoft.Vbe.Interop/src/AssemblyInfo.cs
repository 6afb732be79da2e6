// Stand-in for Microsoft.Vbe.Interop: lets the Excel stand-in build VBA projects from workbook files.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Microsoft.Office.Interop.Excel")]
