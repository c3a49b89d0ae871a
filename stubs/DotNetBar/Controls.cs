// Stand-in for DevComponents DotNetBar LabelX, PanelEx, Bar, BaseItem, LabelItem and ExplorerBar:
// plain subclasses of the matching Windows Forms controls with the members the designer code sets.
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>Label whose alignment is given as <see cref="StringAlignment"/> and whose text may hold markup
    /// (&lt;br/&gt; breaks a line, other tags such as &lt;b&gt; are dropped).</summary>
    public class LabelX : Label
    {
        /// <summary>
        /// Tags are removed from the stored text, so Text reads back without them. The DotNetBar
        /// label keeps its markup in Text and renders it when drawn.
        /// </summary>
        private static readonly Regex m_Tag = new Regex(@"<\s*/?\s*[a-zA-Z][^>]*>");
        private static readonly Regex m_LineBreak = new Regex(@"\s*<\s*br\s*/?\s*>\s*", RegexOptions.IgnoreCase);
        private readonly ElementStyle m_BackgroundStyle = new ElementStyle();
        private StringAlignment m_TextAlignment = StringAlignment.Near;
        private StringAlignment m_TextLineAlignment = StringAlignment.Center;

        public LabelX()
        {
            ApplyAlignment();
        }

        public ElementStyle BackgroundStyle { get { return m_BackgroundStyle; } }

        /// <summary>Horizontal alignment of the text.</summary>
        public StringAlignment TextAlignment
        {
            get { return m_TextAlignment; }
            set { m_TextAlignment = value; ApplyAlignment(); }
        }

        /// <summary>Vertical alignment of the text.</summary>
        public StringAlignment TextLineAlignment
        {
            get { return m_TextLineAlignment; }
            set { m_TextLineAlignment = value; ApplyAlignment(); }
        }

        /// <summary>Smoothed text drawing; Windows Forms labels have no such switch.</summary>
        public bool AntiAlias { get; set; }

        /// <summary>Wrapping of long text; a Windows Forms label always wraps when not auto-sized.</summary>
        public bool WordWrap { get; set; }

        /// <summary>Space between image and text; the label draws no image beside its text.</summary>
        public int ImageTextSpacing { get; set; }

        /// <summary>Text of the label; markup is turned into plain lines.</summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (value != null && m_Tag.IsMatch(value))
                {
                    value = m_Tag.Replace(m_LineBreak.Replace(Regex.Replace(value, @"\s+", " "), "\n"), "").Trim();
                }
                base.Text = value;
            }
        }

        /// <summary>ContentAlignment values are bit flags laid out as 4 bits per row: Near/Center/Far by Near/Center/Far.</summary>
        private void ApplyAlignment()
        {
            TextAlign = (ContentAlignment)(1 << ((int)m_TextAlignment + 4 * (int)m_TextLineAlignment));
        }
    }

    /// <summary>Panel with a DotNetBar item style.</summary>
    public class PanelEx : Panel
    {
        /// <summary>
        /// The style and canvas colour are only stored. The panel paints as a plain Panel, whereas
        /// DotNetBar's PanelEx paints its background and border from them.
        /// </summary>
        private readonly ItemStyle m_Style = new ItemStyle();

        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public ItemStyle Style { get { return m_Style; } }
    }

    /// <summary>Base of the items a <see cref="Bar"/> holds.</summary>
    public abstract class BaseItem : ToolStripItem
    {
    }

    /// <summary>Item that shows its text.</summary>
    public class LabelItem : BaseItem
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(Point.Empty, Size), ForeColor, TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>Tool bar holding <see cref="BaseItem"/>s.</summary>
    public class Bar : ToolStrip, ISupportInitialize
    {
        private eDockSide m_DockSide;

        public bool AntiAlias { get; set; }
        public eDotNetBarStyle Style { get; set; }

        /// <summary>Side the bar docks to.</summary>
        public eDockSide DockSide
        {
            get { return m_DockSide; }
            set { m_DockSide = value; Dock = (DockStyle)(int)value; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Explorer-style bar of item groups.</summary>
    public class ExplorerBar : Control, ISupportInitialize
    {
        private readonly ElementStyle m_BackStyle = new ElementStyle();

        public ElementStyle BackStyle { get { return m_BackStyle; } }
        public ImageList GroupImages { get; set; }
        public ImageList Images { get; set; }
        public eExplorerBarStockStyle StockStyle { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
