/*
 * Finds the COM port that Windows gave to one channel of an FTDI USB-serial device. The FTDI driver
 * lists each channel under HKLM\SYSTEM\CurrentControlSet\Enum\FTDIBUS as a key named
 * VID_xxxx+PID_xxxx+<serial number><channel letter>, whose instance keys hold a Device Parameters
 * key with the PortName value ("COM5").
 */
using Microsoft.Win32;
using System;

namespace Belrador.Ftdi
{
    public static class BelradorFtdi
    {
        private const string FtdiBus = @"SYSTEM\CurrentControlSet\Enum\FTDIBUS";

        /// <summary>
        /// Returns the port number of the given channel of the device with the given serial
        /// number, or 0 where no such device is listed.
        /// </summary>
        public static byte GetPortFor(string serialNumber, FtdiChannel channel)
        {
            string deviceSuffix = "+" + serialNumber + (char)('A' + (int)channel);

            using (RegistryKey bus = Registry.LocalMachine.OpenSubKey(FtdiBus))
            {
                if (bus == null)
                    return 0;

                foreach (string deviceName in bus.GetSubKeyNames())
                {
                    if (!deviceName.EndsWith(deviceSuffix, StringComparison.OrdinalIgnoreCase))
                        continue;

                    using (RegistryKey device = bus.OpenSubKey(deviceName))
                    {
                        foreach (string instance in device.GetSubKeyNames())
                        {
                            using (RegistryKey parameters = device.OpenSubKey(instance + @"\Device Parameters"))
                            {
                                string portName = parameters?.GetValue("PortName") as string;
                                byte port;

                                if (portName != null && portName.StartsWith("COM", StringComparison.OrdinalIgnoreCase) &&
                                    byte.TryParse(portName.Substring(3), out port))
                                    return port;
                            }
                        }
                    }
                }
            }

            return 0;
        }
    }
}
