// Stand-in for Opc.Ua.StatusCode, Opc.Ua.StatusCodes, Opc.Ua.ServiceResult and Opc.Ua.ServiceResultException of the
// OPC UA .NET libraries: status codes with the OPC UA numeric values (top two bits: 00 good, 01 uncertain, 10 bad),
// printed by name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Opc.Ua
{
    public static class StatusCodes
    {
        public const uint Good = 0x00000000;
        public const uint Uncertain = 0x40000000;
        public const uint Bad = 0x80000000;
        public const uint BadUnexpectedError = 0x80010000;
        public const uint BadInternalError = 0x80020000;
        public const uint BadCommunicationError = 0x80050000;
        public const uint BadServerNotConnected = 0x800D0000;
        public const uint BadCertificateUntrusted = 0x801A0000;
        public const uint BadUserAccessDenied = 0x801F0000;
        public const uint BadIdentityTokenInvalid = 0x80200000;
        public const uint BadIdentityTokenRejected = 0x80210000;
        public const uint BadNodeIdInvalid = 0x80330000;
        public const uint BadNodeIdUnknown = 0x80340000;
        public const uint BadAttributeIdInvalid = 0x80350000;
        public const uint BadContinuationPointInvalid = 0x804A0000;
        public const uint BadHistoryOperationUnsupported = 0x80720000;
        public const uint BadNoCommunication = 0x80310000;
        public const uint BadNotConnected = 0x808A0000;
        public const uint BadBoundNotFound = 0x80D70000;
        public const uint BadBoundNotSupported = 0x80D80000;
        public const uint UncertainLastUsableValue = 0x40900000;

        private static readonly Dictionary<uint, string> names = typeof(StatusCodes)
            .GetFields(BindingFlags.Public | BindingFlags.Static)
            .Where(f => f.IsLiteral && f.FieldType == typeof(uint))
            .ToDictionary(f => (uint)f.GetValue(null), f => f.Name);

        /// <summary>
        /// The name of a code, e.g. "BadNodeIdUnknown"; the hex value when the code is not known.
        /// </summary>
        public static string GetBrowseName(uint code)
        {
            // Only the codes listed above have names, so a standard code left out here, such as
            // BadTimeout, prints as hex in this stub, while the library returns its name.
            return names.TryGetValue(code & 0xFFFF0000, out var name)
                ? name
                : "0x" + code.ToString("X8", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The code named, or given in hex as 0x...; used by the in-process servers' data file.
        /// </summary>
        internal static uint Parse(string nameOrHex)
        {
            if (nameOrHex.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return uint.Parse(nameOrHex.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            var match = names.FirstOrDefault(n => n.Value == nameOrHex);
            if (match.Value == null)
                throw new FormatException("Unknown status code name: " + nameOrHex);
            return match.Key;
        }
    }

    public struct StatusCode : IEquatable<StatusCode>
    {
        public StatusCode(uint code)
        {
            Code = code;
        }

        public uint Code { get; }

        public static bool IsGood(StatusCode code)
        {
            return (code.Code & 0xC0000000) == 0;
        }

        public static bool IsBad(StatusCode code)
        {
            return (code.Code & StatusCodes.Bad) != 0;
        }

        public static implicit operator StatusCode(uint code)
        {
            return new StatusCode(code);
        }

        public static bool operator ==(StatusCode a, StatusCode b)
        {
            return a.Code == b.Code;
        }

        public static bool operator !=(StatusCode a, StatusCode b)
        {
            return a.Code != b.Code;
        }

        public bool Equals(StatusCode other)
        {
            return Code == other.Code;
        }

        public override bool Equals(object obj)
        {
            return obj is StatusCode other && Equals(other) || obj is uint code && Code == code;
        }

        public override int GetHashCode()
        {
            return Code.GetHashCode();
        }

        public override string ToString()
        {
            return StatusCodes.GetBrowseName(Code);
        }
    }

    /// <summary>
    /// A status code with its text.
    /// </summary>
    public class ServiceResult
    {
        public ServiceResult(StatusCode statusCode, string text = null)
        {
            StatusCode = statusCode;
            LocalizedText = new LocalizedText(text ?? statusCode.ToString());
        }

        public StatusCode StatusCode { get; }
        public LocalizedText LocalizedText { get; }

        public override string ToString()
        {
            return StatusCode + (LocalizedText.Text == StatusCode.ToString() ? "" : " '" + LocalizedText.Text + "'");
        }
    }

    /// <summary>
    /// Thrown by a service call that failed as a whole; its message starts with the status code's name.
    /// </summary>
    public class ServiceResultException : Exception
    {
        public ServiceResultException(StatusCode statusCode)
            : this(statusCode, null)
        {
        }

        public ServiceResultException(StatusCode statusCode, string message)
            : base(message == null ? statusCode.ToString() : statusCode + ": " + message)
        {
            Result = new ServiceResult(statusCode, message);
        }

        public ServiceResult Result { get; }
        public ServiceResult InnerResult { get; set; }
        public StatusCode StatusCode => Result.StatusCode;
    }
}
