// Part of the stand-in for the Standards DevKit (Energistics.DataAccess): lets the ETP DevKit stand-in (ETP.DevKit)
// answer from the same WITSML store model as the SOAP store here.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ETP.DevKit")]
