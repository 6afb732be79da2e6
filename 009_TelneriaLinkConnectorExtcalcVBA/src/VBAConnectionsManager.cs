/*
 * Passes connection creation, Connect and Disable straight through to
 * AddOnCalculationVBAConnection, so the connector has one replaceable point for these steps.
 */
using Telneria.Link.SDK.Interfaces;
using Telneria.Link.SDK.Utilities;

namespace Telneria.Link.Connector.ExtcalcVBA
{
    internal class VBAConnectionsManager : IVBAConnectionsManager
    {
        public AddOnCalculationVBAConnection CreateConnection(string excelPluginsFolder, string fileName,
            string moduleSuffix, AddOnCalcSignalDataType outputType, Checksum checksum, ExcelVBAExecutor executor)
        {
            // The plugins folder is passed on as the connection's FilePath.
            return new AddOnCalculationVBAConnection(excelPluginsFolder, fileName, moduleSuffix, outputType, checksum,
                executor);
        }

        public void Disable(AddOnCalculationVBAConnection connection)
        {
            connection.Disable();
        }

        public void Connect(AddOnCalculationVBAConnection connection)
        {
            connection.Connect();
        }
    }
}
