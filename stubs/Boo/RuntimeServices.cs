// Stand-in for the Boo runtime of Unity's script compiler: the members that Jitter.cs calls, done
// with reflection and plain numbers.
using System;
using System.Collections;
using System.Linq;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Invoke(object target, string name, object[] args) =>
			target.GetType().GetMethods().First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(target, args);

		public static object GetProperty(object target, string name) => target.GetType().GetProperty(name).GetValue(target);

		public static object Coerce(object value, Type toType) =>
			value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);

		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (operatorName != "op_Addition") throw new NotSupportedException(operatorName);
			double sum = Convert.ToDouble(lhs) + Convert.ToDouble(rhs);
			return lhs is double || rhs is double ? sum : (object)(float)sum;
		}

		public static float UnboxSingle(object value) => Convert.ToSingle(value);

		// The default indexer ("") of a list or array.
		public static object GetSlice(object target, string name, object[] args) => ((IList)target)[Convert.ToInt32(args[0])];
	}
}
