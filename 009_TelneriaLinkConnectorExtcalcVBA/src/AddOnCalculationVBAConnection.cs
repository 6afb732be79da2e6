/*
 * Represents one Excel VBA module as an external-calculation data source and hands calculation
 * requests to its own IExcelVBAExecutor. The connector builds it, and the host must call
 * Initialize with a connection service before Connect, Disable or Disconnect, because those
 * methods report state on that service. Each lifecycle step that touches Excel sets
 * ValidationNeeded back to true, and MarkAsValid clears it. This class never acquires the
 * validation lock; it only hands it out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Telneria.Link.Connector.ExtcalcVBA.Util;
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;
using com.telneria.link.messages.agent;
using com.telneria.link.messages.connector.extcalc;
using log4net;

namespace Telneria.Link.Connector.ExtcalcVBA
{
    public class AddOnCalculationVBAConnection : IDatasourceConnectionV2, IAddOnCalculationDatasourceConnection
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        IDatasourceConnectionServiceV2 connectionService;

        IExcelVBAExecutor ExcelVBAExecutor;

        public string FilePath { get; }
        public string FileName { get; }
        public string ModuleSuffix { get; }
        public string DatasourceName => DatasourceId;

        public string DatasourceId { get; }

        public Checksum Checksum { get; }
        public AddOnCalcSignalDataType OutputType { get; }
        public string DatasourceClass { get; } = AddOnCalculationVBAConnector.DATASOURCE_CLASS;

        public DatasourceService[] DatasourceServices { get; } = new[] { DatasourceService.EXTERNAL_CALC };

        public AddOnCalculationVBAConnection(string filePath, string fileName, string moduleSuffix,
            AddOnCalcSignalDataType outputType, Checksum checksum, IExcelVBAExecutor excelVBAExecutor)
        {
            FilePath = filePath;
            FileName = fileName;
            ModuleSuffix = moduleSuffix;
            OutputType = outputType;
            Checksum = checksum;
            // Only the first 9 bytes of the hash are encoded, which gives a 12-character Base64
            // string with no padding.
            var checksumBase64 = Convert.ToBase64String(checksum.Hash.Take(9).ToArray());
            // The checksum is part of the id, so an edited workbook gets a new id. For example,
            // file Book.xlsm, suffix Sum and NUMERIC give "Book.xlsm:Sum:NUMERIC:" followed by
            // those 12 characters.
            DatasourceId = string.Format("{0}:{1}:{2}:{3}", fileName, ModuleSuffix, outputType.ToString(), checksumBase64);
            ExcelVBAExecutor = excelVBAExecutor;
        }

        public virtual void Connect()
        {
            // Connecting is reported and then Connected at once; no Excel call is made here.
            ValidationNeeded = true;
            connectionService.ConnectionState = SDK.Interfaces.ConnectionState.Connecting;
            connectionService.ConnectionState = SDK.Interfaces.ConnectionState.Connected;
            log.InfoFormat("Connection {0} for file {1} -> CONNECTED", DatasourceId, FileName);
        }

        public void Destroy()
        {
            Disable();
        }

        public void Disconnect()
        {
            // Releases the Excel runner behind this connection before the state change is
            // reported.
            ExcelVBAExecutor.Destroy();
            ValidationNeeded = true;
            log.InfoFormat("Connection {0} for file {1} -> DISCONNECTED", DatasourceId, FileName);
            connectionService.ConnectionState = SDK.Interfaces.ConnectionState.Disconnected;
        }

        public void Initialize(IDatasourceConnectionServiceV2 connectionService)
        {
            this.connectionService = connectionService;
            this.connectionService.Enable();
            log.InfoFormat("Connection {0} for file {1} was initialized", DatasourceId, FileName);
        }

        public bool Monitor()
        {
            return ExcelVBAExecutor.Monitor();
        }

        public void SaveConfig()
        {
        }

        public virtual void Disable()
        {
            ExcelVBAExecutor.Destroy();
            ValidationNeeded = true;
            log.InfoFormat("Connection {0} for file {1} -> DISABLED", DatasourceId, FileName);
            connectionService.ConnectionState = SDK.Interfaces.ConnectionState.Disabled;
        }

        /// <summary>
        /// scriptReference and windowSize are not passed on; the VBA module is chosen by
        /// ModuleSuffix alone.
        /// </summary>
        public IEnumerable<Sample> GetCalculatedResults(string scriptReference,
            IEnumerable<List<Sample>> alignedSignalsStream, AddOnCalcSignalDataType[] signalDataTypes,
            int numberOfSignals, int numberOfSamplesPerSignal, long? windowSize)
        {
            try
            {
                return ExcelVBAExecutor.RunAddOnCalculation(ModuleSuffix, alignedSignalsStream, signalDataTypes,
                    numberOfSignals, numberOfSamplesPerSignal);
            }
            catch (TimeoutException ex)
            {
                // A timeout disables this connection, which also destroys its executor, and the
                // exception is then rethrown to the caller.
                log.InfoFormat("Disabling connection because VBA does not respond.");
                Disable();
                throw ex;
            }
        }

        public void ValidateRequest(ExternalCalculationRequestMessage request)
        {
            // A request that carries an input window size is rejected before any Excel work,
            // because only keywise calculation is accepted.
            if (request.HasInputWindowSize)
            {
                throw new ArgumentException("VBA scripts support only keywise calculation without window size set");
            }
        }


        public IAddOnCalculationValidator CreateValidator()
        {
            return new KeywiseValidator(10);
        }

        /// <summary>
        /// Starts true so a new connection is validated before its first use. Connect, Disconnect
        /// and Disable set it back to true.
        /// </summary>
        private bool ValidationNeeded = true;
        private readonly ReaderWriterLockSlim ValidationLock = new ReaderWriterLockSlim();

        public bool NeedsValidation()
        {
            return ValidationNeeded;
        }

        /// <summary>
        /// The same lock instance is returned on every call, so callers can share one lock per
        /// connection.
        /// </summary>
        public ReaderWriterLockSlim GetValidationLock()
        {
            return ValidationLock;
        }

        public void MarkAsValid()
        {
            ValidationNeeded = false;
        }
    }
}
