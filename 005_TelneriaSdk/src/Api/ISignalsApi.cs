/*
 * Declares the signal and sample operations a signals client must offer. Each one comes as a plain
 * call that returns the model, a WithHttpInfo call that returns an ApiResponse wrapping that
 * model, a WithHeadersAndHttpInfo call that also takes a dictionary of extra request headers, and
 * Task-returning async forms of the first two. Samples are addressed either by the signal id or by
 * the three-part key datasourceClass, datasourceId and dataId. No async overload accepts custom
 * headers, so callers that need extra headers must use the synchronous WithHeadersAndHttpInfo
 * methods.
 */
using System;
using System.Collections.Generic;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

#pragma warning disable 1591

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Operations of the signals API that callers use; each comes as X, XWithHeadersAndHttpInfo, XWithHttpInfo, XAsync and XAsyncWithHttpInfo.
    /// </summary>
    public interface ISignalsApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Only keyUnitOfMeasure and valueUnitOfMeasure have defaults here, so lookup must always
        /// be passed, even as null, whereas GetSampleAsync lets it be omitted.
        /// </summary>
        GetSampleOutputV1 GetSample (string id, string key, string lookup, string keyUnitOfMeasure = null, string valueUnitOfMeasure = null);
        /// <summary>
        /// Unlike GetSample, no argument here has a default, and customHeaders comes last, so
        /// callers list all five sample arguments before the header dictionary.
        /// </summary>
        ApiResponse< GetSampleOutputV1 > GetSampleWithHeadersAndHttpInfo (string id, string key, string lookup, string keyUnitOfMeasure, string valueUnitOfMeasure, Dictionary<string, string> customHeaders);
        ApiResponse< GetSampleOutputV1 > GetSampleWithHttpInfo (string id, string key, string lookup, string keyUnitOfMeasure, string valueUnitOfMeasure);
        /// <summary>
        /// None of the ten arguments has a default. Every call must supply start, end, period,
        /// inflate, boundaryValues, both units and the nullable offset and limit, passing null
        /// where no value is wanted.
        /// </summary>
        Telneria.Sdk.Model.GetSamplesOutputV1 GetSamples (string id, string start, string end, string period, bool? inflate, string boundaryValues, string keyUnitOfMeasure, string valueUnitOfMeasure, int? offset, int? limit);
        Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.GetSamplesOutputV1> GetSamplesWithHeadersAndHttpInfo (string id, string start, string end, string period, bool? inflate, string boundaryValues, string keyUnitOfMeasure, string valueUnitOfMeasure, int? offset, int? limit, System.Collections.Generic.Dictionary<string, string> customHeaders);
        Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.GetSamplesOutputV1> GetSamplesWithHttpInfo (string id, string start, string end, string period, bool? inflate, string boundaryValues, string keyUnitOfMeasure, string valueUnitOfMeasure, int? offset, int? limit);
        /// <summary>
        /// Takes the same range, paging and unit arguments as GetSamples, in the same order, but
        /// begins with datasourceClass, datasourceId and dataId in place of the single id.
        /// </summary>
        Telneria.Sdk.Model.GetSamplesOutputV1 GetSamplesByDataId (string datasourceClass, string datasourceId, string dataId, string start, string end, string period, bool? inflate, string boundaryValues, string keyUnitOfMeasure, string valueUnitOfMeasure, int? offset, int? limit);
        Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.GetSamplesOutputV1> GetSamplesByDataIdWithHeadersAndHttpInfo (string datasourceClass, string datasourceId, string dataId, string start, string end, string period, bool? inflate, string boundaryValues, string keyUnitOfMeasure, string valueUnitOfMeasure, int? offset, int? limit, System.Collections.Generic.Dictionary<string, string> customHeaders);
        Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.GetSamplesOutputV1> GetSamplesByDataIdWithHttpInfo (string datasourceClass, string datasourceId, string dataId, string start, string end, string period, bool? inflate, string boundaryValues, string keyUnitOfMeasure, string valueUnitOfMeasure, int? offset, int? limit);
        Telneria.Sdk.Model.SignalOutputV1 GetSignal (string id);
        Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.SignalOutputV1> GetSignalWithHeadersAndHttpInfo (string id, System.Collections.Generic.Dictionary<string, string> customHeaders);
        Telneria.Sdk.Client.ApiResponse<Telneria.Sdk.Model.SignalOutputV1> GetSignalWithHttpInfo (string id);
        /// <summary>
        /// Writes under the same three-part data key as GetSamplesByDataId, sending a
        /// SamplesOverwriteInputV1 body and returning SamplesOutputV1 rather than a batch result.
        /// </summary>
        SamplesOutputV1 PutSamplesByDataId (string datasourceClass, string datasourceId, string dataId, SamplesOverwriteInputV1 body);
        ApiResponse<SamplesOutputV1> PutSamplesByDataIdWithHeadersAndHttpInfo (string datasourceClass, string datasourceId, string dataId, SamplesOverwriteInputV1 body, Dictionary<String, String> customHeaders);
        ApiResponse<SamplesOutputV1> PutSamplesByDataIdWithHttpInfo (string datasourceClass, string datasourceId, string dataId, SamplesOverwriteInputV1 body);
        /// <summary>
        /// Returns ItemBatchOutputV1, the same result type that PutScalars and PutUserGroups return
        /// for their batch writes.
        /// </summary>
        ItemBatchOutputV1 PutSignals (PutSignalsInputV1 body);
        ApiResponse< ItemBatchOutputV1 > PutSignalsWithHeadersAndHttpInfo (PutSignalsInputV1 body, Dictionary<string, string> customHeaders);
        ApiResponse< ItemBatchOutputV1 > PutSignalsWithHttpInfo (PutSignalsInputV1 body);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Here lookup defaults to null, so GetSampleAsync(id, key) compiles, while the synchronous
        /// GetSample needs a third argument.
        /// </summary>
        System.Threading.Tasks.Task<GetSampleOutputV1> GetSampleAsync (string id, string key, string lookup = null, string keyUnitOfMeasure = null, string valueUnitOfMeasure = null);
        System.Threading.Tasks.Task<Telneria.Sdk.Client.ApiResponse<GetSampleOutputV1>> GetSampleAsyncWithHttpInfo (string id, string key, string lookup = null, string keyUnitOfMeasure = null, string valueUnitOfMeasure = null);
        /// <summary>
        /// The async sample-range calls repeat the synchronous argument lists exactly, with no
        /// defaults. Like every member of this region, they return a Task that must be awaited to
        /// get the model or ApiResponse.
        /// </summary>
        System.Threading.Tasks.Task<Telneria.Sdk.Model.GetSamplesOutputV1> GetSamplesAsync (string id, string start, string end, string period, bool? inflate, string boundaryValues, string keyUnitOfMeasure, string valueUnitOfMeasure, int? offset, int? limit);
        System.Threading.Tasks.Task<ApiResponse<Telneria.Sdk.Model.GetSamplesOutputV1>> GetSamplesAsyncWithHttpInfo (string id, string start, string end, string period, bool? inflate, string boundaryValues, string keyUnitOfMeasure, string valueUnitOfMeasure, int? offset, int? limit);
        System.Threading.Tasks.Task<Telneria.Sdk.Model.GetSamplesOutputV1> GetSamplesByDataIdAsync (string datasourceClass, string datasourceId, string dataId, string start, string end, string period, bool? inflate, string boundaryValues, string keyUnitOfMeasure, string valueUnitOfMeasure, int? offset, int? limit);
        System.Threading.Tasks.Task<ApiResponse<Telneria.Sdk.Model.GetSamplesOutputV1>> GetSamplesByDataIdAsyncWithHttpInfo (string datasourceClass, string datasourceId, string dataId, string start, string end, string period, bool? inflate, string boundaryValues, string keyUnitOfMeasure, string valueUnitOfMeasure, int? offset, int? limit);
        System.Threading.Tasks.Task<SignalOutputV1> GetSignalAsync (string id);
        System.Threading.Tasks.Task<ApiResponse<SignalOutputV1>> GetSignalAsyncWithHttpInfo (string id);
        System.Threading.Tasks.Task<SamplesOutputV1> PutSamplesByDataIdAsync (string datasourceClass, string datasourceId, string dataId, SamplesOverwriteInputV1 body);
        System.Threading.Tasks.Task<ApiResponse<SamplesOutputV1>> PutSamplesByDataIdAsyncWithHttpInfo (string datasourceClass, string datasourceId, string dataId, SamplesOverwriteInputV1 body);
        /// <summary>
        /// The WithHttpInfo form below returns the batch result wrapped in an ApiResponse together
        /// with the status code and response headers, while this form returns only the model.
        /// </summary>
        System.Threading.Tasks.Task<ItemBatchOutputV1> PutSignalsAsync (PutSignalsInputV1 body);
        System.Threading.Tasks.Task<ApiResponse<ItemBatchOutputV1>> PutSignalsAsyncWithHttpInfo (PutSignalsInputV1 body);
        #endregion Asynchronous Operations
    }
}
