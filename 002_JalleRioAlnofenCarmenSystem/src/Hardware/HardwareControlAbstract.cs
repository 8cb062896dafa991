/*
 * Base for hardware input devices: subclasses implement the Init/Start/Stop/GetStatus lifecycle
 * and call DoInputSignalEvent to raise InputSignalEvent with the decoded action.
 */
using System.Threading.Tasks;

namespace JalleRio.Alnofen.CarmenSystem.Hardware
{
    public abstract class HardwareControlAbstract
    {
        public abstract void Init();
        public abstract void Start(TaskScheduler TaskSchedulerUI);
        public abstract void Stop();


        public abstract string GetStatus();

        public event InputSignalDelegate InputSignalEvent;
        internal void DoInputSignalEvent(HardwareActionData pHardwareActionData)
        {
            InputSignalEvent(this, pHardwareActionData);
        }
    }
}
