// Stand-in for DevComponents DotNetBar MetroForm (DevComponents.DotNetBar.Metro): a plain Form.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Metro
{
    /// <summary>Form of the Metro style.</summary>
    public class MetroForm : Form
    {
        /// <summary>Rounding of the bottom corners; a plain Form has square corners.</summary>
        public int BottomLeftCornerSize { get; set; }
        public int BottomRightCornerSize { get; set; }
    }
}
