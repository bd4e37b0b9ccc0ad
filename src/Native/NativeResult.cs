/*
 * Wraps the three 64-bit words a game command returns as a dynamic object, so the caller's cast,
 * truth test or comparison decides how the bits are read. Conversions pin the words and hand them
 * to Shv.Convert with the wanted type; comparisons first convert to the type of the other operand.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Text;

namespace Rage.Native
{
	sealed class NativeResult : DynamicObject
	{
		readonly ulong[] m_raw;

		internal NativeResult(ulong a, ulong b, ulong c)
		{
			m_raw = new[] { a, b, c };
		}

		unsafe object As(Type type)
		{
			fixed(ulong* a = m_raw)
				return Shv.Convert(a, type);
		}

		public override bool TryConvert(ConvertBinder binder, out object result)
		{
			// A nullable target is unwrapped first, so int? is read as int.
			var target = Nullable.GetUnderlyingType(binder.Type) ?? binder.Type;

			if(target == typeof(object))
			{
				result = this;
				return true;
			}

			try
			{
				result = As(target);
				return true;
			}
			catch
			{
				// Any conversion error returns false, leaving the dynamic binder to report the
				// failed conversion.
				result = null;
				return false;
			}
		}

		public override bool TryUnaryOperation(UnaryOperationBinder binder, out object result)
		{
			// Only the low 32 bits count, so a raw value of 0x100000000 is false.
			bool value = (m_raw[0] & 0xFFFFFFFF) != 0;
			switch(binder.Operation)
			{
				case System.Linq.Expressions.ExpressionType.IsTrue:
					result = value;
					return true;

				case System.Linq.Expressions.ExpressionType.Not:
				case System.Linq.Expressions.ExpressionType.IsFalse:
					result = !value;
					return true;
			}

			result = null;
			return false;
		}

		public override bool TryBinaryOperation(BinaryOperationBinder binder, object arg, out object result)
		{
			// Strongly convert function arguments so
			// the conversion is not statement dependent.
			result = null;

			if(arg == null)
				return false;

			// Comparing with 5 reads the result as int; comparing with 2.5f reads it as float.
			var left = As(arg.GetType());
			var right = arg;

			switch(binder.Operation)
			{
				case System.Linq.Expressions.ExpressionType.Equal:
					result = (dynamic)left == (dynamic)right;
					return true;

				case System.Linq.Expressions.ExpressionType.NotEqual:
					result = (dynamic)left != (dynamic)right;
					return true;

				case System.Linq.Expressions.ExpressionType.GreaterThan:
					result = (dynamic)left > (dynamic)right;
					return true;

				case System.Linq.Expressions.ExpressionType.LessThan:
					result = (dynamic)left < (dynamic)right;
					return true;

				case System.Linq.Expressions.ExpressionType.GreaterThanOrEqual:
					result = (dynamic)left >= (dynamic)right;
					return true;

				case System.Linq.Expressions.ExpressionType.LessThanOrEqual:
					result = (dynamic)left <= (dynamic)right;
					return true;

				case System.Linq.Expressions.ExpressionType.And:
					result = (dynamic)left & (dynamic)right;
					return true;

				case System.Linq.Expressions.ExpressionType.Or:
					result = (dynamic)left | (dynamic)right;
					return true;
			}

			// Other operators, such as addition, are not handled.
			return false;
		}

		public override string ToString()
		{
			// Raw value toString to ease game-conversion-code-porting from c++
			return ((long)m_raw[0]).ToString();
		}
	}
}
