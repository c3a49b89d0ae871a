// These namespaces exist only for the `using` lines of 003 (MailExaminerCommon.Cloud),
// 004/001 (TORTEZA.Logger, TORTEZA.CyriFen) and 007 (TORTEZA.Writer.CyriFen, TORTEZA.Cryptography.Utility);
// nothing is used from them.
namespace MailExaminerCommon.Cloud { internal class NamespacePlaceholder { } }
namespace TORTEZA.Logger { internal class NamespacePlaceholder { } }
namespace TORTEZA.CyriFen { internal class NamespacePlaceholder { } }
namespace TORTEZA.Writer.CyriFen { internal class NamespacePlaceholder { } }
namespace TORTEZA.Cryptography.Utility { internal class NamespacePlaceholder { } }
