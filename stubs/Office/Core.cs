// Stand-in for Microsoft.Office.Core (office.dll) as F4 PRO calls it: the ribbon interfaces, the enums it uses,
// and the line/fill/text formats reached from chart series. Format objects only keep what was set.
using Microsoft.Office.Interop.Excel;

namespace Microsoft.Office.Core
{
    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    public interface IRibbonUI
    {
        void Invalidate();
        void InvalidateControl(string ControlID);
    }

    public enum RibbonControlSize { RibbonControlSizeRegular = 0, RibbonControlSizeLarge = 1 }
    public enum MsoLineDashStyle { msoLineSolid = 1, msoLineDash = 4, msoLineSysDash = 10 }
    public enum MsoTriState { msoTrue = -1, msoFalse = 0 }
    public enum MsoThemeColorIndex { msoNotThemeColor = 0, msoThemeColorBackground1 = 14 }

    public class ColorFormat : LateBound
    {
        public int RGB { get; set; }
        public MsoThemeColorIndex ObjectThemeColor { get; set; }
        public float Brightness { get; set; }
    }

    public class LineFormat : LateBound
    {
        public float Weight { get; set; } = 0.75f;
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        public MsoLineDashStyle DashStyle { get; set; } = MsoLineDashStyle.msoLineSolid;
        public ColorFormat ForeColor { get; } = new ColorFormat();
    }

    public class FillFormat : LateBound
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        public ColorFormat ForeColor { get; } = new ColorFormat();
    }

    public class Font2 : LateBound
    {
        public float Size { get; set; } = 10;
        public MsoTriState Bold { get; set; } = MsoTriState.msoFalse;
        public FillFormat Fill { get; } = new FillFormat();
    }

    public class TextRange2 : LateBound
    {
        public Font2 Font { get; } = new Font2();
    }

    public class TextFrame2 : LateBound
    {
        public TextRange2 TextRange { get; } = new TextRange2();
    }
}
