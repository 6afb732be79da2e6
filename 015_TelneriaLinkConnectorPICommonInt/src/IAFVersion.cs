/*
 * Wraps an AF SDK AFVersion and gives its modify date as AFTime, plus a text form.
 */
using OSIsoft.AF.Asset;
using OSIsoft.AF.Time;

namespace Telneria.Link.Connector.PI.Common.Interfaces
{
    public interface IAFVersion
    {
        AFVersion Real { get; }

        AFTime ModifyDate { get; }

        string ToString();
    }
}
