/*
 * Runs an API call and turns an ApiException with code 404 into default(T), such as null for
 * reference types; any other ApiException is rethrown.
 */
using System;
using log4net;
using Telneria.Link.SDK.Interfaces;
using Telneria.Sdk.Api;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Link.SDK.Utilities
{
    public class ApiRequestHelper
    {
        public static T callNotFoundSafe<T>(Func<T> function)
        {
            try
            {
                return function();
            }
            catch (ApiException e)
            {
                if (e.ErrorCode == 404)
                { 
                    return default(T);
                }
                throw e;
            }
        }
    }
}
