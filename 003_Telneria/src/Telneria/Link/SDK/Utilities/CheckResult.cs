/*
 * A pass/fail result with a message; a successful result always carries an empty message, whatever
 * text was passed in.
 */
namespace Telneria.Link.SDK.Utilities
{
    public class CheckResult
    {
        public CheckResult(bool success, string failMessage)
        {
            this.success = success;
            // Example: new CheckResult(true, "x").FailMessage is "".
            this.failMessage = success ? "" : failMessage;
        }

        public bool Success => success;
        public string FailMessage => failMessage;

        public static CheckResult BuildFailure(string failMessage)
        {
            return new CheckResult(false, failMessage);
        }

        public static CheckResult BuildSuccess()
        {
            return new CheckResult(true, "");
        }

        private readonly bool success;
        private readonly string failMessage;
    }
}
