/*
 * Finds Excel workbooks in the agent's add-on calculations folder and exposes each qualifying VBA
 * module as an AddOnCalculationVBAConnection. Initialize first kills Excel automation processes
 * left from earlier runs. It then writes the bundled readme and workbooks, creates connections for
 * the files already present and starts a file watcher. On a modify event, the file's connections
 * are disabled and its modules are found again, reusing a connection when checksum, suffix and
 * output type still match. A short-lived executor does the module discovery, while each connection
 * gets its own executor for calculations.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using Telneria.Link.Connector.ExtcalcVBA.Properties;
using Telneria.Link.Connector.ExtcalcVBA.Util;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using log4net;
using IFileChangeListener = Telneria.Link.SDK.Interfaces.IFileChangeListener;

namespace Telneria.Link.Connector.ExtcalcVBA
{
    public class AddOnCalculationVBAConnector : IConnectorV2, IFileChangeListener, INonConfigurableConnector
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        internal static readonly string DATASOURCE_CLASS = "Add-on Calculation Excel VBA";
        private static readonly string[] AllowedExtensions = { ".xlam", ".xlsm", ".xlsx" };
        protected internal const string VBA_MODULE_PREFIX = "Telneria_";

        IConnectorServiceV2 connectorService;
        string excelPluginsFolder;
        /// <summary>
        /// Holds every connection made for any file. Disabled connections stay in the list; only
        /// Destroy clears it.
        /// </summary>
        readonly List<AddOnCalculationVBAConnection> connections = new List<AddOnCalculationVBAConnection>();
        FileWatcher Watcher;

        public string Name => "Excel VBA Connector";

        /// <summary>
        /// Settable internally, so the create, Connect and Disable steps can come from another
        /// IVBAConnectionsManager.
        /// </summary>
        internal IVBAConnectionsManager ConnectionsManager { get; set; } = new VBAConnectionsManager();

        public void Initialize(IConnectorServiceV2 connectorService)
        {
            Log.Info("Searching for already running Excel processes opened by this connector");
            // Only processes that pass both the name check and the command-line check are killed,
            // and each kill waits for exit before the next one starts.
            Process.GetProcesses().Where(pr => isNamedExcel(pr) && isMyExcel(pr)).ToList()
                .ForEach(excel => KillProcessAndWait(excel));

            this.connectorService = connectorService;
            this.connectorService.SetConnectorDeveloperName("Telneria");

            // This must run after connectorService is assigned, because the folder path comes from
            // its AgentService.
            excelPluginsFolder = ComputeMydataExcelFilesFolderPath();
            PrepareExcelPluginsFolder();
            AddConnectionsForExistingFiles();

            // The watcher is given the plugins folder and a relativizer that wraps this connector,
            // whose OnFileModify and OnFileDelete handle the changes.
            Watcher = new FileWatcher(excelPluginsFolder, null,
                new FileChangeRelativizer(excelPluginsFolder, this), TimeSpan.FromMilliseconds(10), TimeSpan.Zero);
            Watcher.Start();
        }

        public void Destroy()
        {
            // Destroy on a connection disables it, which destroys that connection's Excel runner.
            connections.ForEach(connection => connection.Destroy());
            connections.Clear();
        }

        void AddConnectionsForExistingFiles()
        {
            var retry = false;
            do
            {
                try
                {
                    Log.InfoFormat("Initializing {0} with folder: {1}", Name, excelPluginsFolder);
                    // Only top-level files are listed, so workbooks in the extcalc and example
                    // subfolders get no connection. Files that already have a connection are
                    // skipped, so a retry does not duplicate connections made before the failure.
                    Directory.EnumerateFiles(excelPluginsFolder).Where(IsValidFile)
                        .Select(Path.GetFileName)
                        .Where(scriptName => !connections.Any(c => scriptName.Equals(c.FileName))).ToList()
                        .ForEach(scriptName => CreateAndAddConnections(scriptName));
                    retry = false;
                }
                catch (COMException ex)
                {
                    Log.ErrorFormat("Error initializing initial connections. Exception: {0}", ex);
                    // Only these four COM error codes lead to a retry, once a minute with no upper
                    // limit. Any other COMException leaves Initialize.
                    if (ex.ErrorCode == unchecked((int)0x8000401A) || ex.ErrorCode == unchecked((int)0x80004005) ||
                        ex.ErrorCode == unchecked((int)0x80080005) || ex.ErrorCode == unchecked((int)0x800A03EC))
                    {
                        var sleepTime = TimeSpan.FromMinutes(1);
                        Log.ErrorFormat(
                            @"Excel process could not be started. Please make sure you configured the service correctly (e.g maybe user configured to run excel is not logged in). Process is retried in {0}sec. See <Telneria data folder>\add-ons\calculations\excel\readme.html for more details",
                            sleepTime.TotalSeconds);
                        System.Threading.Thread.Sleep(sleepTime);
                        retry = true;
                    }
                    else
                    {
                        throw;
                    }
                }
            } while (retry);
        }

        /// <summary>
        /// Mono reads the name of a process only when asked, so a process that has exited since
        /// the list was taken has none and is passed over.
        /// </summary>
        static bool isNamedExcel(Process process)
        {
            try
            {
                // The match ignores case and accepts any substring, so every process whose name
                // contains excel goes on to isMyExcel.
                return process.ProcessName.ToLower().Contains("excel");
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the process command line through WMI. If the query finds no object or CommandLine
        /// is null, the process is not treated as ours.
        /// </summary>
        bool isMyExcel(Process process)
        {
            string callLine;

            using (var searcher = new ManagementObjectSearcher(
                "SELECT CommandLine FROM Win32_Process WHERE ProcessId = " + process.Id))
            using (var objects = searcher.Get())
            {
                var managementObject = objects.Cast<ManagementBaseObject>().SingleOrDefault();
                callLine = managementObject?["CommandLine"]?.ToString();
            }

            if (callLine == null)
            {
                return false;
            }

            callLine = callLine.ToLower();
            // All three markers must appear in the lowercased command line. Excel opened by hand
            // lacks the automation and embedding switches, so it is not killed.
            return callLine.Contains("excel.exe") && callLine.Contains("automation") && callLine.Contains("embedding");
        }

        void KillProcessAndWait(Process process)
        {
            Log.InfoFormat("Killing process with ID={0}.", process.Id);
            // WaitForExit has no timeout, so Initialize blocks until the process has exited.
            process.Kill();
            process.WaitForExit();
        }

        public void StopWatcher()
        {
            if (Watcher != null) Watcher.Stop();
        }

        private void PrepareExcelPluginsFolder()
        {
            // readme.html is overwritten on every start. The framework and example workbooks are
            // also rewritten, but if a write fails the existing copy is kept and startup goes on.
            var readmeHtml = Resources.readme;
            File.WriteAllText(Path.Combine(excelPluginsFolder, "readme.html"), readmeHtml);

            var extcalcFolder = Path.Combine(excelPluginsFolder, "extcalc");
            var exampleFolder = Path.Combine(excelPluginsFolder, "example");
            Directory.CreateDirectory(extcalcFolder);
            Directory.CreateDirectory(exampleFolder);

            WriteAllBytesIfPossible(Resources.TelneriaFramework, Path.Combine(extcalcFolder, "TelneriaFramework.xlam"));
            WriteAllBytesIfPossible(Resources.ExampleMultiModule, Path.Combine(exampleFolder, "ExampleMultiModule.xlsm"));
            WriteAllBytesIfPossible(Resources.ExampleNumeric, Path.Combine(exampleFolder, "ExampleNumeric.xlsm"));
            WriteAllBytesIfPossible(Resources.ExampleNumericNaN, Path.Combine(exampleFolder, "ExampleNumericNaN.xlsm"));
            WriteAllBytesIfPossible(Resources.ExampleString, Path.Combine(exampleFolder, "ExampleString.xlsm"));
        }

        private void WriteAllBytesIfPossible(byte[] content, string filePath)
        {
            try
            {
                File.WriteAllBytes(filePath, content);
            }
            catch (Exception ex)
            {
                Log.ErrorFormat("Error overwriting {0}. Continuing with existing file. Error was: {1}", filePath, ex);
            }
        }

        public virtual string ComputeMydataExcelFilesFolderPath()
        {
            var folder = Path.Combine(connectorService.AgentService.DataFolder, "add-ons", "calculations", "excel");
            Directory.CreateDirectory(folder); //makes sure the folder exists but does not throw if the dir already exists
            return folder;
        }

        private bool IsValidFile(string fileWithPath)
        {
            var extension =
                Path.GetExtension(fileWithPath).ToLower();
            var fileName =
                Path.GetFileNameWithoutExtension(fileWithPath).ToLower();
            // The extension check ignores case, so "Calc.XLSM" passes, while "~$Calc.xlsm" is
            // rejected because of its ~$ prefix, which Office uses for owner files.
            var validExtension = Array.IndexOf(AllowedExtensions, extension) > -1;
            return !fileName.StartsWith("~$") && validExtension;
        }

        void CreateAndAddConnections(string fileName)
        {
            var filePath = Path.Combine(excelPluginsFolder, fileName);

            Log.InfoFormat("Creating connection for: {0}", filePath);
            // One checksum per file is shared by every connection made for that file's modules.
            var checksum = new Checksum(filePath);
            DiscoverTelneriaModulesAndCall(fileName, (moduleSuffix, outputType) =>
            {
                // Each module gets its own executor, separate from the one used for discovery.
                var executor = CreateExecutor(fileName);
                var connection = ConnectionsManager.CreateConnection(excelPluginsFolder, fileName, moduleSuffix,
                    outputType, checksum, executor);
                connectorService.AddConnection(connection);
                connections.Add(connection);
            });
        }

        void HandleScriptTouch(string fileName)
        {
            // All connections of the file are disabled first, so a module that no longer qualifies
            // simply stays disabled.
            var connectionsForScript = connections.Where(c => fileName.Equals(c.FileName)).ToList();
            connectionsForScript.ForEach(connection => ConnectionsManager.Disable(connection));

            try
            {
                var checksum =
                    new Checksum(Path.Combine(excelPluginsFolder, fileName));
                DiscoverTelneriaModulesAndCall(fileName, (moduleSuffix, outputType) =>
                {
                    // A match needs the same checksum, so any change to the content creates a new
                    // connection rather than reconnecting the old one.
                    var connection = connectionsForScript.FirstOrDefault(
                        (c) => c.Checksum.Equals(checksum) && c.FileName.Equals(fileName) && c.ModuleSuffix.Equals(moduleSuffix) &&
                               c.OutputType.Equals(outputType));
                    if (connection != null)
                    {
                        ConnectionsManager.Connect(connection);
                    }
                    else
                    {
                        var executor = CreateExecutor(fileName);
                        var newConnection = ConnectionsManager.CreateConnection(excelPluginsFolder, fileName,
                            moduleSuffix, outputType, checksum, executor);
                        connectorService.AddConnection(newConnection);
                        connections.Add(newConnection);
                    }
                });
            }
            catch (IOException ex)
            {
                // If the file cannot be read for its checksum, its connections stay disabled until
                // the next modify event.
                Log.ErrorFormat("Error processing file {0}. File ignored for now.", fileName, ex);
            }
        }

        internal void DiscoverTelneriaModulesAndCall(string fileName, Action<string, AddOnCalcSignalDataType> action)
        {
            // This executor is used only to list the modules and ask each for its output mode; the
            // finally block destroys it.
            var excelVbaExecutor = CreateExecutor(fileName);
            try
            {
            excelVbaExecutor.FindMaybeTelneriaModules()
                .Where(m => ModuleHasExpectedFunctions(fileName, m))
                .ToList() //ToList forces Where to materialize here allowing us to clean up Excel COM
                // objects by cleaning up all COM object references we have to Excel stuff.
                .ForEach(customExcelModule =>
                {
                    try
                    {
                        var moduleSuffix = ExtractModuleSuffix(customExcelModule.Name);
                        // The output-mode string returned by VBA is parsed ignoring case. A null
                        // or unknown value throws, and the catch below logs it as a wrong
                        // outputType.
                        var outputType = EnumUtil.ParseEnum<AddOnCalcSignalDataType>(
                            excelVbaExecutor.RunComputeOutputMode(moduleSuffix));
                        action(moduleSuffix, outputType);
                    }
                    catch (Exception ex)
                    {
                        // An exception for one module, including one thrown by the action, is
                        // logged, and the loop goes on with the next module.
                        if (ex is ArgumentNullException || ex is ArgumentException)
                        {
                            Log.WarnFormat("File {0} module {1} ignored. Expected outputType to be NUMERIC or STRING",
                                fileName,
                                customExcelModule.Name);
                        }
                        else if (ex is TimeoutException)
                        {
                            Log.WarnFormat(
                                "File {0} module {1} ignored. Compute output mode did not respond. Maybe VBA script has compile errors.",
                                fileName, customExcelModule.Name);
                        }
                        else
                        {
                            Log.Warn(string.Format("File {0} module {1} ignored", fileName, customExcelModule.Name), ex);
                        }
                    }
                });
            }
            finally
            {
                // The discovery executor is destroyed even when no module qualifies or an
                // exception is thrown.
                excelVbaExecutor.Destroy();
            }
        }

        /// <summary>
        /// Assumes the name starts with VBA_MODULE_PREFIX; a name shorter than the prefix makes
        /// Substring throw. For example, "Telneria_Sum" gives "Sum".
        /// </summary>
        internal static string ExtractModuleSuffix(string moduleName)
        {
            return moduleName.Substring(VBA_MODULE_PREFIX.Length);
        }

        internal static bool ModuleHasExpectedFunctions(string filename, ExcelVBAModule module)
        {
            // A module qualifies only if it has at least one function and one of them is named
            // CreateExecutor.
            if (module.Functions == null || module.Functions.Count == 0)
            {
                Log.WarnFormat("Module {0} in file {1} ignored. It contains no functions", module.Name, filename);
                return false;
            }

            return IsFunctionContained("CreateExecutor", filename, module);
        }

        internal static bool IsFunctionContained(string functionName, string filename, ExcelVBAModule module)
        {
            if (!module.Functions.Contains(functionName))
            {
                Log.WarnFormat("Module {0} in file {1} ignored. It contains no function with name {2}", module.Name, filename, functionName);
                return false;
            }

            return true;
        }

        private ExcelVBAExecutor CreateExecutor(string fileName)
        {
            // Each executor owns a new runner bound to this file, the plugins folder and the
            // Telneria_ module prefix.
            return new ExcelVBAExecutor(new ExcelVBARunner(fileName, excelPluginsFolder, VBA_MODULE_PREFIX));
        }

        #region IFileChangeListener

        public void OnFileModify(string scriptName)
        {
            Log.InfoFormat("File changed - {0}", scriptName);
            // Uses the same filter as startup discovery, so temporary and non-Excel files cause no
            // Excel work.
            if (IsValidFile(scriptName))
            {
                HandleScriptTouch(scriptName);
            }
            else
            {
                Log.InfoFormat("File {0} is not a Excel file. Ignoring!", scriptName);
            }
        }

        public void OnFileDelete(string scriptName)
        {
            Log.InfoFormat("File deleted - {0}", scriptName);

            if (IsValidFile(scriptName))
            {
                // Connections of a deleted file are disabled but kept. If a file with the same
                // name and content comes back, HandleScriptTouch reconnects them because the
                // checksum matches.
                connections.Where(c => scriptName.Equals(c.FileName)).ToList()
                    .ForEach(connection => ConnectionsManager.Disable(connection));
            }
            else
            {
                Log.InfoFormat("File {0} is not a Excel file. Ignoring!", scriptName);
            }
        }

        #endregion
    }
}
