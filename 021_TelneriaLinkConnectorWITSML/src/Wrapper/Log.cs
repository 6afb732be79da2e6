using System;
using Telneria.Link.Connector.WITSML.Utilities;
using Energistics.DataAccess.WITSML141;
using System.Text.RegularExpressions;
using Energistics.Datatypes.Object;

// This is a wrapper to provide perfect wmls.asmx.cs class fidelity and API availability for testing
// and mocking without requiring compiled classes from the Energistics WITSML DLL. The Energistics
// DLL compile includes assemblies not compatible with our .NET build, so we block it from our visibility
// by using these wrappers. The un-approved libraries include HTTP.Reflection, Nancy, and protobuf-net,
// and without this wrapper the compiler complains about any class that uses the Energistics.DataAccess.WITSML141
// libraries.

namespace Telneria.Link.Connector.WITSML.Wrapper
{
  // An uniform interface for Logs for either SOAP or ETP
  public class Log141 : IWitsmlLog
  {
    /// <summary>
    /// Kept only from the SOAP constructor; it stays null for logs built from ETP resources.
    /// </summary>
    Log log;

    public Log141(IWell well, IWellbore wellbore, Log log)
    {
      this.log = log;

      Name = log.Name;
      Uid = log.Uid;
      Uri = null;
      // SOAP objects have no URI, so the DataId joins the well, wellbore and log uids with "___";
      // for example well W1, wellbore B2 and log L3 give W1___B2___L3. A uid that itself contains
      // "___" makes this id ambiguous.
      DataId = well.Uid + "___" + wellbore.Uid + "___" + log.Uid;
    }

    public Log141(Resource resource)
    {
      Name = resource.Name;
      // Match never returns null, so if the URI does not fit the pattern the Uid is an empty
      // string, not null. The non-greedy groups stop at the first ")/", which matters for uids
      // that contain parentheses.
      Uid = Regex.Match(resource.Uri, @"^eml\:\/\/witsml14\/well\(.*?\)\/wellbore\(.*?\)\/log\((.*?)\)$")?.Groups[1].Value;
      Uuid = resource.Uuid;
      Uri = resource.Uri;
      // ETP objects use their full URI as DataId, so the same log gets a different DataId over
      // SOAP than over ETP.
      DataId = resource.Uri;
    }

    public string Name { get; private set; }
    public string Uid { get; private set; }
    public string Uuid { get; private set; }
    public string Uri { get; private set; }
    public string DataId { get; private set; }
  }

  // An uniform interface for Logs for either SOAP or ETP
  public class Log200 : IWitsmlLog
  {
    public Log200(Resource resource)
    {
      Name = resource.Name;
      Uid = null; // The "Uid" of a WITSML 2 object is the entire tail of the eml URI
      Uuid = resource.Uuid;
      Uri = resource.Uri;
      DataId = resource.Uri;
    }

    public string Name { get; private set; }
    public string Uid { get; private set; }
    public string Uuid { get; private set; }
    public string Uri { get; private set; }
    public string DataId { get; private set; }
  }

  public class Well141 : IWell
  {
    public Well141(Energistics.DataAccess.WITSML141.Well well)
    {
      Name = well.Name;
      Uid = well.Uid;
      Uuid = null;  // Not available in SOAP
      Uri = null;   // Not available in SOAP
      DataId = well.Uid;
    }

    // This might waste some time in ETP compared to the more specialized constructor Well(Energistics.DataAccess.WITSML141.Well well),
    // but is needed to implement IEtpResource and to build the latter constructor.
    public Well141(Resource resource)
    {
      Name = resource.Name;
      // This pattern is greedy and anchored at the end, so everything between the first "well("
      // and the final ")" becomes the Uid.
      Uid = Regex.Match(resource.Uri, @"^eml\:\/\/witsml14\/well\((.*)\)$")?.Groups[1].Value;
      Uuid = resource.Uuid;
      Uri = resource.Uri;
      DataId = resource.Uri;
    }

    public string Name { get; private set; }
    public string Uid { get; private set; }
    public string Uuid { get; private set; }
    public string Uri { get; private set; }
    public string DataId { get; private set; }
  }

  public class Well200 : IWell
  {
    public Well200(Resource resource)
    {
      Name = resource.Name;
      Uid = null; // The "Uid" of a WITSML 2 object is the entire tail of the eml URI
      Uuid = resource.Uuid;
      Uri = resource.Uri;
      DataId = resource.Uri;
    }

    public string Name { get; private set; }
    public string Uid { get; private set; }
    public string Uuid { get; private set; }
    public string Uri { get; private set; }
    public string DataId { get; private set; }
  }

  public class Wellbore141 : IWellbore
  {
    public Wellbore141(IWell well, Wellbore wellbore)
    {
      Name = wellbore.Name;
      Uid = wellbore.Uid;
      // This matches the prefix of the Log141 SOAP DataId, so a log id always extends its
      // wellbore's id.
      DataId = well.Uid + "___" + wellbore.Uid;
    }

    // This might waste some time in ETP compared to the more specialized constructor Well(Energistics.DataAccess.WITSML141.Well well),
    // but is needed to implement IEtpResource and to build the latter constructor.
    public Wellbore141(Resource resource)
    {
      Name = resource.Name;
      Uid = Regex.Match(resource.Uri, @"^eml\:\/\/witsml14\/well\(.*?\)\/wellbore\((.*?)\)$")?.Groups[1].Value;
      Uuid = resource.Uuid;
      Uri = resource.Uri;
      DataId = resource.Uri;
    }

    public string Name { get; private set; }
    public string Uid { get; private set; }
    public string Uuid { get; private set; }
    public string Uri { get; private set; }
    public string DataId { get; private set; }
  }

  public class Wellbore200 : IWellbore
  {
    public Wellbore200(Resource resource)
    {
      Name = resource.Name;
      // The pattern expects a witsml14 URI, so a 2.0 URI gives an empty Uid, unlike Well200 and
      // Log200, which set it to null.
      Uid = Regex.Match(resource.Uri, @"^eml\:\/\/witsml14\/well\(.*?\)\/wellbore\((.*?)\)$")?.Groups[1].Value;
      Uuid = resource.Uuid;
      Uri = resource.Uri;
      DataId = resource.Uri;
    }

    public string Name { get; private set; }
    public string Uid { get; private set; }
    public string Uuid { get; private set; }
    public string Uri { get; private set; }
    public string DataId { get; private set; }
  }
}
