/*
 * Exposes an Energistics.EtpClient through IEtpClient so the WITSML clients depend only on the
 * interface. Each member forwards to the wrapped client, except that ServerUri is kept as its own
 * settable value taken from the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using Energistics;
using Energistics.Common;
using Energistics.DataAccess;

namespace Telneria.Link.Connector.WITSML.Wrapper
{
  public class EtpClient : IEtpClient
  {
    private Energistics.EtpClient real;

    public EtpClient(Energistics.EtpClient real, string serverUri)
    {
      this.real = real;
      ServerUri = serverUri;
    }

    public void Open()
    {
      real.Open();
    }

    public void Close(string reason)
    {
      real.Close(reason);
    }

    public bool IsOpen => real.IsOpen;

    public string ServerUri { get; set; }

    public void Register<TContract, THandler>()
        where TContract : IProtocolHandler
        where THandler : TContract
    {
      Real.Register<TContract, THandler>();
    }

    public THandler Handler<THandler>() where THandler : IProtocolHandler
    {
      return real.Handler<THandler>();
    }

    /// <summary>
    /// Asks for the server's protocols with false and keeps only their protocol numbers.
    /// </summary>
    public IList<int> GetSupportedProtocols()
    {
      return real.GetSupportedProtocols(false).Select(p => p.Protocol).ToList();
    }

    public TResult XmlToObject<TResult>(string xml)
    {
      // XML conversion goes through EnergisticsConverter, not through the wrapped client.
      return EnergisticsConverter.XmlToObject<TResult>(xml);
    }

    /// <summary>
    /// Gives direct access to the wrapped client for calls the interface does not cover.
    /// </summary>
    public Energistics.EtpClient Real => real;
  }
}
