// Stand-in for Boo's runtime (Boo.Lang.Runtime): the conversions that compiled UnityScript calls.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static int UnboxInt32(object value) => Convert.ToInt32(value);

		public static object Coerce(object value, Type toType) => value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);

		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
	}
}
