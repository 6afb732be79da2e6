using Energistics.DataAccess.WITSML141.WMLS;

namespace Telneria.Link.Connector.WITSML.Wrapper
{
  public class Wmls : IWmls
  {
    private WMLS real;

    public Wmls(WMLS real)
    {
      this.real = real;
    }

    public string Url => Real.Url;

    public bool UseDefaultCredentials => Real.UseDefaultCredentials;

    public System.Net.ICredentials Credentials => Real.Credentials;

    public string WMLS_GetVersion()
    {
      return real.WMLS_GetVersion();
    }

    /// <summary>
    /// Returns the server's short result code, and the out values are passed through unchanged.
    /// </summary>
    public short WMLS_GetCap(string optionsIn, out string capabilitiesOut, out string suppMsgOut)
    {
      return real.WMLS_GetCap(optionsIn, out capabilitiesOut, out suppMsgOut);
    }

    /// <summary>
    /// Forwards all six arguments in order; the query XML comes back in xmlOut with any server
    /// message in suppMsgOut.
    /// </summary>
    public short WMLS_GetFromStore(string wmlTypeIn, string queryIn, string optionsIn, string capabilitiesIn, out string xmlOut, out string suppMsgOut)
    {
      return real.WMLS_GetFromStore(wmlTypeIn, queryIn, optionsIn, capabilitiesIn, out xmlOut, out suppMsgOut);
    }

    public TResult XmlToObject<TResult>(string xml)
    {
      // Parsing uses EnergisticsConverter and does not touch the proxy.
      return Energistics.DataAccess.EnergisticsConverter.XmlToObject<TResult>(xml);
    }

    public WMLS Real => real;
  }
}
