using System;

namespace Runtime.Delegates
{
    internal class ModuleBinder
    {
        /// <summary>
        /// Each field of the type is bound to the method whose metadata token is the field's own
        /// token plus the second offset. SetValue gets null as target, so every field must be
        /// static.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BindDelegateFields(int typemdt)
        {
            // The argument is offset so that the sum is a metadata token that ResolveType accepts.
            Type type = ManifestModule.ResolveType(33554432 + typemdt);
            foreach (System.Reflection.FieldInfo field in type.GetFields())
            {
                System.Reflection.MethodInfo method = (System.Reflection.MethodInfo)ManifestModule.ResolveMethod(field.MetadataToken + 100663296);
                field.SetValue(null, Delegate.CreateDelegate(type, method));
            }
        }

        internal static System.Reflection.Module ManifestModule;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ModuleBinder()
        {
            Bootstrap.Initializer.EnsureInitialized();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static ModuleBinder()
        {
            // Runs before ManifestModule is set, and BindDelegateFields needs ManifestModule, so
            // it is set here before any static member is used.
            Bootstrap.Initializer.EnsureInitialized();
            ManifestModule = typeof(ModuleBinder).Assembly.ManifestModule;
        }

        internal delegate void ObjectCallback(object o);
    }
}
