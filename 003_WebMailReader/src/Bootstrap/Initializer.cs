using Logger;

namespace Bootstrap
{
    internal class Initializer
    {
        private static bool initialized;

        // Methods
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
