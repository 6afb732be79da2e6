// Stands in for the OsInfo library's OsVersion: the Windows releases a version check compares against, with the
// NT kernel version each one carries.
namespace OsInfo
{
    public enum OsVersion
    {
        WindowsXP = 0x0501,
        WindowsVista = 0x0600,
        Windows7Server2008R2 = 0x0601,
        Windows8Server2012 = 0x0602,
        Windows81Server2012R2 = 0x0603,
        Windows10Server2016 = 0x0A00
    }
}
