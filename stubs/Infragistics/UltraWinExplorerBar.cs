// Plain stand-in for Infragistics.Win.UltraWinExplorerBar: groups shown as bold headings followed by item buttons.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// Lays groups out top-down in a FlowLayoutPanel: each group adds a bold Label heading and each
    /// item a Button, and Rebuild clears and re-adds them all whenever groups or items are added or
    /// GroupSpacing or the font changes. A button click passes through its item's group to the bar,
    /// which raises ItemClick or ItemDoubleClick. Style, ViewStyle, UseOsThemes, ScrollBarLook,
    /// ColumnSpacing, ShowDefaultContextMenu and each item's Settings.Style are stored but change
    /// nothing.
    /// </summary>
    public enum ItemStyle { Default, Button }
    public enum UltraExplorerBarStyle { VisualStudio2005Toolbox, ExplorerBar, Listbar }
    public enum UltraExplorerBarViewStyle { VisualStudio2005, Default }

    public delegate void ItemClickEventHandler(object sender, ItemEventArgs e);
    public delegate void ItemDoubleClickEventHandler(object sender, ItemEventArgs e);

    public class ItemEventArgs : EventArgs
    {
        public ItemEventArgs(UltraExplorerBarItem item)
        {
            Item = item;
        }

        public UltraExplorerBarItem Item { get; }
    }

    public class UltraExplorerBar : FlowLayoutPanel, ISupportInitialize
    {
        private int groupSpacing;

        public UltraExplorerBar()
        {
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoScroll = true;
            Groups = new GroupsCollection(this);
        }

        public event ItemClickEventHandler ItemClick;
        public event ItemDoubleClickEventHandler ItemDoubleClick;

        public GroupsCollection Groups { get; }
        public int ColumnSpacing { get; set; }
        public ScrollBarLook ScrollBarLook { get; set; }
        public bool ShowDefaultContextMenu { get; set; }
        public UltraExplorerBarStyle Style { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public UltraExplorerBarViewStyle ViewStyle { get; set; }
        internal ToolTip ToolTip { get; } = new ToolTip();

        public int GroupSpacing
        {
            get { return groupSpacing; }
            set
            {
                groupSpacing = value;
                Rebuild();
            }
        }

        public UltraExplorerBarItem GetItemByKey(string key)
        {
            foreach (UltraExplorerBarGroup group in Groups)
            {
                foreach (UltraExplorerBarItem item in group.Items)
                {
                    if (item.Key == key)
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Every group is always laid out expanded, heading then all its items, because this stub
        /// has no collapsing, unlike Infragistics, where groups can be expanded and collapsed.
        /// </summary>
        internal void Rebuild()
        {
            SuspendLayout();
            Controls.Clear();
            foreach (UltraExplorerBarGroup group in Groups)
            {
                group.Heading.Font = new Font(Font, FontStyle.Bold);
                group.Heading.Height = Font.Height + 6;
                group.Heading.Margin = new Padding(0, groupSpacing, 0, 0);
                Controls.Add(group.Heading);
                group.Update();
                foreach (UltraExplorerBarItem item in group.Items)
                {
                    item.Button.Height = Math.Max(24, Font.Height + 10);
                    Controls.Add(item.Button);
                    item.Update();
                }
            }
            ResumeLayout();
        }

        internal void RaiseItemClick(UltraExplorerBarItem item, bool doubleClick)
        {
            if (doubleClick)
            {
                ItemDoubleClick?.Invoke(this, new ItemEventArgs(item));
            }
            else
            {
                ItemClick?.Invoke(this, new ItemEventArgs(item));
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            Rebuild();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int width = Math.Min(ClientSize.Width, DisplayRectangle.Width);
            foreach (Control control in Controls)
            {
                if (control.Width != width - control.Margin.Horizontal)
                {
                    control.Width = width - control.Margin.Horizontal;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ToolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public class GroupsCollection : ReadOnlyCollection<UltraExplorerBarGroup>
    {
        private readonly UltraExplorerBar bar;

        internal GroupsCollection(UltraExplorerBar bar) : base(new List<UltraExplorerBarGroup>())
        {
            this.bar = bar;
        }

        public UltraExplorerBarGroup this[string key]
        {
            get
            {
                foreach (UltraExplorerBarGroup group in Items)
                {
                    if (group.Key == key)
                    {
                        return group;
                    }
                }
                throw new ArgumentException("Key not found: " + key, "key");
            }
        }

        public void AddRange(UltraExplorerBarGroup[] groups)
        {
            foreach (UltraExplorerBarGroup group in groups)
            {
                group.Bar = bar;
                Items.Add(group);
            }
            bar.Rebuild();
        }
    }

    public class UltraExplorerBarGroup
    {
        private bool visible = true;
        private string toolTipText;

        public UltraExplorerBarGroup()
        {
            Items = new ItemsCollection(this);
        }

        public string Key { get; set; }
        public ItemsCollection Items { get; }
        internal UltraExplorerBar Bar { get; set; }
        internal Label Heading { get; } = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };

        public string Text
        {
            get { return Heading.Text; }
            set { Heading.Text = value; }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                Update();
                foreach (UltraExplorerBarItem item in Items)
                {
                    item.Update();
                }
            }
        }

        public string ToolTipText
        {
            get { return toolTipText; }
            set
            {
                toolTipText = value;
                Update();
            }
        }

        internal void Update()
        {
            Heading.Visible = visible;
            Bar?.ToolTip.SetToolTip(Heading, toolTipText);
        }
    }

    public class ItemsCollection : ReadOnlyCollection<UltraExplorerBarItem>
    {
        private readonly UltraExplorerBarGroup group;

        internal ItemsCollection(UltraExplorerBarGroup group) : base(new List<UltraExplorerBarItem>())
        {
            this.group = group;
        }

        public void AddRange(UltraExplorerBarItem[] items)
        {
            foreach (UltraExplorerBarItem item in items)
            {
                item.Group = group;
                Items.Add(item);
            }
            group.Bar?.Rebuild();
        }
    }

    public class UltraExplorerBarItem
    {
        private bool visible = true;
        private bool doubleClick;
        private string toolTipText;

        public UltraExplorerBarItem()
        {
            Settings = new ItemSettings(this);
            // The second press of a mouse double-click is the double-click; a key press is a click.
            Button.MouseDown += (s, e) => doubleClick = e.Clicks > 1;
            Button.Click += (s, e) =>
            {
                Group?.Bar?.RaiseItemClick(this, doubleClick);
                doubleClick = false;
            };
        }

        public ItemSettings Settings { get; }
        internal UltraExplorerBarGroup Group { get; set; }
        internal Button Button { get; } = new Button
        {
            ImageAlign = ContentAlignment.MiddleLeft,
            TextAlign = ContentAlignment.MiddleLeft,
            TextImageRelation = TextImageRelation.ImageBeforeText
        };

        public string Key
        {
            get { return Button.Name; }
            set { Button.Name = value; }
        }

        public string Text
        {
            get { return Button.Text; }
            set { Button.Text = value; }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                Update();
            }
        }

        public string ToolTipText
        {
            get { return toolTipText; }
            set
            {
                toolTipText = value;
                Update();
            }
        }

        internal void Update()
        {
            Button.Visible = visible && (Group == null || Group.Visible);
            Button.Enabled = Settings.Enabled != DefaultableBoolean.False;
            Button.Image = Settings.AppearancesSmall.Appearance?.Image;
            Group?.Bar?.ToolTip.SetToolTip(Button, toolTipText);
        }
    }

    public class ItemSettings
    {
        private readonly UltraExplorerBarItem item;
        private DefaultableBoolean enabled;

        internal ItemSettings(UltraExplorerBarItem item)
        {
            this.item = item;
            AppearancesSmall = new ItemAppearances(item);
        }

        public ItemStyle Style { get; set; }
        public ItemAppearances AppearancesSmall { get; }

        public DefaultableBoolean Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                item.Update();
            }
        }
    }

    public class ItemAppearances
    {
        private readonly UltraExplorerBarItem item;
        private Appearance appearance;

        internal ItemAppearances(UltraExplorerBarItem item)
        {
            this.item = item;
        }

        public Appearance Appearance
        {
            get { return appearance; }
            set
            {
                appearance = value;
                item.Update();
            }
        }
    }
}
