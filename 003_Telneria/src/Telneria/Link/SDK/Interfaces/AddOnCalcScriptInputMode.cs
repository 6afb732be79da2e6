namespace Telneria.Link.SDK.Interfaces
{
    /// <summary>
    /// Distinguishes the ways in which add-on script signals are calculated.
    /// </summary>
    public enum AddOnCalcScriptInputMode
    {
        /// <summary>
        /// Window mode causes signals used as inputs to add-on calculation scripts to be presented on a time-window basis.
        /// The script will be run at window-by-window intervals.
        /// Input signal typed slots defined as scalars will be presented as a simple numeric value for the selected keymap.
        /// Input signal typed slots defined as sampled data will be presented as a list of all samples whose timestamp
        /// falls within the window, and will include samples extrapolated from the vicinity of the window boundaries.
        /// Capsule typed slots defined as sampled data will be presented as a list of the capsules that intersect the window as well
        /// as extrapolated capsules from the window boundaries.
        /// </summary>
        WINDOW = 1,
        
        /// <summary>
        /// Keywise mode causes the script to be run at all distinct timestamps presented as input to the add-on calculation script.
        /// This mode uses a union of all timestamps from all input signal typed script slots to determine which timestamps to consider.
        /// Input signal typed slots for sampled data are either presented at the exact timestamp relevant for the execution period
        /// or are missing if no sample is present at that time.
        /// Scalar values are repeatedly presented at every evaluation timestamp.
        /// </summary>
        KEYWISE = 0
    }
}
