// Plain stand-in for Infragistics.Win (with UltraWinScrollBar and UltraWinToolTip): shared enums, appearance and UI element types.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum DefaultableBoolean
    {
        Default,
        True,
        False
    }

    public enum Alpha
    {
        Default,
        Opaque,
        Transparent,
        UseAlphaLevel
    }

    public class Appearance
    {
        public Image Image { get; set; }
        public Alpha ThemedElementAlpha { get; set; }
    }

    public class UIElement
    {
        private readonly object context;

        protected internal UIElement(UIElement parent, object context)
        {
            Parent = parent;
            this.context = context;
        }

        public UIElement Parent { get; }

        public object GetContext(Type type)
        {
            return context != null && type.IsInstanceOfType(context) ? context : null;
        }
    }
}

namespace Infragistics.Win.UltraWinScrollBar
{
    public class ScrollBarLook
    {
        public Appearance Appearance { get; set; }
    }
}

namespace Infragistics.Win.UltraWinToolTip
{
    public class UltraToolTipManager : Component
    {
        public UltraToolTipManager(IContainer container)
        {
            container.Add(this);
        }

        public Control ContainingControl { get; set; }
    }
}
