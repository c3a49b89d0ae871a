/*
 * Named integer sets used across the app: screens, product editions, export formats, download
 * kinds, reader library names and a connection state.
 */
namespace MailBackup.Common
{
    public enum ViewNames
    {
        SysFrmLoginInfo = 0,
        SysFrmBackupOption = 1,
        SysFrmThrottlingOption = 2,
        SysFrmBackupHistory = 3,
        SysFrmBackupProgress = 4,
        SysFrmAboutUs = 5
    }
    public enum Product
    {
        GmailBackup = 0,
        SingleUserGoogleApps = 1,
        YahooBackup = 2,
        HotMailBackup = 3,
        /// <summary>
        /// Explicit numbers keep each member's value fixed even when several share one line or the
        /// order changes.
        /// </summary>
        MailBackupX = 4, SingleUserOffice365 = 5, Normal = 6
    }

    public enum ExportType
    {
        EML=0,
        MSG=1,
        PST=2,
        MBOX=3,
        PAW=4
    }
    public enum DOWNLOAD_TYPE :int
    {
        NONE=0,
        EMAIL=1,
        CALENDER=2,
        CONTACT=3,
        DOCUMENT=4
    }
    public enum ReaderDLLNames
    {
        oauthWebMailReader = 0,
        WebMailReader = 1
    }

    /// <summary>
    /// Unnumbered, so by declaration order Connected is 0, Paused 1 and Disconnected 2; only
    /// visible inside this assembly.
    /// </summary>
    enum DownloadStatus
    {
        Connected, Paused, Disconnected
    }
}
