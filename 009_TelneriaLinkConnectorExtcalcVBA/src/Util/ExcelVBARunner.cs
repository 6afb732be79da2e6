using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using log4net;
using Microsoft.Office.Interop.Excel;
using Microsoft.Vbe.Interop;
using Microsoft.VisualBasic;

namespace Telneria.Link.Connector.ExtcalcVBA.Util
{
    /// <summary>
    /// Drives one hidden Excel instance holding one workbook. The instance is created lazily on
    /// each call and torn down on any failure or timeout, so the next call starts a fresh process.
    /// </summary>
    public class ExcelVBARunner : IExcelVBARunner
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private Application excelApplication;
        private int excelProcessId;
        private Workbooks workbooks;
        private Workbook workbook;
        private readonly string FileName;
        private readonly string FileWithPath;
        private readonly string FilePath;
        private readonly string ModulePrefix;
        private readonly string FrameworkFileWithPath;
        private readonly string TELNERIA_NAN_STRING = "#Sq_NaN#";
        private readonly object runExcelFunctionLock = new object();

        public ExcelVBARunner(string fileName, string filePath, string modulePrefix)
        {
            FileName = fileName;
            FilePath = filePath;
            FileWithPath = System.IO.Path.Combine(filePath, fileName);
            FrameworkFileWithPath = System.IO.Path.Combine(filePath, "extcalc", "TelneriaFramework.xlam");
            ModulePrefix = modulePrefix;
        }

        /// <summary>
        /// Runs an add on calculation
        /// </summary>
        public object[] RunAddOnCalculation(string moduleSuffix, object[] keys, object[] signals, object[] signalDataTypes,
            int numberOfSignals)
        {
            var completeModuleReference = BuildCompleteModuleReference(moduleSuffix);

            var siftScriptParams = new object[] { completeModuleReference, keys, signals, signalDataTypes, numberOfSignals };
            // Integer arithmetic: the extra seconds grow in steps of 1000 keys. For example, 2500
            // keys gives 3*2500/1000 = 7, so the timeout is 27 seconds. Fewer than 334 keys add
            // nothing.
            var timeout = TimeSpan.FromSeconds(20 + 3*keys.Length/1000);

            Log.DebugFormat("Run add-on calculation for module:{0}, signals:{1}, keys:{2}, timeout:{3}sec",
                moduleSuffix, numberOfSignals, keys.Length, timeout.TotalSeconds);

            object result;
            RunVBAFunction("Execute", siftScriptParams, out result, timeout);

            var resultList = (object[]) result;

            // The macro cannot return a real NaN, so it sends the marker string instead. Any
            // element equal to the marker becomes Double.NaN, and everything else is left as
            // returned.
            for (var i = 0; i < resultList.Count(); i++)
            {
                if (TELNERIA_NAN_STRING.Equals(resultList[i]))
                {
                    resultList[i] = Double.NaN;
                }
            }

            return resultList;
        }

        /// <summary>
        /// Calls ComputeOutputMode VBA function and returns the result
        /// </summary>
        /// <param name="moduleSuffix"></param>
        /// <returns></returns>
        public string RunComputeOutputMode(string moduleSuffix)
        {
            var completeModuleReference = BuildCompleteModuleReference(moduleSuffix);
            var siftScriptParams = new object[] { completeModuleReference };
            
            object result;
            RunVBAFunction("ComputeOutputMode", siftScriptParams, out result, TimeSpan.FromSeconds(10));

            return (string) result;
        }

