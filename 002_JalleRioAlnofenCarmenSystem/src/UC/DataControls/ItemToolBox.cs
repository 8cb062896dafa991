/*
 * Hosts the tracks list, the jingles list and a shell file browser in one tabbed control, and uses
 * ShowType at load time to decide which of them are shown. Both lists' loading-done and
 * double-click events are re-raised from this control, with the double-click tagged by audio item
 * type, so a host subscribes here rather than to the grids. ShowType and DragDropEnabled must be
 * set before the control loads, because OnLoad reads them only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalleRio.Alnofen.CarmenSystem.Audio;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Support;
using System.Windows.Forms;


namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls
{
    public partial class ItemToolBox : UserControl
    {
        /// <summary>
        /// All shows the tab strip with both lists and the file browser; Tracks or Jingles shows
        /// only that one list, with no tabs.
        /// </summary>
        public enum ShowTypeEnum
        {
            All,
            Tracks,
            Jingles
        }

        public event LoadingDoneDelegate LoadingDoneEvent;
        public event ToolboxItemDoubleClickDelegate ToolboxItemDoubleClickEvent;

        public ItemToolBox()
        {
            InitializeComponent();
            
            // Both lists feed the same handler, so LoadingDoneEvent fires whenever either list
            // reports it is done; the sender tells them apart.
            DatagridlistJingles.LoadingDoneEvent += new LoadingDoneDelegate(LoadingDoneEventFromList);
            DatagridlistTracks.LoadingDoneEvent += new LoadingDoneDelegate(LoadingDoneEventFromList);          
            
        }

        private void LoadingDoneEventFromList(object sender )
        {
            if (LoadingDoneEvent != null)
                LoadingDoneEvent(sender);
        }

        protected override void OnLoad(EventArgs e )
        {

            base.OnLoad(e);

            // At design time the control stays as laid out, and configuration and shell folders
            // are not touched.
            if (DevelopmentHelper.IsDesignMode)
                return;

            // For example, with ShowType Jingles the strip, the tracks list and the Explorer tab
            // are hidden, leaving only the jingles list.
            superTabControl1.TabsVisible = ShowType == ItemToolBox.ShowTypeEnum.All;

            DatagridlistJingles.Visible = ShowType == ItemToolBox.ShowTypeEnum.All  || ShowType == ItemToolBox.ShowTypeEnum.Jingles;
            DatagridlistTracks.Visible = ShowType == ItemToolBox.ShowTypeEnum.All || ShowType == ItemToolBox.ShowTypeEnum.Tracks;

            superTabItemTracks.Visible = ShowType == ItemToolBox.ShowTypeEnum.All || ShowType == ItemToolBox.ShowTypeEnum.Tracks;
            superTabItemJingles .Visible = ShowType == ItemToolBox.ShowTypeEnum.All || ShowType == ItemToolBox.ShowTypeEnum.Jingles;
            superTabItemExplorer.Visible = ShowType == ItemToolBox.ShowTypeEnum.All;
                      
            DatagridlistTracks.Type = global::Alnofen.DataModel.TypeAudioItemsEnum.Track;
            // The flag is copied only here, so changing DragDropEnabled after load does not reach
            // the lists.
            DatagridlistTracks.DragDropEnabled  = DragDropEnabled;

            DatagridlistJingles.Type = global::Alnofen.DataModel.TypeAudioItemsEnum.Jingle;
            DatagridlistJingles.DragDropEnabled = DragDropEnabled;

            // Each list gets its own handler so that the re-raised event can carry that list's
            // audio item type.
            DatagridlistTracks.ToolboxItemDoubleClickEvent += new DatagridToolboxItemDoubleClickDelegate(DatagridlistTracks_ToolboxItemDoubleClickEvent);
            DatagridlistJingles.ToolboxItemDoubleClickEvent += new DatagridToolboxItemDoubleClickDelegate(DatagridlistJingles_ToolboxItemDoubleClickEvent);

            if (ShowType == ShowTypeEnum.All) 
            {
                shellView1.FilterItem += new GongSolutions.Shell.FilterItemEventHandler(ShellView1_FilterItem);

                if (!string.IsNullOrEmpty(ServerConfiguration.Default.LiveSection.FileExplorerStartFolder))
                {
                    // Each step has its own catch, so a start folder that cannot be selected is
                    // still tried as root, and neither failure stops the load.
                    try
                    {
                        shellTreeView1.SelectedFolder = new GongSolutions.Shell.ShellItem(ServerConfiguration.Default.LiveSection.FileExplorerStartFolder);

                    }
                    catch { }

                    try 
                    {
                    if (ServerConfiguration.Default.LiveSection.FileExplorerStartFolderIsRoot)
                        shellTreeView1.RootFolder = new GongSolutions.Shell.ShellItem(ServerConfiguration.Default.LiveSection.FileExplorerStartFolder);
                    }
                    catch { }
                }
            }
        }

        private void DatagridlistJingles_ToolboxItemDoubleClickEvent(object sender, object item)
        {
            // Null items from a grid are dropped, so subscribers always receive an item.
            if (item != null && ToolboxItemDoubleClickEvent != null)
                ToolboxItemDoubleClickEvent(sender, global::Alnofen.DataModel.TypeAudioItemsEnum.Jingle, item);
        }

        private void DatagridlistTracks_ToolboxItemDoubleClickEvent(object sender, object item)
        {
            if (item != null && ToolboxItemDoubleClickEvent != null)
                ToolboxItemDoubleClickEvent(sender, global::Alnofen.DataModel.TypeAudioItemsEnum.Track , item);
        }

        /// <summary>
        /// Prefers the tracks list whenever that grid is visible, then the jingles list, and
        /// otherwise returns null.
        /// </summary>
        public List<object> Selected
        {
            get
            {
                if (DatagridlistTracks.Visible)
                    return DatagridlistTracks.Selected;

                if (DatagridlistJingles.Visible)
                    return DatagridlistJingles.Selected;

                return null;

            }
        }

        /// <summary>
        /// Uses the same order as Selected, and only one list is changed.
        /// </summary>
        public void RemoveSelected()
        {
            if (DatagridlistTracks.Visible)
            {
                DatagridlistTracks.RemoveSelected();
                return;
            }

            if (DatagridlistJingles.Visible)
                DatagridlistJingles.RemoveSelected();
        }

        private void ShellView1_FilterItem(object sender, GongSolutions.Shell.FilterItemEventArgs e)
        {
            try
            {
                // Virtual shell items always pass. File system items, folders included, pass only
                // when their path ends with a listed audio extension, ignoring case; for example,
                // if the list holds ".mp3", then "song.MP3" is shown.
                e.Include = !e.Item.IsFileSystem ||
                             ((e.Item.IsFileSystem && AudioFiles.AudioFileExtensions.Any(b => e.Item.FileSystemPath.EndsWith(b, StringComparison.InvariantCultureIgnoreCase))));

            }
            catch
            {
                // An item whose properties throw is hidden instead of breaking the view.
                e.Include = false;
            }
        }

        public void RefreshPlaylistItems()
        {
            // Reloads only the lists this ShowType shows; in All mode the jingles load first.
            if (ShowType == ItemToolBox.ShowTypeEnum.All || ShowType == ItemToolBox.ShowTypeEnum.Jingles)
                DatagridlistJingles.LoadData();
                  
            if (ShowType == ItemToolBox.ShowTypeEnum.All || ShowType == ItemToolBox.ShowTypeEnum.Tracks)
                DatagridlistTracks.LoadData ();

        }

        [System.ComponentModel.Browsable(true)]
        public ItemToolBox.ShowTypeEnum ShowType { get; set; }

        /// <summary>
        /// Passes straight through to the tracks list; the jingles list keeps its own setting.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public bool IncludeTrackBewaarTracks
        {
            get
            {
                return DatagridlistTracks.IncludeTrackBewaarTracks;
            }
            set
            {
                DatagridlistTracks.IncludeTrackBewaarTracks = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public bool DragDropEnabled { get; set; }
        
        /// <summary>
        /// Only Tracks mode exposes a binding source; All and Jingles return null, so callers must
        /// check.
        /// </summary>
        public BindingSource GetBindingSource()
        {
            if (ShowType == ItemToolBox.ShowTypeEnum.Tracks)
                return DatagridlistTracks.GetBindingSource();

            return null;
        } 
    }
}
