using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("Telneria.Link.Connector.ExtcalcVBA")]
[assembly: InternalsVisibleTo("ExtcalcVBA.Tests")]
