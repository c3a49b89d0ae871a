/*
 * Builds a machine identifier from WMI: the serial number of a disk drive or, if that is null or
 * empty, the MAC address of an IP-enabled network adapter. WMI errors are logged through
 * ExceptionLogger instead of being thrown.
 */
using System;
using System.Management;
using System.Runtime.CompilerServices;

namespace SysLicensGeneration
{
    public class HDDSerialNumber
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getSerialNumber()
        {
            string l_strSerialNumber = null;
            try
            {
                ManagementObjectSearcher moSearch = new ManagementObjectSearcher(@"root\CIMV2",  "SELECT * FROM Win32_DiskDrive");
                // Each drive overwrites the value, so with several drives the last one enumerated
                // wins. A null SerialNumber throws on ToString, which ends the loop with the
                // previous drive's value.
                foreach (ManagementObject wmi_HD in moSearch.Get())
                {
                    l_strSerialNumber = wmi_HD["SerialNumber"].ToString();
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError("HDDSerialNumber", "getSerialNumber", ex);
            }
            if (string.IsNullOrEmpty(l_strSerialNumber))
            {
                l_strSerialNumber = getNetworkAdapter();
            }

            return l_strSerialNumber;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getNetworkAdapter()
        {
            string l_strMacAddress = string.Empty;
            try
            {
                ManagementObjectSearcher moSearch = new ManagementObjectSearcher(@"root\CIMV2",
                    "SELECT * FROM Win32_NetworkAdapterConfiguration");
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = moSearch.Get();

                foreach (ManagementObject o in moc)
                {
                    // Only the first IP-enabled adapter's MAC is kept, but the loop still visits
                    // the later ones so each is disposed. If none qualifies, the result stays an
                    // empty string.
                    if (l_strMacAddress == string.Empty)
                    {
                        if ((bool)o["IPEnabled"] == true)
                        {
                            l_strMacAddress = o["MacAddress"].ToString();
                        }
                    }
                    o.Dispose();
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.LogError("HDDSerialNumber", "getNetworkAdapter", ex);
            }
            return l_strMacAddress;
        }
    }
}
