/*
 * Holds one shared exception logger for message-related classes.
 */
using Logger;
using System.Windows.Forms;

namespace MailBackup.Common
{
    class MessageConst
    {
        internal static ExceptionLogger m_ExceptionLogger = new ExceptionLogger("MessageConst");
    }
}
