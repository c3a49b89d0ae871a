/*
 * Binds the public static fields of a type, found by metadata token, to delegates created from
 * methods resolved through the assembly's manifest module.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace MailBackup.Runtime
{
	internal class DelegateBinder
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BindDelegates(int typeToken)
		{
			Type type = DelegateBinder.module.ResolveType(33554432 + typeToken);
			foreach (FieldInfo fieldInfo in type.GetFields())
			{
				// Each method token is the field's token plus a fixed offset; the delegate is
				// created with the resolved type itself.
				MethodInfo method = (MethodInfo)DelegateBinder.module.ResolveMethod(fieldInfo.MetadataToken + 100663296);
				fieldInfo.SetValue(null, Delegate.CreateDelegate(type, method));
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public DelegateBinder()
		{
			RuntimeInit.Initialize();
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		static DelegateBinder()
		{
			RuntimeInit.Initialize();
			// Set here so module is ready before BindDelegates runs.
			DelegateBinder.module = typeof(DelegateBinder).Assembly.ManifestModule;
		}

		internal static Module module;

		internal delegate void ObjectAction(object o);
	}
}
