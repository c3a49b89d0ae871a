// Stand-in for DevComponents DotNetBar style types (ElementStyle, ItemStyle, ColorEx and the e* enums):
// plain holders of the values the designer code sets; the stand-in controls draw with standard Windows Forms.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    /// <summary>Shape of a style's corners.</summary>
    public enum eCornerType { Square, Rounded }

    /// <summary>Line type of one side of an <see cref="ElementStyle"/> border.</summary>
    public enum eStyleBorderType { None, Solid }

    /// <summary>Border type of an <see cref="ItemStyle"/>.</summary>
    public enum eBorderType { None, SingleLine }

    /// <summary>Named colours of the suite's colour scheme.</summary>
    public enum eColorSchemePart { None, PanelBackground, PanelBorder, PanelText, ExplorerBarBackground, ExplorerBarBackground2 }

    /// <summary>Visual style of a control.</summary>
    public enum eDotNetBarStyle { StyleManagerControlled }

    /// <summary>Side a <see cref="Bar"/> docks to (values equal those of <see cref="System.Windows.Forms.DockStyle"/>).</summary>
    public enum eDockSide { None, Top }

    /// <summary>Stock colour set of an <see cref="ExplorerBar"/>.</summary>
    public enum eExplorerBarStockStyle { SystemColors }

    /// <summary>Background and border style of a control or element.</summary>
    public class ElementStyle
    {
        public eCornerType CornerType { get; set; }
        public Color BackColor { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public int BackColorGradientAngle { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public string Class { get; set; }
        public Font Font { get; set; }
    }

    /// <summary>A colour given by a part of the colour scheme.</summary>
    public class ColorEx
    {
        public eColorSchemePart ColorSchemePart { get; set; }
    }

    /// <summary>Style of a <see cref="PanelEx"/>.</summary>
    public class ItemStyle
    {
        private readonly ColorEx m_BackColor1 = new ColorEx();
        private readonly ColorEx m_BorderColor = new ColorEx();
        private readonly ColorEx m_ForeColor = new ColorEx();

        public StringAlignment Alignment { get; set; }
        public ColorEx BackColor1 { get { return m_BackColor1; } }
        public ColorEx BorderColor { get { return m_BorderColor; } }
        public ColorEx ForeColor { get { return m_ForeColor; } }
        public eBorderType Border { get; set; }
        public int GradientAngle { get; set; }
    }
}
