/*
 * Declares the operations the connector needs on its calculation connections: building one for a
 * workbook module with its output type, checksum and executor, then disabling or connecting it.
 */
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.Connector.ExtcalcVBA
{
    /// <summary>
    /// Creates, disables and connects the connector's calculation connections.
    /// </summary>
    internal interface IVBAConnectionsManager
    {
        AddOnCalculationVBAConnection CreateConnection(string excelPluginsFolder, string fileName,
            string moduleSuffix, AddOnCalcSignalDataType outputType, Checksum checksum, ExcelVBAExecutor executor);

        void Disable(AddOnCalculationVBAConnection connection);

        void Connect(AddOnCalculationVBAConnection connection);
    }
}
