// Stands in for the OsInfo library's extension methods on System.OperatingSystem: service pack, 64-bit and
// Windows-version checks. On a non-Windows platform no Windows version is reached.
using System;

namespace OsInfo.Extensions
{
    public static class OperatingSystemExtensions
    {
        public static string GetServicePackVersion(this OperatingSystem os)
        {
            return string.IsNullOrEmpty(os.ServicePack) ? null : os.ServicePack;
        }

        public static bool Is64Bit(this OperatingSystem os)
        {
            return Environment.Is64BitOperatingSystem;
        }

        /// <summary>
        /// True only on Windows NT whose kernel version (major.minor) is at least the one the given release carries.
        /// </summary>
        public static bool IsGreaterThanOrEqualTo(this OperatingSystem os, OsVersion version)
        {
            if (os.Platform != PlatformID.Win32NT)
            {
                return false;
            }
            int wanted = (int) version;
            return os.Version >= new Version(wanted >> 8, wanted & 0xFF);
        }
    }
}
