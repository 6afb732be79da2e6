/*
 * Pull connection that returns samples for given parameters; InterpolationMethod holds two
 * interpolation names as string constants.
 */
using System.Collections.Generic;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.SDK.Interfaces
{
    public interface ISignalPullDatasourceConnection : IPullDatasourceConnection
    {
        IEnumerable<Sample> GetSamples(GetSamplesParameters parameters);
    }

    public static class InterpolationMethod
    {
        public const string Linear = "linear";
        public const string Step = "step";
    }
}
