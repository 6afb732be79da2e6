// Stand-in for Opc.Da.Quality, Opc.Da.qualityBits and Opc.Da.limitBits of the OPC .NET API: the OPC DA quality word
// (bits 0-1 limit, bits 2-7 quality and substatus, bits 8-15 vendor).
namespace Opc.Da
{
    public enum qualityBits
    {
        bad = 0x00,
        badConfigurationError = 0x04,
        badNotConnected = 0x08,
        badDeviceFailure = 0x0C,
        badSensorFailure = 0x10,
        badLastKnownValue = 0x14,
        badCommFailure = 0x18,
        badOutOfService = 0x1C,
        badWaitingForInitialData = 0x20,
        uncertain = 0x40,
        uncertainLastUsableValue = 0x44,
        uncertainSensorNotAccurate = 0x50,
        uncertainEUExceeded = 0x54,
        uncertainSubNormal = 0x58,
        good = 0xC0,
        goodLocalOverride = 0xD8
    }

    public enum limitBits
    {
        none = 0x0,
        low = 0x1,
        high = 0x2,
        constant = 0x3
    }

    public struct Quality
    {
        public Quality(qualityBits quality)
        {
            QualityBits = quality;
            LimitBits = limitBits.none;
            VendorBits = 0;
        }

        /// <summary>Splits a 16-bit quality word into its parts.</summary>
        public Quality(short code)
        {
            QualityBits = (qualityBits)(code & 0xFC);
            LimitBits = (limitBits)(code & 0x03);
            VendorBits = (byte)((code >> 8) & 0xFF);
        }

        public qualityBits QualityBits { get; set; }
        public limitBits LimitBits { get; set; }
        public byte VendorBits { get; set; }

        public short GetCode()
        {
            return (short)((VendorBits << 8) | ((int)QualityBits & 0xFC) | ((int)LimitBits & 0x03));
        }

        public static readonly Quality Good = new Quality(qualityBits.good);
        public static readonly Quality Bad = new Quality(qualityBits.bad);

        public override string ToString()
        {
            return QualityBits + (LimitBits == limitBits.none ? "" : "[" + LimitBits + "]");
        }
    }
}
