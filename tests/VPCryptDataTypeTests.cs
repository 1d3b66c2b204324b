/*
 * Uses xUnit to check VPInt and VPFloat for defaults, round trips under a key, setting the key
 * after the value, and a private field overwritten by reflection. In the tamper tests, _PlainValue
 * is expected to return zero and to pass the fixed message to the handler, while _Value returns
 * the edited value.
 */
namespace VPCryptDataType.Tests
{
	using System.Collections.Generic;
	using System.Reflection;
	using Xunit;

	public class VPCryptDataTypeTests
	{
		/// <summary>
		/// This is the exact text the tamper tests expect the handler to receive.
		/// </summary>
		private const string Message = "설정값과 동일하지 않습니다";

		/// <summary>
		/// 메모리 변조를 흉내냅니다: private 필드 하나만 reflection 으로 덮어씁니다
		/// </summary>
		private static void Edit(object target, string field, System.Func<object, object> change)
		{
			// Looks up a private instance field on the runtime type; the callback gets its current
			// value, and its result is written back.
			FieldInfo info = target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance);
			info.SetValue(target, change(info.GetValue(target)));
		}

		[Fact]
		public void VPIntDefaultsToZero()
		{
			var v = new VPInt();
			Assert.Equal(0, v._Value);
			Assert.Equal(0, v._PlainValue);
		}

		// 음수 값과 최상위 비트가 켜진 키는 int ^ uint 가 long 을 거쳐 int 로 돌아오는 경로를 탑니다
		[Theory]
		[InlineData(42, 0x1234u)]
		[InlineData(-5, 0xDEADBEEFu)]
		public void VPIntKeepsValueUnderKey(int value, uint key)
		{
			var v = new VPInt();
			v.SetCryptKey(key);
			v._Value = value;
			Assert.Equal(value, v._Value);
			Assert.Equal(value, v._PlainValue);
		}

		// NaN 은 비트가 같으므로 통과합니다
		[Theory]
		[InlineData(3.25f)]
		[InlineData(float.NaN)]
		public void VPFloatKeepsValueUnderKey(float value)
		{
			var v = new VPFloat();
			Assert.Equal(0.0f, v._PlainValue);
			v.SetCryptKey(0xDEADBEEFu);
			v._Value = value;
			Assert.Equal(value, v._Value);
			Assert.Equal(value, v._PlainValue);
		}

		[Fact]
		public void SetCryptKeyAfterValueKeepsCheckedRead()
		{
			var calls = new List<string>();
			var i = new VPInt(-5);
			var f = new VPFloat(3.25f);
			FNCryptError record = m => { calls.Add(m); return true; };
			i.SetCryptErrorHandler(record);
			f.SetCryptErrorHandler(record);
			// The key is set after the value here, yet the checked read must still match and leave
			// the handler uncalled.
			i.SetCryptKey(0xDEADBEEFu);
			f.SetCryptKey(0xDEADBEEFu);
			Assert.Equal(-5, i._PlainValue);
			Assert.Equal(3.25f, f._PlainValue);
			Assert.Empty(calls);
		}

		[Fact]
		public void VPIntEditIsCaught()
		{
			var calls = new List<string>();
			var v = new VPInt(42);
			v.SetCryptKey(0xDEADBEEFu);
			v.SetCryptErrorHandler(m => { calls.Add(m); return true; });
			// Writes 99 straight into the field, bypassing the _Value setter.
			Edit(v, "_plainValue", old => 99);
			Assert.Equal(0, v._PlainValue);
			Assert.Equal(new[] { Message }, calls);
			Assert.Equal(99, v._Value);
			// Even with no handler, the mismatched read still returns zero.
			v.SetCryptErrorHandler(null);
			Assert.Equal(0, v._PlainValue);
		}

		// 비트를 비교하므로 0.0 을 -0.0 으로 바꾼 것도 잡힙니다
		[Fact]
		public void VPFloatEditIsCaught()
		{
			var calls = new List<string>();
			var v = new VPFloat(0.0f);
			v.SetCryptKey(0x1234u);
			v.SetCryptErrorHandler(m => { calls.Add(m); return true; });
			// Changes the stored value through its public _fValue field and returns it to be
			// written back.
			Edit(v, "_plainValue", union =>
			{
				union.GetType().GetField("_fValue").SetValue(union, -0.0f);
				return union;
			});
			Assert.Equal(0.0f, v._PlainValue);
			Assert.Equal(new[] { Message }, calls);
			Assert.True(float.IsNegative(v._Value));
			v.SetCryptErrorHandler(null);
			Assert.Equal(0.0f, v._PlainValue);
		}
	}
}