        /// <summary>
        /// Lists the standard modules of the workbook whose names start with the module prefix,
        /// each with the names of its functions and subs (property procedures are left out).
        /// </summary>
        public List<ExcelVBAModule> FindFilteredVBAModules()
        {
            var modules = new List<ExcelVBAModule>();
            lock (runExcelFunctionLock)
            {
                InitializeRunner();

                try
                {
                    foreach (VBComponent component in workbook.VBProject.VBComponents)
                    {
                        if (component.Type != vbext_ComponentType.vbext_ct_StdModule || !component.Name.StartsWith(ModulePrefix))
                        {
                            continue;
                        }

                        var codeModule = component.CodeModule;
                        var functions = new List<string>();
                        // Procedures start after the declaration lines; every line of a procedure
                        // reports the same name, so only distinct names are kept.
                        for (var line = codeModule.CountOfDeclarationLines + 1; line <= codeModule.CountOfLines; line++)
                        {
                            vbext_ProcKind procKind;
                            var procName = codeModule.get_ProcOfLine(line, out procKind);
                            if (procKind == vbext_ProcKind.vbext_pk_Proc && procName != null && !functions.Contains(procName))
                            {
                                functions.Add(procName);
                            }
                        }

                        Log.DebugFormat("Found module {0} with functions {1}", component.Name, string.Join(", ", functions));
                        modules.Add(new ExcelVBAModule { Name = component.Name, Functions = functions });
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Error reading VBA modules.", ex);
                    DestroyExcel();
                    throw;
                }
            }

            return modules;
        }

        /// <summary>
        /// Releases the Excel COM object
        /// </summary>
        public void Destroy()
        {
            Log.InfoFormat("Destroying Excel VBA runner for {0}", FileWithPath);

            // destroys Excel COM object
            DestroyExcel();
        }

        /// <summary>
        /// The call runs on a separate thread so that a macro which hangs, for example waiting on a
        /// dialog, can be abandoned after the timeout. The lock keeps calls to the one Excel
        /// instance serial.
        /// </summary>
        private void RunVBAFunction(string functionName, object[] callParameters, out object result, TimeSpan timeout)
        {
            Log.DebugFormat("Running VBA function {0}", functionName);

            var executionResult = (object) null;
            Exception asyncVBAExecutionException = null;

            // check & initialize Excel, under the call lock so that a worker left from a timed-out
            // call cannot tear down the instance created here; a worker still stuck after the
            // timeout gives a TimeoutException.
            if (!Monitor.TryEnter(runExcelFunctionLock, timeout))
            {
                throw new TimeoutException($"Excel for {FileName} is still busy with an earlier call that did not finish in time.");
            }
            try
            {
                InitializeRunner();
            }
            finally
            {
                Monitor.Exit(runExcelFunctionLock);
            }
            var taskFinishedInTime = new AutoResetEvent(false);
            Thread backgroundExecutionThread = new Thread(() =>
            {
                lock (runExcelFunctionLock)
                {
                    try
                    {
                        Log.DebugFormat("Obtaining Telneria framework facade");
                        // obtain facade object
                        // Obs: For initial RC2 use CreateKeywiseCalculationFacade method to get an instance of Keywise dedicated framework object.
                        var applicationProxy = excelApplication.Run("TelneriaFramework.CreateKeywiseCalculationFacade");

                        Log.DebugFormat("Calling function {0} using CallByName", functionName);
                        // execute function using CallByName and catch errors that occur
                        executionResult = Interaction.CallByName(applicationProxy, functionName, CallType.Method, callParameters);
                    }
                    catch (Exception exc)
                    {
                        Log.Error("Error executing VBA function.", exc);
                        DestroyExcel();
                        asyncVBAExecutionException = exc;
                    }
                    finally
                    {
                        // The event is set on both success and failure, so the waiter only times
                        // out when the macro is truly stuck.
                        taskFinishedInTime.Set();
                    }
                }
            });

            backgroundExecutionThread.Start();

            // Wait until task finishes, but place a limit on how long it can run
            if (!taskFinishedInTime.WaitOne(timeout))
            {
                Log.ErrorFormat("The script did not responded in {0}sec. Maybe it has compile errors or it waits for user interaction!", timeout.TotalSeconds);
                
                // Interrupt cannot stop a thread that is blocked in a COM call. Killing the Excel
                // process is what unblocks the call and makes it fail.
                backgroundExecutionThread.Interrupt();
                DestroyExcel();
                
                throw new TimeoutException(String.Format($"The script did not responded in {timeout.TotalSeconds}seconds. Please check if it has errors or it needs user interaction during execution!"));
            }

            if (asyncVBAExecutionException != null)
            {
                // The original exception is rethrown on the caller's thread. At this point Excel
                // has already been destroyed by the worker.
                throw asyncVBAExecutionException;
            }

            result = executionResult;
        }

        private string BuildCompleteModuleReference(string moduleSuffix)
        {
            // This gives a reference of the form 'File.xlsm'!PrefixSuffix. The quotes keep file
            // names that contain spaces valid for Excel.
            return "'" + FileName + "'!" + ModulePrefix + moduleSuffix;
        }

        /// <summary>
        /// Check if Excel object is still running
        /// </summary>
        /// <returns></returns>
        private bool IsExcelValid()
        {
            // Reading Caption throws once the COM server is gone, and that exception is how a dead
            // instance is detected.
            try
            {
                var temp = excelApplication.Caption;
                if (!excelApplication.Ready)
                {
                    // Excel might be busy with some operation..
                    // cannot get meaningful information about it
                    return false;
                }

                Log.DebugFormat("Existing Excel object is valid. Process id={0}.", excelProcessId);
                return true;
            }
            catch
            {
                Log.Debug("Existing Excel object is invalid.");
                return false;
            }
        }

        private void InitializeRunner()
        {
            Log.InfoFormat("Initializing Excel VBA runner for {0}", FileWithPath);

            // ensure that workbook and Excel COM objects are created
            InitializeExcel();
            OpenWorkbook();
        }

        /// <summary>
        /// Initialize Excel object if not already initialized.
        /// </summary>
        private void InitializeExcel()
        {
            Log.Debug("Initializing Excel object...");

            // check if existing Excel instance is still valid
            if (excelApplication != null)
            {
                Log.Debug("Checking if existing Excel object is valid...");
                if (IsExcelValid())
                {
                    return;
                }

                DestroyExcel();
            }

            try
            {
                Log.Debug("Creating new Excel object...");

                // The process id is not available through the interop object, so it is matched by
                // start time within this window.
                var creationTimeBegin = DateTime.Now;
                excelApplication = new Application();
                var creationTimeEnd = DateTime.Now;

                // Sometimes Microsoft Excel processes become lost, without a parent and since Excel runs in the background
                // they become running forever, eating memory and other resources. 
                // The purpose of following code is to hold the process ID so when the connector it closed, it can also
                // close the Excel process created by it.
                excelProcessId = FindProcessStartedInTimeRange("Excel", creationTimeBegin, creationTimeEnd);
                Log.DebugFormat("Created Excel process with id {0}", excelProcessId);

            }
            catch (COMException comEx)
            {
                Log.Error("Error creating Excel object", comEx);
                DestroyExcel();

                // This error code is treated as Excel not being installed.
                if (comEx.ErrorCode == unchecked((int)0x80040154))
                {
                    Log.Error("Excel operations can't be executed. Microsoft Excel is not installed.");
                    throw new COMException("Microsoft Excel not installed.", comEx);
                }
                
                // This error code is treated as the configured user not being logged on.
                if (comEx.ErrorCode == unchecked((int)0x8000401A))
                {
                    Log.Error("Excel can't be started. Please check that user configured to start Excel is logged on the server.");
                    throw new COMException("Excel can't be started. Please check that user configured to start Excel is logged on the server.", comEx);
                }
                
                throw;
            }
        }

        private int FindProcessStartedInTimeRange(string processName, DateTime beginTimeRange, DateTime endTimeRange)
        {
            foreach (var process in Process.GetProcessesByName(processName))
            {
                // Only windowless processes are considered, so a user's visible Excel session is
                // never picked. The first process that matches the time window wins.
                if (process.MainWindowHandle == IntPtr.Zero && process.MainWindowTitle == "")
                {
                    if (process.StartTime >= beginTimeRange && process.StartTime <= endTimeRange)
                    {
                        return (process.Id);
                    }
                }
            }

            // Without a process of its own (an in-process Excel) there is nothing to kill later.
            Log.WarnFormat("Could not find any {0} process created in time interval [{1}, {2}]",
                processName, beginTimeRange, endTimeRange);
            return 0;
        }

        /// <summary>
        /// Open workbook if not already opened
        /// </summary>
        private void OpenWorkbook()
        {
            // if workbook already open, don't open again
            if (workbook != null)
            {
                Log.Debug("Workbook already opened. Reusing it.");
                return;
            }

            // Shares the lock with the call thread, so the workbook is not opened while a macro is
            // running.
            lock (runExcelFunctionLock)
            {
                try
                {
                    Log.DebugFormat("Opening Excel file {0}", FileWithPath);
                    // open the workbook read-only
                    workbooks = excelApplication.Workbooks;
                    // The third argument opens the workbook read-only. Nothing is ever saved back
                    // to the source file.
                    workbook = workbooks.Open(FileWithPath, Type.Missing, true);

                    RefreshFrameworkReference();
                }
                catch (Exception ex)
                {
                    Log.Error("Error opening workbook.", ex);

                    // ensure Excel is destroyed if opening workbook failed
                    DestroyExcel();

                    throw;
                }
            }
        }

        /// <summary>
        /// The old reference is removed first, so the add-in is always the copy at
        /// FrameworkFileWithPath, next to the workbook. That path is filePath\extcalc.
        /// </summary>
        private void RefreshFrameworkReference()
        {
            RemoveFrameworkReference();
            AddFrameworkReference();
        }

        private void AddFrameworkReference()
        {
            Log.DebugFormat("Adding framework reference {0}", FrameworkFileWithPath);

            // Adding the reference to the Telneria Framework
            workbook.VBProject.References.AddFromFile(FrameworkFileWithPath);
        }

        private void RemoveFrameworkReference()
        {
            Log.Debug("Removing existing Telneria framework references...");

            Reference telneriaFrameworkReferenceToRemove = null;
            foreach (Reference reference in workbook.VBProject.References)
            {
                // The match is by substring on the upper-cased name. If several references match,
                // only the last one is removed.
                if (reference.Name.ToUpper().Contains("TELNERIAFRAMEWORK"))
                {
                    telneriaFrameworkReferenceToRemove = reference;
                }
            }

            // Remove the TelneriaFramework reference (if it's already there) in order to refresh it.
            if (telneriaFrameworkReferenceToRemove != null)
            {
                Log.DebugFormat("Removing reference {0}", telneriaFrameworkReferenceToRemove.FullPath);
                workbook.VBProject.References.Remove(telneriaFrameworkReferenceToRemove);
            }
        }

        private void CloseWorkbook()
        {
            if (workbook != null)
            {
                Log.DebugFormat("Closing workbook {0}", FileWithPath);
                // we don't want to save data to the same source. Effectively it's a unit calculation
                try
                {
                    // Passing 0 (false) closes without saving. Errors are swallowed because this
                    // also runs while tearing down an Excel instance that may already be dead.
                    workbook.Close(0);
                }
                catch
                {
                }

                ReleaseCOMObject(workbook, "Workbook");
                workbook = null;
            }
            else
            {
                Log.DebugFormat("Workbook already closed.", FileWithPath);
            }

            if (workbooks != null)
            {
                Log.DebugFormat("Closing workbooks {0}", FileWithPath);
                try
                {
                    workbooks.Close();
                }
                catch
                {
                }

                ReleaseCOMObject(workbooks, "Workbooks");
                workbooks = null;
            }
            else
            {
                Log.DebugFormat("Workbooks already closed.", FileWithPath);
            }

            //Excel selectively hangs on to field info, causing actual uses to restart
            GC.Collect();
        }

        /// <summary>
        /// The order matters: close and release the workbooks first, then quit, release and kill
        /// the process, and only then clear the fields. This runs on every failure path, so every
        /// step tolerates an instance that is already gone.
        /// </summary>
        private void DestroyExcel()
        {
            // close active workbook first
            CloseWorkbook();

            Log.Debug("Destroying Excel process...");
            if (excelApplication != null)
            {
                try
                {
                    Log.Debug("Calling Excel quit function...");
                    excelApplication.Quit();
                }
                catch (Exception ex)
                {
                    Log.Debug("xlApp.Quit failed.", ex);
                }
                finally
                {
                    ReleaseCOMObject(excelApplication, "Excel Application");
                    // This kill is the fallback for when Quit fails or hangs, and it removes the
                    // orphaned background Excel process.
                    KillExcelProcess();

                    excelApplication = null;
                    excelProcessId = 0;
                }
            }
            //Excel selectively hangs on to field info, causing actual uses to restart
            GC.Collect();
        }
  
        public bool IsExcelConnected()
        {
            return excelApplication != null;
        }

        private void ReleaseCOMObject(object comObject, string objectDescriprion)
        {
            if (comObject is null)
            {
                return;
            }
            try
            {
                Log.DebugFormat("Releasing COM object {0}", objectDescriprion);
                Marshal.ReleaseComObject(comObject);
            }
            catch (Exception ex)
            {
                Log.Debug("Error releasing COM object", ex);
            }
        }

        /// <summary>
        /// An ArgumentException from GetProcessById means the process has already exited.
        /// </summary>
        private void KillExcelProcess()
        {
            if (excelProcessId == 0)
            {
                Log.Debug("No Excel process to kill.");
                return;
            }
            try
            {
                Log.DebugFormat("Checking if Excel process {0} if still running...", excelProcessId);
                var process = Process.GetProcessById(excelProcessId);

                Log.DebugFormat("Killing process {0} with id {1}...", process.ProcessName, excelProcessId);
                // process is still running, kill it
                process.Kill();
                // Wait for the process to exit or time out.
                process.WaitForExit(1000);
            }
            catch (ArgumentException)
            {
                Log.Debug("Process already closed.");
            }
            catch (Exception ex)
            {
                Log.Error("An error appeared while trying to kill Excel", ex);
            }
        }

    }
}
