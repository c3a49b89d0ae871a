using System.Windows.Forms;

namespace MailBackup.View.SysControls
{
    /// <summary>
    /// Creates Picture box controls for system.
    /// </summary>
    class SysPictureBox : PictureBox
    {
        #region Constructor
        /// <summary>
        /// Adds nothing over PictureBox; the constructor keeps all base defaults.
        /// </summary>
        public SysPictureBox()
        {

        }
        #endregion        
    }    
}
