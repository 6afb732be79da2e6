using System;
using System.Collections.Generic;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

#pragma warning disable 1591

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Users API (created by the agent; no operation is used).
    /// </summary>
    public interface IUsersApi : IApiAccessor
    {
    }
}
