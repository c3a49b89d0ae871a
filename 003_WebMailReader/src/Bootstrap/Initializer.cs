using Logger;

namespace Bootstrap
{
    internal class Initializer
    {
        private static bool initialized;

        /// <summary>
        /// NoInlining stops the JIT from inlining away calls to this empty method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EnsureInitialized()
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Initializer()
        {
        }
    }
}
