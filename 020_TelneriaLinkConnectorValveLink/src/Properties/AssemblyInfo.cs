using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("Telneria.Link.Connector.ValveLink")]
[assembly: InternalsVisibleTo("ValveLink.Tests")]
