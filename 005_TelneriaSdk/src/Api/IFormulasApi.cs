using System.Collections.Generic;
using System.Threading.Tasks;
using Telneria.Sdk.Client;
using Telneria.Sdk.Model;

namespace Telneria.Sdk.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IFormulasApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Clear the formula cache
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>StatusMessageBase</returns>
        StatusMessageBase ClearCache();

        /// <summary>
        /// Clear the formula cache
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        ApiResponse<StatusMessageBase> ClearCacheWithHeadersAndHttpInfo(Dictionary<string, string> customHeaders);

        /// <summary>
        /// Clear the formula cache
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        ApiResponse<StatusMessageBase> ClearCacheWithHttpInfo();
        /// <summary>
        /// Compile an expression
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="formula">Formula to compile</param>
        /// <param name="parameters">Formula parameters in the form: name=capsule identifier (optional)</param>
        /// <returns>FormulaCompileOutputV1</returns>
        FormulaCompileOutputV1 CompileFormula(string formula, List<string> parameters);

        /// <summary>
        /// Compile an expression
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="formula">Formula to compile</param>
        /// <param name="parameters">Formula parameters in the form: name=capsule identifier (optional)</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of FormulaCompileOutputV1</returns>
        ApiResponse<FormulaCompileOutputV1> CompileFormulaWithHeadersAndHttpInfo(string formula, List<string> parameters, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Compile an expression
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="formula">Formula to compile</param>
        /// <param name="parameters">Formula parameters in the form: name=capsule identifier (optional)</param>
        /// <returns>ApiResponse of FormulaCompileOutputV1</returns>
        ApiResponse<FormulaCompileOutputV1> CompileFormulaWithHttpInfo(string formula, List<string> parameters);
        /// <summary>
        /// Create and save a formula function definition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Function properties and definition</param>
        /// <returns>CalculatedItemOutputV1</returns>
        CalculatedItemOutputV1 CreateFunction(FunctionInputV1 body);

        /// <summary>
        /// Create and save a formula function definition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Function properties and definition</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of CalculatedItemOutputV1</returns>
        ApiResponse<CalculatedItemOutputV1> CreateFunctionWithHeadersAndHttpInfo(FunctionInputV1 body, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Create and save a formula function definition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Function properties and definition</param>
        /// <returns>ApiResponse of CalculatedItemOutputV1</returns>
        ApiResponse<CalculatedItemOutputV1> CreateFunctionWithHttpInfo(FunctionInputV1 body);
        /// <summary>
        /// Create a formula item from formula
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Formula properties</param>
        /// <returns>FormulaItemOutputV1</returns>
        FormulaItemOutputV1 CreateItem(FormulaItemInputV1 body);

        /// <summary>
        /// Create a formula item from formula
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Formula properties</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of FormulaItemOutputV1</returns>
        ApiResponse<FormulaItemOutputV1> CreateItemWithHeadersAndHttpInfo(FormulaItemInputV1 body, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Create a formula item from formula
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Formula properties</param>
        /// <returns>ApiResponse of FormulaItemOutputV1</returns>
        ApiResponse<FormulaItemOutputV1> CreateItemWithHttpInfo(FormulaItemInputV1 body);
        /// <summary>
        /// Delete a Formula Doc
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="docName">Formula doc name</param>
        /// <returns>StatusMessageBase</returns>
        StatusMessageBase DeleteFormulaDoc(string packageName, string docName);

        /// <summary>
        /// Delete a Formula Doc
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="docName">Formula doc name</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        ApiResponse<StatusMessageBase> DeleteFormulaDocWithHeadersAndHttpInfo(string packageName, string docName, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Delete a Formula Doc
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="docName">Formula doc name</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        ApiResponse<StatusMessageBase> DeleteFormulaDocWithHttpInfo(string packageName, string docName);
        /// <summary>
        /// Delete a Formula Package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <returns>StatusMessageBase</returns>
        StatusMessageBase DeletePackage(string packageName);

        /// <summary>
        /// Delete a Formula Package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        ApiResponse<StatusMessageBase> DeletePackageWithHeadersAndHttpInfo(string packageName, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Delete a Formula Package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <returns>ApiResponse of StatusMessageBase</returns>
        ApiResponse<StatusMessageBase> DeletePackageWithHttpInfo(string packageName);
        /// <summary>
        /// Returns a list of constants found in the underlying constant plugins
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>List&lt;string&gt;</returns>
        List<string> GetConstantNameList();

        /// <summary>
        /// Returns a list of constants found in the underlying constant plugins
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of List&lt;string&gt;</returns>
        ApiResponse<List<string>> GetConstantNameListWithHeadersAndHttpInfo(Dictionary<string, string> customHeaders);

        /// <summary>
        /// Returns a list of constants found in the underlying constant plugins
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of List&lt;string&gt;</returns>
        ApiResponse<List<string>> GetConstantNameListWithHttpInfo();
        /// <summary>
        /// Get a Formula Doc
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="docName">Formula doc name</param>
        /// <returns>FormulaDocOutputV1</returns>
        FormulaDocOutputV1 GetFormulaDoc(string packageName, string docName);

        /// <summary>
        /// Get a Formula Doc
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="docName">Formula doc name</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of FormulaDocOutputV1</returns>
        ApiResponse<FormulaDocOutputV1> GetFormulaDocWithHeadersAndHttpInfo(string packageName, string docName, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Get a Formula Doc
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="docName">Formula doc name</param>
        /// <returns>ApiResponse of FormulaDocOutputV1</returns>
        ApiResponse<FormulaDocOutputV1> GetFormulaDocWithHttpInfo(string packageName, string docName);
        /// <summary>
        /// Get a list of Formula Docs
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FormulaDocSummariesOutputV1</returns>
        FormulaDocSummariesOutputV1 GetFormulaDocs();

        /// <summary>
        /// Get a list of Formula Docs
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of FormulaDocSummariesOutputV1</returns>
        ApiResponse<FormulaDocSummariesOutputV1> GetFormulaDocsWithHeadersAndHttpInfo(Dictionary<string, string> customHeaders);

        /// <summary>
        /// Get a list of Formula Docs
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FormulaDocSummariesOutputV1</returns>
        ApiResponse<FormulaDocSummariesOutputV1> GetFormulaDocsWithHttpInfo();
        /// <summary>
        /// Gets list of formula functions in descending alphabetical order
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="type">Filter results by function type (e.g. \&quot;Calculation\&quot;, \&quot;Constant\&quot;) (optional)</param>
        /// <param name="offset">0-indexed starting point of paginated results (optional)</param>
        /// <param name="limit">Length of paginated results (optional)</param>
        /// <returns>ItemPreviewListV1</returns>
        ItemPreviewListV1 GetFormulaFunctions(string type, int? offset, int? limit);

        /// <summary>
        /// Gets list of formula functions in descending alphabetical order
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="type">Filter results by function type (e.g. \&quot;Calculation\&quot;, \&quot;Constant\&quot;) (optional)</param>
        /// <param name="offset">0-indexed starting point of paginated results (optional)</param>
        /// <param name="limit">Length of paginated results (optional)</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ItemPreviewListV1</returns>
        ApiResponse<ItemPreviewListV1> GetFormulaFunctionsWithHeadersAndHttpInfo(string type, int? offset, int? limit, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Gets list of formula functions in descending alphabetical order
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="type">Filter results by function type (e.g. \&quot;Calculation\&quot;, \&quot;Constant\&quot;) (optional)</param>
        /// <param name="offset">0-indexed starting point of paginated results (optional)</param>
        /// <param name="limit">Length of paginated results (optional)</param>
        /// <returns>ApiResponse of ItemPreviewListV1</returns>
        ApiResponse<ItemPreviewListV1> GetFormulaFunctionsWithHttpInfo(string type, int? offset, int? limit);
        /// <summary>
        /// Get a formula function definition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Function ID</param>
        /// <returns>CalculatedItemOutputV1</returns>
        CalculatedItemOutputV1 GetFunction(string id);

        /// <summary>
        /// Get a formula function definition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Function ID</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of CalculatedItemOutputV1</returns>
        ApiResponse<CalculatedItemOutputV1> GetFunctionWithHeadersAndHttpInfo(string id, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Get a formula function definition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Function ID</param>
        /// <returns>ApiResponse of CalculatedItemOutputV1</returns>
        ApiResponse<CalculatedItemOutputV1> GetFunctionWithHttpInfo(string id);
        /// <summary>
        /// Get a formula item definition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Item ID</param>
        /// <returns>FormulaItemOutputV1</returns>
        FormulaItemOutputV1 GetItem(string id);

        /// <summary>
        /// Get a formula item definition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Item ID</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of FormulaItemOutputV1</returns>
        ApiResponse<FormulaItemOutputV1> GetItemWithHeadersAndHttpInfo(string id, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Get a formula item definition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Item ID</param>
        /// <returns>ApiResponse of FormulaItemOutputV1</returns>
        ApiResponse<FormulaItemOutputV1> GetItemWithHttpInfo(string id);
        /// <summary>
        /// Get a Formula Package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <returns>FormulaPackageOutputV1</returns>
        FormulaPackageOutputV1 GetPackage(string packageName);

        /// <summary>
        /// Get a Formula Package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of FormulaPackageOutputV1</returns>
        ApiResponse<FormulaPackageOutputV1> GetPackageWithHeadersAndHttpInfo(string packageName, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Get a Formula Package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <returns>ApiResponse of FormulaPackageOutputV1</returns>
        ApiResponse<FormulaPackageOutputV1> GetPackageWithHttpInfo(string packageName);
        /// <summary>
        /// Gets list of formula packages in descending alphabetical order
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">0-indexed starting point of paginated results (optional)</param>
        /// <param name="limit">Length of paginated results (optional)</param>
        /// <returns>ItemPreviewListV1</returns>
        ItemPreviewListV1 GetPackages(int? offset, int? limit);

        /// <summary>
        /// Gets list of formula packages in descending alphabetical order
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">0-indexed starting point of paginated results (optional)</param>
        /// <param name="limit">Length of paginated results (optional)</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of ItemPreviewListV1</returns>
        ApiResponse<ItemPreviewListV1> GetPackagesWithHeadersAndHttpInfo(int? offset, int? limit, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Gets list of formula packages in descending alphabetical order
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">0-indexed starting point of paginated results (optional)</param>
        /// <param name="limit">Length of paginated results (optional)</param>
        /// <returns>ApiResponse of ItemPreviewListV1</returns>
        ApiResponse<ItemPreviewListV1> GetPackagesWithHttpInfo(int? offset, int? limit);
        /// <summary>
        /// Create a FormulaPackage by importing
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Properties to specify import of origin package.</param>
        /// <returns>FormulaPackageImportOutputV1</returns>
        FormulaPackageImportOutputV1 ImportPackage(FormulaPackageImportInputV1 body);

        /// <summary>
        /// Create a FormulaPackage by importing
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Properties to specify import of origin package.</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of FormulaPackageImportOutputV1</returns>
        ApiResponse<FormulaPackageImportOutputV1> ImportPackageWithHeadersAndHttpInfo(FormulaPackageImportInputV1 body, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Create a FormulaPackage by importing
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Properties to specify import of origin package.</param>
        /// <returns>ApiResponse of FormulaPackageImportOutputV1</returns>
        ApiResponse<FormulaPackageImportOutputV1> ImportPackageWithHttpInfo(FormulaPackageImportInputV1 body);
        /// <summary>
        /// Put a Formula Doc
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="docName">Formula doc name</param>
        /// <param name="body">Formula doc properties</param>
        /// <returns>FormulaDocOutputV1</returns>
        FormulaDocOutputV1 PutFormulaDoc(string packageName, string docName, FormulaDocInputV1 body);

        /// <summary>
        /// Put a Formula Doc
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="docName">Formula doc name</param>
        /// <param name="body">Formula doc properties</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of FormulaDocOutputV1</returns>
        ApiResponse<FormulaDocOutputV1> PutFormulaDocWithHeadersAndHttpInfo(string packageName, string docName, FormulaDocInputV1 body, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Put a Formula Doc
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="docName">Formula doc name</param>
        /// <param name="body">Formula doc properties</param>
        /// <returns>ApiResponse of FormulaDocOutputV1</returns>
        ApiResponse<FormulaDocOutputV1> PutFormulaDocWithHttpInfo(string packageName, string docName, FormulaDocInputV1 body);
        /// <summary>
        /// Put a Formula Package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="body">Formula package properties</param>
        /// <returns>FormulaPackageOutputV1</returns>
        FormulaPackageOutputV1 PutPackage(string packageName, FormulaPackageInputV1 body);

        /// <summary>
        /// Put a Formula Package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="body">Formula package properties</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of FormulaPackageOutputV1</returns>
        ApiResponse<FormulaPackageOutputV1> PutPackageWithHeadersAndHttpInfo(string packageName, FormulaPackageInputV1 body, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Put a Formula Package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="body">Formula package properties</param>
        /// <returns>ApiResponse of FormulaPackageOutputV1</returns>
        ApiResponse<FormulaPackageOutputV1> PutPackageWithHttpInfo(string packageName, FormulaPackageInputV1 body);
        /// <summary>
        /// Run a formula to create one or more series
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="start">Start time of the query (optional)</param>
        /// <param name="end">End time of the query (optional)</param>
        /// <param name="formula">Formula to run (optional)</param>
        /// <param name="function">Function definition as JSON (optional)</param>
        /// <param name="parameters">Formula parameters in the form: name=capsule identifier (optional)</param>
        /// <param name="fragments">Fragments to be included in the formula output (optional)</param>
        /// <param name="root">Root of capsule trees (optional)</param>
        /// <param name="reduceFormula">If specified, this formula is evaluated on the entire output set, returning a single capsule. (optional)</param>
        /// <param name="offset">the number of capsules to skip at the front (optional)</param>
        /// <param name="limit">the maximum number of capsules to return (optional)</param>
        /// <param name="timeFormat">Formatting of timestamps to be output (optional, default to ObjectOrISO8601)</param>
        /// <returns>FormulaRunOutputV1</returns>
        FormulaRunOutputV1 RunFormula(string start, string end, string formula, string function, List<string> parameters, List<string> fragments, string root, string reduceFormula, int? offset, int? limit, string timeFormat = null);

        /// <summary>
        /// Run a formula to create one or more series
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="start">Start time of the query (optional)</param>
        /// <param name="end">End time of the query (optional)</param>
        /// <param name="formula">Formula to run (optional)</param>
        /// <param name="function">Function definition as JSON (optional)</param>
        /// <param name="parameters">Formula parameters in the form: name=capsule identifier (optional)</param>
        /// <param name="fragments">Fragments to be included in the formula output (optional)</param>
        /// <param name="root">Root of capsule trees (optional)</param>
        /// <param name="reduceFormula">If specified, this formula is evaluated on the entire output set, returning a single capsule. (optional)</param>
        /// <param name="offset">the number of capsules to skip at the front (optional)</param>
        /// <param name="limit">the maximum number of capsules to return (optional)</param>
        /// <param name="timeFormat">Formatting of timestamps to be output (optional, default to ObjectOrISO8601)</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of FormulaRunOutputV1</returns>
        ApiResponse<FormulaRunOutputV1> RunFormulaWithHeadersAndHttpInfo(string start, string end, string formula, string function, List<string> parameters, List<string> fragments, string root, string reduceFormula, int? offset, int? limit, string timeFormat, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Run a formula to create one or more series
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="start">Start time of the query (optional)</param>
        /// <param name="end">End time of the query (optional)</param>
        /// <param name="formula">Formula to run (optional)</param>
        /// <param name="function">Function definition as JSON (optional)</param>
        /// <param name="parameters">Formula parameters in the form: name=capsule identifier (optional)</param>
        /// <param name="fragments">Fragments to be included in the formula output (optional)</param>
        /// <param name="root">Root of capsule trees (optional)</param>
        /// <param name="reduceFormula">If specified, this formula is evaluated on the entire output set, returning a single capsule. (optional)</param>
        /// <param name="offset">the number of capsules to skip at the front (optional)</param>
        /// <param name="limit">the maximum number of capsules to return (optional)</param>
        /// <param name="timeFormat">Formatting of timestamps to be output (optional, default to ObjectOrISO8601)</param>
        /// <returns>ApiResponse of FormulaRunOutputV1</returns>
        ApiResponse<FormulaRunOutputV1> RunFormulaWithHttpInfo(string start, string end, string formula, string function, List<string> parameters, List<string> fragments, string root, string reduceFormula, int? offset, int? limit, string timeFormat);
        /// <summary>
        /// Run a formula to create one or more series without saving the item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Formula properties</param>
        /// <returns>FormulaRunOutputV1</returns>
        FormulaRunOutputV1 RunFormula_0(FormulaRunInputV1 body);

        /// <summary>
        /// Run a formula to create one or more series without saving the item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Formula properties</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of FormulaRunOutputV1</returns>
        ApiResponse<FormulaRunOutputV1> RunFormula_0WithHeadersAndHttpInfo(FormulaRunInputV1 body, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Run a formula to create one or more series without saving the item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Formula properties</param>
        /// <returns>ApiResponse of FormulaRunOutputV1</returns>
        ApiResponse<FormulaRunOutputV1> RunFormula_0WithHttpInfo(FormulaRunInputV1 body);
        /// <summary>
        /// Update and save a formula function definition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Function item ID</param>
        /// <param name="body">Function properties</param>
        /// <returns>CalculatedItemOutputV1</returns>
        CalculatedItemOutputV1 UpdateFunction(string id, FunctionInputV1 body);

        /// <summary>
        /// Update and save a formula function definition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Function item ID</param>
        /// <param name="body">Function properties</param>
        /// <param name="customHeaders">Additional headers to send with the request</param>
        /// <returns>ApiResponse of CalculatedItemOutputV1</returns>
        ApiResponse<CalculatedItemOutputV1> UpdateFunctionWithHeadersAndHttpInfo(string id, FunctionInputV1 body, Dictionary<string, string> customHeaders);

        /// <summary>
        /// Update and save a formula function definition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Function item ID</param>
        /// <param name="body">Function properties</param>
        /// <returns>ApiResponse of CalculatedItemOutputV1</returns>
        ApiResponse<CalculatedItemOutputV1> UpdateFunctionWithHttpInfo(string id, FunctionInputV1 body);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Clear the formula cache
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of StatusMessageBase</returns>
        System.Threading.Tasks.Task<StatusMessageBase> ClearCacheAsync();

        /// <summary>
        /// Clear the formula cache
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> ClearCacheAsyncWithHttpInfo();
        /// <summary>
        /// Compile an expression
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="formula">Formula to compile</param>
        /// <param name="parameters">Formula parameters in the form: name=capsule identifier (optional)</param>
        /// <returns>Task of FormulaCompileOutputV1</returns>
        System.Threading.Tasks.Task<FormulaCompileOutputV1> CompileFormulaAsync(string formula, List<string> parameters);

        /// <summary>
        /// Compile an expression
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="formula">Formula to compile</param>
        /// <param name="parameters">Formula parameters in the form: name=capsule identifier (optional)</param>
        /// <returns>Task of ApiResponse (FormulaCompileOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<FormulaCompileOutputV1>> CompileFormulaAsyncWithHttpInfo(string formula, List<string> parameters);
        /// <summary>
        /// Create and save a formula function definition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Function properties and definition</param>
        /// <returns>Task of CalculatedItemOutputV1</returns>
        System.Threading.Tasks.Task<CalculatedItemOutputV1> CreateFunctionAsync(FunctionInputV1 body);

        /// <summary>
        /// Create and save a formula function definition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Function properties and definition</param>
        /// <returns>Task of ApiResponse (CalculatedItemOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<CalculatedItemOutputV1>> CreateFunctionAsyncWithHttpInfo(FunctionInputV1 body);
        /// <summary>
        /// Create a formula item from formula
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Formula properties</param>
        /// <returns>Task of FormulaItemOutputV1</returns>
        System.Threading.Tasks.Task<FormulaItemOutputV1> CreateItemAsync(FormulaItemInputV1 body);

        /// <summary>
        /// Create a formula item from formula
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Formula properties</param>
        /// <returns>Task of ApiResponse (FormulaItemOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<FormulaItemOutputV1>> CreateItemAsyncWithHttpInfo(FormulaItemInputV1 body);
        /// <summary>
        /// Delete a Formula Doc
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="docName">Formula doc name</param>
        /// <returns>Task of StatusMessageBase</returns>
        System.Threading.Tasks.Task<StatusMessageBase> DeleteFormulaDocAsync(string packageName, string docName);

        /// <summary>
        /// Delete a Formula Doc
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="docName">Formula doc name</param>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> DeleteFormulaDocAsyncWithHttpInfo(string packageName, string docName);
        /// <summary>
        /// Delete a Formula Package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <returns>Task of StatusMessageBase</returns>
        System.Threading.Tasks.Task<StatusMessageBase> DeletePackageAsync(string packageName);

        /// <summary>
        /// Delete a Formula Package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <returns>Task of ApiResponse (StatusMessageBase)</returns>
        System.Threading.Tasks.Task<ApiResponse<StatusMessageBase>> DeletePackageAsyncWithHttpInfo(string packageName);
        /// <summary>
        /// Returns a list of constants found in the underlying constant plugins
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of List&lt;string&gt;</returns>
        System.Threading.Tasks.Task<List<string>> GetConstantNameListAsync();

        /// <summary>
        /// Returns a list of constants found in the underlying constant plugins
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (List&lt;string&gt;)</returns>
        System.Threading.Tasks.Task<ApiResponse<List<string>>> GetConstantNameListAsyncWithHttpInfo();
        /// <summary>
        /// Get a Formula Doc
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="docName">Formula doc name</param>
        /// <returns>Task of FormulaDocOutputV1</returns>
        System.Threading.Tasks.Task<FormulaDocOutputV1> GetFormulaDocAsync(string packageName, string docName);

        /// <summary>
        /// Get a Formula Doc
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="docName">Formula doc name</param>
        /// <returns>Task of ApiResponse (FormulaDocOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<FormulaDocOutputV1>> GetFormulaDocAsyncWithHttpInfo(string packageName, string docName);
        /// <summary>
        /// Get a list of Formula Docs
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FormulaDocSummariesOutputV1</returns>
        System.Threading.Tasks.Task<FormulaDocSummariesOutputV1> GetFormulaDocsAsync();

        /// <summary>
        /// Get a list of Formula Docs
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FormulaDocSummariesOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<FormulaDocSummariesOutputV1>> GetFormulaDocsAsyncWithHttpInfo();
        /// <summary>
        /// Gets list of formula functions in descending alphabetical order
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="type">Filter results by function type (e.g. \&quot;Calculation\&quot;, \&quot;Constant\&quot;) (optional)</param>
        /// <param name="offset">0-indexed starting point of paginated results (optional)</param>
        /// <param name="limit">Length of paginated results (optional)</param>
        /// <returns>Task of ItemPreviewListV1</returns>
        System.Threading.Tasks.Task<ItemPreviewListV1> GetFormulaFunctionsAsync(string type, int? offset, int? limit);

        /// <summary>
        /// Gets list of formula functions in descending alphabetical order
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="type">Filter results by function type (e.g. \&quot;Calculation\&quot;, \&quot;Constant\&quot;) (optional)</param>
        /// <param name="offset">0-indexed starting point of paginated results (optional)</param>
        /// <param name="limit">Length of paginated results (optional)</param>
        /// <returns>Task of ApiResponse (ItemPreviewListV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<ItemPreviewListV1>> GetFormulaFunctionsAsyncWithHttpInfo(string type, int? offset, int? limit);
        /// <summary>
        /// Get a formula function definition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Function ID</param>
        /// <returns>Task of CalculatedItemOutputV1</returns>
        System.Threading.Tasks.Task<CalculatedItemOutputV1> GetFunctionAsync(string id);

        /// <summary>
        /// Get a formula function definition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Function ID</param>
        /// <returns>Task of ApiResponse (CalculatedItemOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<CalculatedItemOutputV1>> GetFunctionAsyncWithHttpInfo(string id);
        /// <summary>
        /// Get a formula item definition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Item ID</param>
        /// <returns>Task of FormulaItemOutputV1</returns>
        System.Threading.Tasks.Task<FormulaItemOutputV1> GetItemAsync(string id);

        /// <summary>
        /// Get a formula item definition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Item ID</param>
        /// <returns>Task of ApiResponse (FormulaItemOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<FormulaItemOutputV1>> GetItemAsyncWithHttpInfo(string id);
        /// <summary>
        /// Get a Formula Package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <returns>Task of FormulaPackageOutputV1</returns>
        System.Threading.Tasks.Task<FormulaPackageOutputV1> GetPackageAsync(string packageName);

        /// <summary>
        /// Get a Formula Package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <returns>Task of ApiResponse (FormulaPackageOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<FormulaPackageOutputV1>> GetPackageAsyncWithHttpInfo(string packageName);
        /// <summary>
        /// Gets list of formula packages in descending alphabetical order
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">0-indexed starting point of paginated results (optional)</param>
        /// <param name="limit">Length of paginated results (optional)</param>
        /// <returns>Task of ItemPreviewListV1</returns>
        System.Threading.Tasks.Task<ItemPreviewListV1> GetPackagesAsync(int? offset, int? limit);

        /// <summary>
        /// Gets list of formula packages in descending alphabetical order
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="offset">0-indexed starting point of paginated results (optional)</param>
        /// <param name="limit">Length of paginated results (optional)</param>
        /// <returns>Task of ApiResponse (ItemPreviewListV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<ItemPreviewListV1>> GetPackagesAsyncWithHttpInfo(int? offset, int? limit);
        /// <summary>
        /// Create a FormulaPackage by importing
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Properties to specify import of origin package.</param>
        /// <returns>Task of FormulaPackageImportOutputV1</returns>
        System.Threading.Tasks.Task<FormulaPackageImportOutputV1> ImportPackageAsync(FormulaPackageImportInputV1 body);

        /// <summary>
        /// Create a FormulaPackage by importing
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Properties to specify import of origin package.</param>
        /// <returns>Task of ApiResponse (FormulaPackageImportOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<FormulaPackageImportOutputV1>> ImportPackageAsyncWithHttpInfo(FormulaPackageImportInputV1 body);
        /// <summary>
        /// Put a Formula Doc
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="docName">Formula doc name</param>
        /// <param name="body">Formula doc properties</param>
        /// <returns>Task of FormulaDocOutputV1</returns>
        System.Threading.Tasks.Task<FormulaDocOutputV1> PutFormulaDocAsync(string packageName, string docName, FormulaDocInputV1 body);

        /// <summary>
        /// Put a Formula Doc
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="docName">Formula doc name</param>
        /// <param name="body">Formula doc properties</param>
        /// <returns>Task of ApiResponse (FormulaDocOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<FormulaDocOutputV1>> PutFormulaDocAsyncWithHttpInfo(string packageName, string docName, FormulaDocInputV1 body);
        /// <summary>
        /// Put a Formula Package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="body">Formula package properties</param>
        /// <returns>Task of FormulaPackageOutputV1</returns>
        System.Threading.Tasks.Task<FormulaPackageOutputV1> PutPackageAsync(string packageName, FormulaPackageInputV1 body);

        /// <summary>
        /// Put a Formula Package
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="packageName">Formula package name</param>
        /// <param name="body">Formula package properties</param>
        /// <returns>Task of ApiResponse (FormulaPackageOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<FormulaPackageOutputV1>> PutPackageAsyncWithHttpInfo(string packageName, FormulaPackageInputV1 body);
        /// <summary>
        /// Run a formula to create one or more series
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="start">Start time of the query (optional)</param>
        /// <param name="end">End time of the query (optional)</param>
        /// <param name="formula">Formula to run (optional)</param>
        /// <param name="function">Function definition as JSON (optional)</param>
        /// <param name="parameters">Formula parameters in the form: name=capsule identifier (optional)</param>
        /// <param name="fragments">Fragments to be included in the formula output (optional)</param>
        /// <param name="root">Root of capsule trees (optional)</param>
        /// <param name="reduceFormula">If specified, this formula is evaluated on the entire output set, returning a single capsule. (optional)</param>
        /// <param name="offset">the number of capsules to skip at the front (optional)</param>
        /// <param name="limit">the maximum number of capsules to return (optional)</param>
        /// <param name="timeFormat">Formatting of timestamps to be output (optional, default to ObjectOrISO8601)</param>
        /// <returns>Task of FormulaRunOutputV1</returns>
        System.Threading.Tasks.Task<FormulaRunOutputV1> RunFormulaAsync(string start, string end, string formula, string function, List<string> parameters, List<string> fragments, string root, string reduceFormula, int? offset, int? limit, string timeFormat);

        /// <summary>
        /// Run a formula to create one or more series
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="start">Start time of the query (optional)</param>
        /// <param name="end">End time of the query (optional)</param>
        /// <param name="formula">Formula to run (optional)</param>
        /// <param name="function">Function definition as JSON (optional)</param>
        /// <param name="parameters">Formula parameters in the form: name=capsule identifier (optional)</param>
        /// <param name="fragments">Fragments to be included in the formula output (optional)</param>
        /// <param name="root">Root of capsule trees (optional)</param>
        /// <param name="reduceFormula">If specified, this formula is evaluated on the entire output set, returning a single capsule. (optional)</param>
        /// <param name="offset">the number of capsules to skip at the front (optional)</param>
        /// <param name="limit">the maximum number of capsules to return (optional)</param>
        /// <param name="timeFormat">Formatting of timestamps to be output (optional, default to ObjectOrISO8601)</param>
        /// <returns>Task of ApiResponse (FormulaRunOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<FormulaRunOutputV1>> RunFormulaAsyncWithHttpInfo(string start, string end, string formula, string function, List<string> parameters, List<string> fragments, string root, string reduceFormula, int? offset, int? limit, string timeFormat);
        /// <summary>
        /// Run a formula to create one or more series without saving the item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Formula properties</param>
        /// <returns>Task of FormulaRunOutputV1</returns>
        System.Threading.Tasks.Task<FormulaRunOutputV1> RunFormula_0Async(FormulaRunInputV1 body);

        /// <summary>
        /// Run a formula to create one or more series without saving the item
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body">Formula properties</param>
        /// <returns>Task of ApiResponse (FormulaRunOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<FormulaRunOutputV1>> RunFormula_0AsyncWithHttpInfo(FormulaRunInputV1 body);
        /// <summary>
        /// Update and save a formula function definition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Function item ID</param>
        /// <param name="body">Function properties</param>
        /// <returns>Task of CalculatedItemOutputV1</returns>
        System.Threading.Tasks.Task<CalculatedItemOutputV1> UpdateFunctionAsync(string id, FunctionInputV1 body);

        /// <summary>
        /// Update and save a formula function definition
        /// </summary>
        /// <exception cref="Telneria.Sdk.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Function item ID</param>
        /// <param name="body">Function properties</param>
        /// <returns>Task of ApiResponse (CalculatedItemOutputV1)</returns>
        System.Threading.Tasks.Task<ApiResponse<CalculatedItemOutputV1>> UpdateFunctionAsyncWithHttpInfo(string id, FunctionInputV1 body);
        #endregion Asynchronous Operations
    }
}
