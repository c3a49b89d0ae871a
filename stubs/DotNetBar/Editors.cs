// Stand-in for DevComponents DotNetBar TextBoxX, CheckBoxX, ComboBoxEx (DevComponents.DotNetBar.Controls)
// and ComboItem (DevComponents.Editors): plain subclasses of TextBox, CheckBox and ComboBox.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>Text box with a DotNetBar border style and a back colour for the disabled state.</summary>
    public class TextBoxX : TextBox
    {
        /// <summary>
        /// The border style is only stored. The box draws the standard Windows Forms border,
        /// whereas the DotNetBar box draws its border from this style.
        /// </summary>
        private readonly ElementStyle m_Border = new ElementStyle();

        public ElementStyle Border { get { return m_Border; } }

        /// <summary>Back colour while the box is disabled (empty: the normal back colour).</summary>
        public Color DisabledBackColor { get; set; }

        public override Color BackColor
        {
            get { return !Enabled && !DisabledBackColor.IsEmpty ? DisabledBackColor : base.BackColor; }
            set { base.BackColor = value; }
        }
    }

    /// <summary>Check box with DotNetBar style members; <see cref="TextColor"/> is the fore colour.</summary>
    public class CheckBoxX : CheckBox
    {
        private readonly ElementStyle m_BackgroundStyle = new ElementStyle();

        public ElementStyle BackgroundStyle { get { return m_BackgroundStyle; } }
        public eDotNetBarStyle Style { get; set; }

        /// <summary>Glyph images; a Windows Forms check box draws its own glyph.</summary>
        public Image CheckBoxImageChecked { get; set; }
        public Image CheckBoxImageUnChecked { get; set; }

        public Color TextColor
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }
    }

    /// <summary>Combo box that draws its own items when owner-drawn.</summary>
    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}

namespace DevComponents.Editors
{
    /// <summary>Item of a <see cref="DevComponents.DotNetBar.Controls.ComboBoxEx"/>.</summary>
    public class ComboItem
    {
        public string Text { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
