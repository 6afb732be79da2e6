/*
 * Defines the identity that well, wellbore and log wrappers share: a name, uid, uuid, ETP URI and
 * data id, the URI being what child queries extend.
 */
using Energistics.Datatypes.Object;
using System;

namespace Telneria.Link.Connector.WITSML.Wrapper
{

    public interface IEtpResource
    {
        string Uuid { get; }
        string Uri { get; }
    }

    public interface IWell : IDataObject, IEtpResource
    {
        string DataId { get; }
    }

    public interface IWellbore : IDataObject, IEtpResource
    {
        string DataId { get; }

    }

    public interface IWitsmlLog : IDataObject, IEtpResource
    {
        string DataId { get; }
    }


}
