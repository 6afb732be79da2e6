/*
 * Sample data status and signal data type for external calculations, both numbered from one.
 */
namespace com.telneria.link.messages.connector.extcalc
{
    public enum DataStatus
    {
        GOOD = 1,
        BAD = 2
    }

    public enum SignalDataType
    {
        NUMERIC = 1,
        STRING = 2
    }
}
