/*
 * License states; implicit values run 0 (DemoVersion) to 7 (LicenseExpired), so reordering
 * renumbers them.
 */
namespace SysLicensGeneration
{
    public enum LicenseStatus
    {
        DemoVersion,
        FullVersion,
        DemoVersionExpired,
        FullVersionExpired,
        InvalidLicense,
        UnableToUpdateLicensFile,
        ValidLicense,
        LicenseExpired
    }
}
