// Stand-in for the Windows shell browser controls (GongSolutions.Shell): a folder tree and a file
// view over the real file system, as there is no Windows shell here.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace GongSolutions.Shell
{
    /// <summary>
    /// A file or folder of the file system.
    /// </summary>
    public class ShellItem
    {
        public ShellItem(string pPath)
        {
            FileSystemPath = Path.GetFullPath(pPath);
        }

        public string FileSystemPath { get; }

        /// <summary>
        /// Always true in this stub, since every item is built from a file-system path. In
        /// GongSolutions.Shell it is false for virtual shell items such as the Control Panel.
        /// </summary>
        public bool IsFileSystem => true;

        public bool IsFolder => Directory.Exists(FileSystemPath);

        public string DisplayName => Path.GetFileName(FileSystemPath.TrimEnd(Path.DirectorySeparatorChar)) is string name && name.Length > 0 ? name : FileSystemPath;

        public override string ToString()
        {
            return DisplayName;
        }
    }

    public class FilterItemEventArgs : EventArgs
    {
        public FilterItemEventArgs(ShellItem pItem)
        {
            Item = pItem;
        }

        public ShellItem Item { get; }
        public bool Include { get; set; } = true;
    }

    public delegate void FilterItemEventHandler(object sender, FilterItemEventArgs e);

    /// <summary>
    /// The files of one folder; FilterItem decides per file whether it is listed.
    /// </summary>
    public class ShellView : ListView
    {
        public ShellView()
        {
            View = View.List;
        }

        public StatusBar StatusBar { get; set; }

        public ShellItem CurrentFolder { get; private set; }

        public event FilterItemEventHandler FilterItem;

        public void Navigate(ShellItem pFolder)
        {
            CurrentFolder = pFolder;
            BeginUpdate();
            Items.Clear();
            if (pFolder != null && pFolder.IsFolder)
            {
                // Only files are listed here, while the GongSolutions.Shell view, which hosts the
                // Windows shell view, also shows a folder's subfolders.
                foreach (string file in Directory.GetFiles(pFolder.FileSystemPath).OrderBy(a => a, StringComparer.CurrentCultureIgnoreCase))
                {
                    var item = new ShellItem(file);
                    var args = new FilterItemEventArgs(item);
                    FilterItem?.Invoke(this, args);
                    if (args.Include) Items.Add(new ListViewItem(item.DisplayName) { Tag = item, ToolTipText = item.FileSystemPath });
                }
            }
            EndUpdate();
        }
    }

    /// <summary>
    /// The folders under RootFolder; selecting one shows its files in the ShellView.
    /// </summary>
    public class ShellTreeView : TreeView
    {
        private ShellItem _rootFolder;

        public ShellTreeView()
        {
            // The tree starts at the root of the current directory's drive here, while in
            // GongSolutions.Shell it starts at the desktop.
            RootFolder = new ShellItem(Path.GetPathRoot(Environment.CurrentDirectory));
        }

        public ShellView ShellView { get; set; }

        public ShellItem RootFolder
        {
            get { return _rootFolder; }
            set
            {
                _rootFolder = value;
                Nodes.Clear();
                Nodes.Add(CreateNode(value));
            }
        }

        /// <summary>
        /// The selected folder; setting it expands the tree down to it when it lies under RootFolder.
        /// </summary>
        public ShellItem SelectedFolder
        {
            get { return SelectedNode?.Tag as ShellItem; }
            set
            {
                TreeNode node = Nodes.Count > 0 ? Nodes[0] : null;
                string target = value.FileSystemPath.TrimEnd(Path.DirectorySeparatorChar);
                while (node != null && !string.Equals(((ShellItem)node.Tag).FileSystemPath.TrimEnd(Path.DirectorySeparatorChar), target, StringComparison.OrdinalIgnoreCase))
                {
                    node.Expand();
                    node = node.Nodes.Cast<TreeNode>().FirstOrDefault(a => target.StartsWith(((ShellItem)a.Tag).FileSystemPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(((ShellItem)a.Tag).FileSystemPath, target, StringComparison.OrdinalIgnoreCase));
                }
                if (node != null) SelectedNode = node;
                else ShellView?.Navigate(value);
            }
        }

        private static TreeNode CreateNode(ShellItem pFolder)
        {
            var node = new TreeNode(pFolder.DisplayName) { Tag = pFolder };
            node.Nodes.Add(new TreeNode());
            return node;
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
            {
                e.Node.Nodes.Clear();
                try
                {
                    foreach (string folder in Directory.GetDirectories(((ShellItem)e.Node.Tag).FileSystemPath).OrderBy(a => a, StringComparer.CurrentCultureIgnoreCase))
                        e.Node.Nodes.Add(CreateNode(new ShellItem(folder)));
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            ShellView?.Navigate((ShellItem)e.Node.Tag);
        }
    }
}
