using System.Collections.Generic;
using System.Threading.Tasks;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IGraphQLApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Run GraphQL query
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Query string and variables</param>
        /// <returns>GraphQLOutputV1</returns>
        GraphQLOutputV1 Graphql(GraphQLInputV1 body);

        /// <summary>
        /// Run GraphQL query
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Query string and variables</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of GraphQLOutputV1</returns>
        ApiResponse<GraphQLOutputV1> GraphqlWithHeadersAndHttpInfo(GraphQLInputV1 body, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Run GraphQL query
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Query string and variables</param>
        /// <returns>ApiResponse of GraphQLOutputV1</returns>
        ApiResponse<GraphQLOutputV1> GraphqlWithHttpInfo(GraphQLInputV1 body);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Run GraphQL query
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Query string and variables</param>
        /// <returns>Task of GraphQLOutputV1</returns>
        System.Threading.Tasks.Task<GraphQLOutputV1> GraphqlAsync(GraphQLInputV1 body);

        /// <summary>
        /// Run GraphQL query
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Query string and variables</param>
        /// <returns>Task of ApiResponse (GraphQLOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<GraphQLOutputV1>> GraphqlAsyncWithHttpInfo(GraphQLInputV1 body);
        #endregion Asynchronous Operations
    }
}
