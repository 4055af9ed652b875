// Plain stand-in for Infragistics.Win.UltraWinDock: dock panes that show, hide and pin their controls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// Panes sit in flat lists with no real layout: ControlPanes gathers control panes from each
    /// dock area's Panes, and showing or hiding one sets Visible on the nearest WindowDockingArea
    /// above its control, or on the control itself; sizes, styles and the animate flag change
    /// nothing.
    /// </summary>
    public enum WindowStyle { VisualStudio2005, Office2003, Standard }
    public enum ChildPaneStyle { HorizontalSplit, VerticalSplit, TabGroup, SlidingGroup }
    public enum DockedLocation { DockedLeft, DockedRight, DockedTop, DockedBottom, Floating }

    public class UltraDockManager : Component, ISupportInitialize
    {
        public UltraDockManager(IContainer container)
        {
            container.Add(this);
            DockAreas = new DockAreasCollection();
            ControlPanes = new ControlPanesCollection(DockAreas);
        }

        public bool CompressUnpinnedTabs { get; set; }
        public Control HostControl { get; set; }
        public WindowStyle WindowStyle { get; set; }
        public DockAreasCollection DockAreas { get; }
        public ControlPanesCollection ControlPanes { get; }

        public void FlyIn(bool animate)
        {
            foreach (DockableControlPane pane in ControlPanes)
            {
                if (!pane.Pinned && pane.IsInView)
                {
                    pane.Show(false);
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class DockAreasCollection : ReadOnlyCollection<DockAreaPane>
    {
        internal DockAreasCollection() : base(new List<DockAreaPane>())
        {
        }

        public void AddRange(DockAreaPane[] areas)
        {
            foreach (DockAreaPane area in areas)
            {
                Items.Add(area);
            }
        }
    }

    public class ControlPanesCollection : IEnumerable<DockableControlPane>
    {
        private readonly DockAreasCollection areas;

        internal ControlPanesCollection(DockAreasCollection areas)
        {
            this.areas = areas;
        }

        public DockableControlPane this[int index]
        {
            get
            {
                List<DockableControlPane> panes = new List<DockableControlPane>(this);
                return index >= 0 && index < panes.Count ? panes[index] : null;
            }
        }

        public IEnumerator<DockableControlPane> GetEnumerator()
        {
            foreach (DockAreaPane area in areas)
            {
                foreach (DockablePaneBase pane in area.Panes)
                {
                    if (pane is DockableControlPane controlPane)
                    {
                        yield return controlPane;
                    }
                }
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public abstract class DockablePaneBase
    {
        public Size Size { get; set; }
    }

    public class DockAreaPane : DockablePaneBase
    {
        public DockAreaPane(DockedLocation location, Guid id)
        {
            DockedLocation = location;
        }

        public DockedLocation DockedLocation { get; }
        public ChildPaneStyle ChildPaneStyle { get; set; }
        public PanesCollection Panes { get; } = new PanesCollection();
    }

    public class PanesCollection : ReadOnlyCollection<DockablePaneBase>
    {
        internal PanesCollection() : base(new List<DockablePaneBase>())
        {
        }

        public void AddRange(DockablePaneBase[] panes)
        {
            foreach (DockablePaneBase pane in panes)
            {
                Items.Add(pane);
            }
        }
    }

    public class DockableControlPane : DockablePaneBase
    {
        private bool pinned = true;

        /// <summary>
        /// Each argument is ignored, unlike Infragistics, which uses them to place the pane; here a
        /// pane sits only where AddRange puts it.
        /// </summary>
        public DockableControlPane(Guid id, Guid parentId, int index, Guid dockAreaId, int dockIndex)
        {
        }

        public Control Control { get; set; }
        public Size FlyoutSize { get; set; }
        public Rectangle OriginalControlBounds { get; set; }
        public string Text { get; set; }
        public bool IsInView { get; private set; } = true;

        public bool Pinned
        {
            get { return pinned; }
            // Unpinning hides the whole docking area in this stub, whereas Infragistics collapses
            // an unpinned pane to a tab at the edge.
            set
            {
                pinned = value;
                Show(value);
            }
        }

        public void Activate()
        {
            Show(true);
        }

        public void Pin()
        {
            Pinned = true;
        }

        internal void Show(bool visible)
        {
            IsInView = visible;
            Control target = Control;
            for (Control c = Control; c != null; c = c.Parent)
            {
                if (c is WindowDockingArea)
                {
                    target = c;
                    break;
                }
            }
            if (target != null)
            {
                target.Visible = visible;
            }
        }
    }

    public class UnpinnedTabArea : Panel
    {
        public UltraDockManager Owner { get; set; }
    }

    public class AutoHideControl : Panel
    {
        public AutoHideControl()
        {
            Visible = false;
        }

        public UltraDockManager Owner { get; set; }
    }

    public class WindowDockingArea : Panel
    {
        public UltraDockManager Owner { get; set; }
    }

    public class DockableWindow : Panel
    {
        public DockableWindow()
        {
            Dock = DockStyle.Fill;
        }

        public UltraDockManager Owner { get; set; }
    }
}
