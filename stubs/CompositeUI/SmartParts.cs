// Stand-in for the Composite UI Application Block's smart parts and its tab workspace.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Microsoft.Practices.CompositeUI.SmartParts
{
    public interface ISmartPartInfo
    {
        string Title { get; set; }
        string Description { get; set; }
    }

    public interface ISmartPartInfoProvider
    {
        ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType);
    }

    public interface IWorkspace
    {
        void Show(object smartPart);
    }

    public class SmartPartInfoProvider : Component, ISmartPartInfoProvider
    {
        private readonly List<ISmartPartInfo> items = new List<ISmartPartInfo>();

        public List<ISmartPartInfo> Items
        {
            get { return items; }
        }

        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            return items.Find(smartPartInfoType.IsInstanceOfType);
        }
    }
}

namespace Microsoft.Practices.CompositeUI.WinForms
{
    public enum TabPosition
    {
        Beginning,
        End,
        Top
    }

    public class TabSmartPartInfo : ISmartPartInfo
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public TabPosition Position { get; set; }
    }

    /// <summary>
    /// Shows each smart part in a tab of its own, titled from its TabSmartPartInfo.
    /// </summary>
    public class TabWorkspace : TabControl, IWorkspace
    {
        public void Show(object smartPart)
        {
            Control control = (Control)smartPart;
            ISmartPartInfoProvider provider = smartPart as ISmartPartInfoProvider;
            ISmartPartInfo info = provider == null ? null : provider.GetSmartPartInfo(typeof(TabSmartPartInfo));
            TabPage page = new TabPage(info == null ? control.Name : info.Title);
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            // Position is ignored, and each call adds a new page at the end, even for a control
            // already shown; the block's TabWorkspace places the tab by Position and activates a
            // smart part it already holds.
            TabPages.Add(page);
            SelectedTab = page;
        }
    }
}
