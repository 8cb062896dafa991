/*
 * Watches a USB HID keypad and raises the configured hardware action for each key that goes down.
 * Start opens the first matching device and starts a background thread whose Read loop blocks on
 * reports, turns each report into new key presses with PressedKeys, maps them through GetAction
 * and raises them on the scheduler given to Start. Stop clears _running and disposes the stream to
 * end that loop, and _status holds the text that GetStatus returns.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using HidSharp;
using JalleRio.Alnofen.CarmenSystem.Configuration;

namespace JalleRio.Alnofen.CarmenSystem.Hardware.XKeys
{
    /// <summary>
    /// An X-keys keypad (HID, vendor P.I. Engineering): a pressed key raises the action that the
    /// configuration assigns to it (XKeysSection Key0 to Key30, the text of a HardwareActionData).
    /// </summary>
    public class XKeysControl : HardwareControlAbstract
    {
        private const int VendorId = 0x05F3;
        private const int FirstKeyByte = 3;

        private HidStream _stream;
        private Thread _reader;
        private volatile bool _running;
        private byte[] _previous;
        private string _status = "Niet gestart";

        public override void Init()
        {
            _status = ServerConfiguration.Default.XKeysSection.Enabled ? "Niet verbonden" : "Uitgeschakeld";
        }

        public override void Start(TaskScheduler TaskSchedulerUI)
        {
            var section = ServerConfiguration.Default.XKeysSection;
            if (!section.Enabled) return;
            // A configured product id of 0 accepts any device of the vendor; otherwise the first
            // device with that product id is taken.
            HidDevice device = DeviceList.Local.GetHidDevices(VendorId).FirstOrDefault(d => section.HardwarePid == 0 || d.ProductID == section.HardwarePid);
            if (device == null || !device.TryOpen(out _stream))
            {
                _status = "X-keys niet gevonden";
                return;
            }
            _status = "Verbonden met " + device.GetProductName();
            _running = true;
            _reader = new Thread(() => Read(TaskSchedulerUI)) { IsBackground = true, Name = "X-keys" };
            _reader.Start();
        }

        private void Read(TaskScheduler pScheduler)
        {
            _stream.ReadTimeout = Timeout.Infinite;
            while (_running)
            {
                byte[] report;
                try
                {
                    report = _stream.Read();
                }
                catch (Exception)
                {
                    // When the read fails after Stop, _running is already false and the stopped
                    // text stays; only a failure while running sets the disconnected text.
                    if (_running) _status = "X-keys verbinding verbroken";
                    return;
                }
                foreach (int key in PressedKeys(report))
                {
                    HardwareActionData action = GetAction(key);
                    if (action != null)
                        Task.Factory.StartNew(() => DoInputSignalEvent(action), CancellationToken.None, TaskCreationOptions.None, pScheduler ?? TaskScheduler.Default);
                }
            }
        }

        /// <summary>
        /// The keys that went down since the previous report: each byte from the fourth on holds
        /// eight keys, the first key in bit 0.
        /// </summary>
        public int[] PressedKeys(byte[] pReport)
        {
            var pressed = new System.Collections.Generic.List<int>();
            for (int i = FirstKeyByte; i < pReport.Length; i++)
            {
                // A byte missing from the previous report counts as all released, so on the first
                // report every set bit is a press.
                byte before = _previous != null && i < _previous.Length ? _previous[i] : (byte)0;
                for (int bit = 0; bit < 8; bit++)
                {
                    // Only a bit going from 0 to 1 counts: byte 3 changing from 0x01 to 0x05
                    // yields bit 2, key 2, and bit 0 of byte 4 is key 8.
                    if ((pReport[i] & (1 << bit)) != 0 && (before & (1 << bit)) == 0)
                        pressed.Add((i - FirstKeyByte) * 8 + bit);
                }
            }
            _previous = pReport;
            return pressed.ToArray();
        }

        /// <summary>
        /// The action that key pKey is set to, or null for a key without one.
        /// </summary>
        public static HardwareActionData GetAction(int pKey)
        {
            // Only keys 0 to 30 have configuration entries; a higher key, empty text or text
            // matching no action's ToString gives null.
            if (pKey < 0 || pKey > 30) return null;
            string text = ServerConfiguration.Default.XKeysSection.GetKeyValue(pKey);
            return string.IsNullOrEmpty(text) ? null : HardwareActionData.GetAllActions().FirstOrDefault(a => a.ToString() == text);
        }

        public override void Stop()
        {
            _running = false;
            _stream?.Dispose();
            _stream = null;
            if (ServerConfiguration.Default.XKeysSection.Enabled) _status = "Gestopt";
        }

        public override string GetStatus()
        {
            return _status;
        }
    }
}
