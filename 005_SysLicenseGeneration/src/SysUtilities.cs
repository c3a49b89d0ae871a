// The maker's SysUtilities namespace, imported by SourceCode/SYS.CRU/SysLicensGeneration.cs; nothing in it is used.
namespace SysUtilities
{
}
