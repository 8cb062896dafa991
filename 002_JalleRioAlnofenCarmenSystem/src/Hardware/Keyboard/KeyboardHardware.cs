using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Configuration.ServerConfig;

namespace JalleRio.Alnofen.CarmenSystem.Hardware.Keyboard
{
    /// <summary>
    /// Keys pressed in the program's windows raise the action that KeyboardSection maps their key
    /// code to (the text of a HardwareActionData).
    /// </summary>
    public class KeyboardHardware : HardwareControlAbstract, IMessageFilter
    {
        private const int WM_KEYDOWN = 0x100;
        private bool _started;
        private string _status = "Niet gestart";

        public override void Init()
        {
            _status = ServerConfiguration.Default.KeyboardSection.Enabled ? "Klaar" : "Uitgeschakeld";
        }

        public override void Start(TaskScheduler TaskSchedulerUI)
        {
            if (!ServerConfiguration.Default.KeyboardSection.Enabled || _started) return;
            Application.AddMessageFilter(this);
            _started = true;
            _status = "Actief";
        }

        public override void Stop()
        {
            if (!_started) return;
            Application.RemoveMessageFilter(this);
            _started = false;
            _status = "Gestopt";
        }

        public override string GetStatus()
        {
            return _status;
        }

        /// <summary>
        /// The action that key code pKeyCode is mapped to, or null.
        /// </summary>
        public static HardwareActionData GetAction(int pKeyCode)
        {
            KeyboardMap map = ServerConfiguration.Default.KeyboardSection.KeyboardMapping.Cast<KeyboardMap>().FirstOrDefault(a => a.KeyCode == pKeyCode);
            return map == null ? null : HardwareActionData.GetAllActions().FirstOrDefault(a => a.ToString() == map.Action);
        }

        /// <summary>
        /// A mapped key raises its action and is not passed on to the window.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_KEYDOWN) return false;
            HardwareActionData action = GetAction((int)m.WParam & (int)Keys.KeyCode);
            if (action == null) return false;
            DoInputSignalEvent(action);
            return true;
        }
    }
}
