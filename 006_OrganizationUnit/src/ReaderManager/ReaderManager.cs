using System;
using System.Reflection;

namespace TORTEZA.ReaderManager
{
    /// <summary>
    /// Creates a reader plug-in from its DLL.
    /// </summary>
    public class ReaderManager
    {
        /// <summary>
        /// Loads the DLL and creates the class with the given constructor arguments
        /// (the class and its constructor may be non-public).
        /// </summary>
        public object GetReader(string p_strDllFullPath, string p_strClassName, object[] p_objArgs)
        {
            // LoadFrom reuses an assembly already loaded from the same path.
            Assembly objAssembly = Assembly.LoadFrom(p_strDllFullPath);
            Type objType = objAssembly.GetType(p_strClassName, true);
            // The constructor is matched against the run-time types of p_objArgs; no match throws
            // MissingMethodException. A wrong class name already throws at GetType, because
            // throwOnError is true.
            return Activator.CreateInstance(objType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, p_objArgs, null);
        }
    }
}
