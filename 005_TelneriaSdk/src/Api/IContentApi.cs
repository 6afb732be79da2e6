using System;
using System.Collections.Generic;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

#pragma warning disable 1591

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Content API (no operation is used through the interface).
    /// </summary>
    public interface IContentApi : IApiAccessor
    {
    }
}
