using System.Drawing;
using System.Globalization;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolTip;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.r2Common.ControlIntercept
{
    public static class GUIIntercept
    {
        /// <summary>
        /// The text in the user's language. The program's texts are written in the user's
        /// language, English, so they are shown as they are.
        /// </summary>
        public static string ApplyTranslation(string text)
        {
            return text;
        }
    }
}

namespace Velneto.RISr2.r2Common.Controls
{
    /// <summary>
    /// Tool tips of a view, shown through the view's tool tip manager.
    /// </summary>
    public class UltraToolTipR2
    {
        private readonly UltraToolTipManager manager;

        public UltraToolTipR2(UltraToolTipManager manager)
        {
            this.manager = manager;
        }
    }
}

namespace Velneto.RISr2.r2Common.Utils
{
    public class ColourManager
    {
        private static readonly ColourManager instance = new ColourManager();

        public static ColourManager getInstance()
        {
            return instance;
        }

        public Color BackColour
        {
            get { return SystemColors.Control; }
        }
    }
}

namespace Velneto.RISr2.UI.Utils
{
    public static class UtilsLib
    {
        /// <summary>
        /// Gives each column a readable, translated header made from its key:
        /// "LOCKED_BY_USERID" reads "Locked By Userid".
        /// </summary>
        public static void ModifyGridHeaders(ref UltraGrid grid)
        {
            TextInfo textInfo = CultureInfo.CurrentCulture.TextInfo;
            foreach (UltraGridColumn column in grid.DisplayLayout.Bands[0].Columns)
            {
                column.Header.Caption = GUIIntercept.ApplyTranslation(textInfo.ToTitleCase(column.Key.Replace('_', ' ').ToLower()));
            }
        }
    }
}
