// Stand-in for the operating system's list of USB mass-storage drives, which the device's
// mass-storage upgrade path looks for. This machine has no such drive to offer: the list is empty.
using System.Collections.Generic;

namespace PWGCOMMAND
{
    public class USBDeviceInfo
    {
        public string pnpDeviceID;
        public string nome;

        public static List<USBDeviceInfo> GetUSBDevices()
        {
            return new List<USBDeviceInfo>();
        }
    }
}
