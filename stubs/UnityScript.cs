// Stand-in for Unity's UnityScript runtime (Boo.Lang.Runtime and UnityScript.Lang), which the
// decompiled scripts call: the coercions and string addition of RuntimeServices, and the script Array.
using System;
using System.Collections.Generic;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string a, string b)
		{
			return a + b;
		}

		public static object Coerce(object value, Type toType)
		{
			return (value == null || toType.IsInstanceOfType(value)) ? value : Convert.ChangeType(value, toType);
		}
	}
}

namespace UnityScript.Lang
{
	public class Array : List<object>
	{
		public int length
		{
			get { return Count; }
		}
	}

	public static class Extensions
	{
		public static int get_length(System.Array array)
		{
			return array.Length;
		}
	}
}
