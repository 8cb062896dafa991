// Stand-in for the DevComponents DotNetBar control library: its items (menu buttons and check
// items), the bars that show them, and the tab control.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// An item of a bar, menu or tab strip.
    /// </summary>
    public class BaseItem : Component
    {
        public BaseItem()
        {
            SubItems = new SubItemsCollection();
        }

        private string _name;
        private string _text;

        /// <summary>
        /// The buttons and menu entries that show this item; they follow its name and text.
        /// </summary>
        internal readonly System.Collections.Generic.List<ToolStripItem> Views = new System.Collections.Generic.List<ToolStripItem>();

        public string Name
        {
            get { return _name; }
            set { _name = value; foreach (ToolStripItem view in Views) view.Name = value; }
        }

        public virtual string Text
        {
            get { return _text; }
            set { _text = value; foreach (ToolStripItem view in Views) view.Text = value; }
        }
        public bool GlobalItem { get; set; }
        public bool BeginGroup { get; set; }
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public SubItemsCollection SubItems { get; }

        public event EventHandler Click;

        /// <summary>
        /// Raises Click, as a click on the item's menu entry or button does.
        /// </summary>
        public void RaiseClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The menu entry that shows this item.
        /// </summary>
        internal virtual ToolStripItem CreateToolStripItem()
        {
            var item = new ToolStripMenuItem(Text, (this as ButtonItem)?.Image) { Name = Name, Visible = Visible };
            Views.Add(item);
            item.Click += (s, e) => RaiseClick();
            foreach (BaseItem sub in SubItems)
            {
                if (sub.BeginGroup) item.DropDownItems.Add(new ToolStripSeparator());
                item.DropDownItems.Add(sub.CreateToolStripItem());
            }
            return item;
        }

        internal static ContextMenuStrip CreateMenu(IEnumerable pItems)
        {
            var menu = new ContextMenuStrip();
            foreach (BaseItem item in pItems)
            {
                if (item.BeginGroup && menu.Items.Count > 0) menu.Items.Add(new ToolStripSeparator());
                menu.Items.Add(item.CreateToolStripItem());
            }
            return menu;
        }
    }

    public class ButtonItem : BaseItem
    {
        public ButtonItem()
        {
        }

        public ButtonItem(string pName, string pText)
        {
            Name = pName;
            Text = pText;
        }

        private Image _image;

        public bool AutoExpandOnClick { get; set; }

        public Image Image
        {
            get { return _image; }
            set { _image = value; foreach (ToolStripItem view in Views) view.Image = value; }
        }
        public int ImagePaddingHorizontal { get; set; }
    }

    /// <summary>
    /// A menu entry with a check mark.
    /// </summary>
    public class CheckBoxItem : BaseItem
    {
        private bool _checked;

        public bool AutoCollapseOnClick { get; set; } = true;

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value) return;
                _checked = value;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler CheckedChanged;

        internal override ToolStripItem CreateToolStripItem()
        {
            var item = new ToolStripMenuItem(Text) { Name = Name, Checked = Checked, CheckOnClick = true, Visible = Visible };
            item.CheckedChanged += (s, e) => Checked = item.Checked;
            return item;
        }
    }

    public class SubItemsCollection : CollectionBase
    {
        public BaseItem this[int pIndex] => (BaseItem)List[pIndex];

        public int Add(BaseItem pItem)
        {
            return List.Add(pItem);
        }

        public void AddRange(BaseItem[] pItems)
        {
            foreach (BaseItem item in pItems) List.Add(item);
        }
    }

    /// <summary>
    /// A tool bar that shows its items as buttons.
    /// </summary>
    public class Bar : ToolStrip, ISupportInitialize
    {
        public Bar()
        {
            Items = new BarItems(this);
        }

        public new BarItems Items { get; }
        public bool Stretch { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }

        public class BarItems : SubItemsCollection
        {
            private readonly Bar _bar;

            internal BarItems(Bar pBar)
            {
                _bar = pBar;
            }

            protected override void OnInsertComplete(int index, object value)
            {
                var item = (BaseItem)value;
                var button = new ToolStripButton(item.Text, (item as ButtonItem)?.Image) { Name = item.Name };
                item.Views.Add(button);
                button.Click += (s, e) => item.RaiseClick();
                ((ToolStrip)_bar).Items.Insert(index, button);
            }
        }
    }

    /// <summary>
    /// Holds context menus: SetContextMenuEx opens an item's sub items on a right click of a control.
    /// The bar itself is not shown.
    /// </summary>
    public class ContextMenuBar : Bar
    {
        public ContextMenuBar()
        {
            Visible = false;
        }

        public eDockSide DockSide { get; set; }
        public bool IsMaximized { get; set; }

        private readonly System.Collections.Generic.Dictionary<Control, BaseItem> _menus = new System.Collections.Generic.Dictionary<Control, BaseItem>();

        public void SetContextMenuEx(Control pControl, BaseItem pItem)
        {
            _menus[pControl] = pItem;
            pControl.ContextMenuStrip = pItem == null ? null : BaseItem.CreateMenu(pItem.SubItems);
        }

        /// <summary>
        /// A designer gives the menus before their items: they are made again once all are there.
        /// </summary>
        public override void EndInit()
        {
            foreach (var menu in _menus.ToArray())
                SetContextMenuEx(menu.Key, menu.Value);
        }
    }

    public class SuperTabControlBox : BaseItem
    {
        public BaseItem CloseBox { get; } = new BaseItem();
        public BaseItem MenuBox { get; } = new BaseItem();
    }

    /// <summary>
    /// Tabs, each showing the panel attached to it.
    /// </summary>
    public class SuperTabControl : TabControl, ISupportInitialize
    {
        public SuperTabControl()
        {
            Tabs = new TabItems(this);
        }

        protected override Control.ControlCollection CreateControlsInstance()
        {
            return new PanelsCollection(this);
        }

        /// <summary>
        /// Tab panels join the tab page of their item, not the control itself.
        /// </summary>
        public class PanelsCollection : TabControl.ControlCollection
        {
            public PanelsCollection(TabControl pOwner) : base(pOwner)
            {
            }

            public override void Add(Control value)
            {
                if (!(value is SuperTabControlPanel)) base.Add(value);
            }
        }

        public SuperTabControlBox ControlBox { get; } = new SuperTabControlBox();
        public bool ReorderTabsEnabled { get; set; }
        public Font SelectedTabFont { get; set; }
        public Font TabFont { get; set; }
        public int SelectedTabIndex
        {
            get { return SelectedIndex; }
            set { if (value < TabCount) SelectedIndex = value; }
        }
        public eTabStripAlignment TabAlignment
        {
            get { return (eTabStripAlignment)Alignment; }
            set { Alignment = (TabAlignment)value; }
        }
        /// <summary>
        /// TabsVisible is only stored here, so the tab strip stays shown when it is false, whereas
        /// DotNetBar hides the tabs then.
        /// </summary>
        public bool TabsVisible { get; set; } = true;
        public TabItems Tabs { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public class TabItems : SubItemsCollection
        {
            private readonly SuperTabControl _control;

            internal TabItems(SuperTabControl pControl)
            {
                _control = pControl;
            }

            protected override void OnInsertComplete(int index, object value)
            {
                var item = (SuperTabItem)value;
                var page = new TabPage(item.Text) { Name = item.Name };
                if (item.AttachedControl != null)
                {
                    item.AttachedControl.Dock = DockStyle.Fill;
                    page.Controls.Add(item.AttachedControl);
                }
                item.Page = page;
                _control.TabPages.Insert(index, page);
            }
        }
    }

    public class SuperTabControlPanel : Panel
    {
        public SuperTabItem TabItem { get; set; }
    }

    public class SuperTabItem : BaseItem
    {
        internal TabPage Page;

        private Control _attachedControl;

        public Control AttachedControl
        {
            get { return _attachedControl; }
            set
            {
                _attachedControl = value;
                if (Page == null || value == null) return;
                value.Dock = DockStyle.Fill;
                Page.Controls.Add(value);
            }
        }
        /// <summary>
        /// The image is only kept here and never drawn on the tab page, while a DotNetBar tab shows
        /// its Image.
        /// </summary>
        public Image Image { get; set; }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; if (Page != null) Page.Text = value; }
        }
    }
}
