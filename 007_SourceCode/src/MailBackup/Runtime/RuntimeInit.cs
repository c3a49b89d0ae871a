/*
 * Initialize has an empty body, so calls to it do nothing; StringSwitchTable's Map stays null
 * until something assigns it.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace MailBackup.Runtime
{
	internal class RuntimeInit
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public RuntimeInit()
		{
		}
	}
}

internal class StringSwitchTable
{
	internal static System.Collections.Generic.Dictionary<string, int> Map;
}
