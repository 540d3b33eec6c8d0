// Replacement for the HidLibrary members that PWGCommand calls. Instead of USB HID devices it
// lists the device stand-ins (DeviceStandIn.Device) and hands each 65-byte report to them.
using System;
using System.Collections.Generic;
using System.Linq;
using DeviceStandIn;

namespace HidLibrary
{
    public class HidDevices
    {
        public static IEnumerable<HidDevice> Enumerate(int vendorId, params int[] productIds)
        {
            return Device.Attached().Select(d => new HidDevice(d));
        }
    }

    public class HidDevice
    {
        public enum DeviceMode
        {
            NonOverlapped = 0,
            Overlapped = 1,
        }

        readonly Device device;
        readonly List<byte> frame = new List<byte>();
        readonly Queue<byte[]> reports = new Queue<byte[]>();

        internal HidDevice(Device device)
        {
            this.device = device;
        }

        public void OpenDevice(DeviceMode readMode, DeviceMode writeMode)
        {
        }

        public bool IsConnected
        {
            get { return device.IsAttached; }
        }

        /// <summary>
        /// Takes one output report (report id, then 64 bytes); once the frame that its header
        /// announces is complete, the device's answer waits in input reports.
        /// </summary>
        public bool Write(byte[] data)
        {
            frame.AddRange(data.Skip(1).Take(64));
            if (frame.Count < 4 || frame.Count < ((frame[2] << 8) | frame[3]) + 5)
                return true;
            byte[] answer = device.Answer(frame.ToArray());
            frame.Clear();
            for (int i = 0; i < answer.Length; i += 64)
            {
                var report = new byte[65];
                Array.Copy(answer, i, report, 1, Math.Min(64, answer.Length - i));
                reports.Enqueue(report);
            }
            return true;
        }

        public HidDeviceData Read(int timeout)
        {
            if (reports.Count == 0)
                return new HidDeviceData(HidDeviceData.ReadStatus.WaitTimedOut);
            return new HidDeviceData(reports.Dequeue(), HidDeviceData.ReadStatus.Success);
        }
    }

    public class HidDeviceData
    {
        public enum ReadStatus
        {
            Success = 0,
            WaitTimedOut = 1,
        }

        public HidDeviceData(ReadStatus status) : this(new byte[0], status)
        {
        }

        public HidDeviceData(byte[] data, ReadStatus status)
        {
            Data = data;
            Status = status;
        }

        public byte[] Data { get; private set; }

        public ReadStatus Status { get; private set; }
    }
}
