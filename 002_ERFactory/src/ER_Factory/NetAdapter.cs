/*
 * Returns the physical address of the first network interface whose registry Connection entry has
 * a PnpInstanceID starting with "PCI", or an empty string if none does. Interfaces are checked in
 * the order GetAllNetworkInterfaces returns them.
 */
using DevExpress.XtraEditors;
using System;
using System.Management;
using System.Net.NetworkInformation;

namespace ER_Factory
{
    class NetAdapter
    {
        //获取物理地址
        public static string ShowNetworkInterfaceMessage()
        {
            NetworkInterface[] computerProperties = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface ni in computerProperties)
            {
                string name = "Disabled";
                string path = @"SYSTEM\CurrentControlSet\Control\Network\{4D36E972-E325-11CE-BFC1-08002bE10318}\" + ni.Id + @"\Connection";
                // Adapters without a Connection key are skipped.
                var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(path, false);
                if (key != null)
                {
                    string PnpInstanceID = key.GetValue("PnpInstanceID", "").ToString();
                    int MediaSubType = Convert.ToInt32(key.GetValue("MediaSubType", 0));

                    // Length above 3 guards Substring, so an ID of exactly "PCI" fails;
                    // "PCI\VEN_..." passes.
                    if (PnpInstanceID.Length > 3 &&
                        PnpInstanceID.Substring(0, 3) == "PCI")
                    {
                        name = "Ethernet";
                        // The first match ends the search; the address comes back as hex digits
                        // with no separators.
                        return ni.GetPhysicalAddress().ToString();
                    }
                    else if (MediaSubType == 1)
                        name = "Wireless";
                    else if (MediaSubType == 2)
                        name = "Mobile Broadband";
                }
            }
            // Also reached when the machine has no interfaces at all.
            return "";
        }
    }
}
