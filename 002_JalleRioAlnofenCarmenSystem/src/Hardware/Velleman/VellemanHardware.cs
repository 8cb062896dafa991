using System;
using System.Linq;
using System.Threading.Tasks;
using HidSharp;
using JalleRio.Alnofen.CarmenSystem.Configuration;

namespace JalleRio.Alnofen.CarmenSystem.Hardware.Velleman
{
    /// <summary>
    /// The Velleman USB interface board (K8055 / VM110): eight digital outputs and two analogue
    /// outputs that the actions set. The board is a HID device; without one the outputs are only
    /// remembered.
    /// </summary>
    public class VellemanHardware : HardwareControlAbstract
    {
        private const int VendorId = 0x10CF;
        private const int FirstProductId = 0x5500;
        private const byte CommandSetOutputs = 5;

        private HidStream _stream;
        private string _status = "Niet gestart";

        /// <summary>
        /// The digital outputs as bits (output 1 is bit 0) and the two analogue outputs, 0 to 255.
        /// </summary>
        public byte DigitalOutputs { get; private set; }
        public byte[] AnalogOutputs { get; } = new byte[2];

        public override void Init()
        {
            _status = ServerConfiguration.Default.VellemanHardwareSection.Enabled ? "Niet verbonden" : "Uitgeschakeld";
        }

        public override void Start(TaskScheduler TaskSchedulerUI)
        {
            if (!ServerConfiguration.Default.VellemanHardwareSection.Enabled) return;
            HidDevice device = DeviceList.Local.GetHidDevices(VendorId).FirstOrDefault(d => d.ProductID >= FirstProductId && d.ProductID <= FirstProductId + 3);
            if (device == null || !device.TryOpen(out _stream))
            {
                _status = "Velleman kaart niet gevonden";
                return;
            }
            _status = string.Format("Verbonden met kaart {0}", device.ProductID - FirstProductId);
            SendOutputs();
        }

        public override void Stop()
        {
            _stream?.Dispose();
            _stream = null;
            if (ServerConfiguration.Default.VellemanHardwareSection.Enabled) _status = "Gestopt";
        }

        public override string GetStatus()
        {
            return _status;
        }

        /// <summary>
        /// Turns digital output pChannel (1 to 8) on or off.
        /// </summary>
        public void SetDigitalChannel(int pChannel, bool pOn)
        {
            if (pChannel < 1 || pChannel > 8) throw new ArgumentOutOfRangeException(nameof(pChannel));
            byte mask = (byte)(1 << (pChannel - 1));
            DigitalOutputs = pOn ? (byte)(DigitalOutputs | mask) : (byte)(DigitalOutputs & ~mask);
            SendOutputs();
        }

        /// <summary>
        /// Sets analogue output pChannel (1 or 2) to pValue (0 to 255).
        /// </summary>
        public void SetAnalogChannel(int pChannel, int pValue)
        {
            if (pChannel < 1 || pChannel > 2) throw new ArgumentOutOfRangeException(nameof(pChannel));
            AnalogOutputs[pChannel - 1] = (byte)Math.Max(0, Math.Min(255, pValue));
            SendOutputs();
        }

        private void SendOutputs()
        {
            if (_stream == null) return;
            var report = new byte[9];
            report[1] = CommandSetOutputs;
            report[2] = DigitalOutputs;
            report[3] = AnalogOutputs[0];
            report[4] = AnalogOutputs[1];
            try
            {
                _stream.Write(report);
            }
            catch (Exception ex)
            {
                _status = "Fout: " + ex.Message;
            }
        }
    }
}
