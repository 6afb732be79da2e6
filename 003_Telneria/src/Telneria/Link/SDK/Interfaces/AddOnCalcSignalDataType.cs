namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// Informs Telneria of the data format that your add-on calculated item needs to handle and that needs to be passed into your script.
    /// </summary>
    public enum AddOnCalcSignalDataType
    {
        /// <summary>
        /// Corresponds to a signal whose data is numerical.
        /// </summary>
        NUMERIC,
        
        /// <summary>
        /// Correponds to a signal whose data is textual.
        /// </summary>
        STRING
    }
}
