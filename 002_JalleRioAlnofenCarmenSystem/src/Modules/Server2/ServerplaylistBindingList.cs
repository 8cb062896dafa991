/*
 * A BindingList of server playlist entries that runs every add, change and remove on the
 * FormAutomaat UI thread and then raises ServerplaylistChangedEvent. Change and remove
 * notifications go out only for entries with ShowOnUserInterface set. Adding an entry, or calling
 * ShoWOnUserInterface after the flag flips, reports the entry as added when the flag is true and
 * as deleted when it is false.
 */
using System.ComponentModel;
using System.Windows.Forms;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2
{
    public class ServerplaylistBindingList<T> : BindingList<T> where T : serverplaylistData
    {
        public delegate void ServerplaylistChangedDelegate(serverplaylistData pSrvData, ListChangedType Type, string PropertyName);

        public event ServerplaylistChangedDelegate ServerplaylistChangedEvent;

        public void AddPlaylistItem(serverplaylistData pSrvData)
        {
            // Invoke is synchronous, so the caller waits until the item is in the list and the
            // event has fired.
            ServerData.Default.FormAutomaat.Invoke((MethodInvoker)delegate
            {
                Add(pSrvData as T);
                ShoWOnUserInterface(pSrvData);
            });
        }

        public void ShoWOnUserInterface(serverplaylistData pSrvData)
        {
            // The ShowOnUserInterface property also changes on the server's threads.
            if (ServerData.Default.FormAutomaat.InvokeRequired)
            {
                // Calls itself again on the UI thread and returns, so the event below always runs
                // on that thread. When the call already comes from the UI thread, as it does from
                // AddPlaylistItem, the event is raised directly.
                ServerData.Default.FormAutomaat.Invoke((MethodInvoker)(() => ShoWOnUserInterface(pSrvData)));
                return;
            }
            if (pSrvData.ShowOnUserInterface)
            {
                // The event is raised without a null check, so at least one handler must be
                // subscribed before any add, change or remove.
                ServerplaylistChangedEvent(pSrvData, ListChangedType.ItemAdded, null);
                return;
            }

            ServerplaylistChangedEvent(pSrvData, ListChangedType.ItemDeleted, null);
        }

        public void ChangedDataPlaylistItem(serverplaylistData pSrvData, string PropertyName)
        {
            ServerData.Default.FormAutomaat.Invoke((MethodInvoker)delegate
            {
                // The entry must already be in the list so that IndexOf gives a valid index for
                // ResetItem.
                int index = IndexOf(pSrvData as T);
                // ResetItem raises the list's own ItemChanged notification for bound controls,
                // separate from the custom event below.
                ResetItem(index);
                if (pSrvData.ShowOnUserInterface)
                {
                    ServerplaylistChangedEvent(pSrvData, ListChangedType.ItemChanged, PropertyName);
                }
            });
        }

        public void RemovePlaylistItem(serverplaylistData pSrvData)
        {
            ServerData.Default.FormAutomaat.Invoke((MethodInvoker)delegate
            {
                // Remove returns false and changes nothing when the entry is absent, but the event
                // below is still raised if the flag is set.
                Remove(pSrvData as T);
                if (pSrvData.ShowOnUserInterface)
                {
                    ServerplaylistChangedEvent(pSrvData, ListChangedType.ItemDeleted, null);
                }
            });
        }
    }
}
