namespace VPCryptDataType
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// Float 자료형을 암호화가 되도록 하는 클래스입니다
	/// </summary>
	public sealed class VPFloat : VPInternalBaseDataType
	{
		/// <summary>
		/// 실제 평문 데이터
		/// </summary>
		private UnionValue _plainValue;

		/// <summary>
		/// 암호화된 값
		/// </summary>
		private UnionValue _value;

		/// <summary>
		/// 컴파일빌드시 치팅방지를 위한 변수입니다
		/// </summary>
		public float _PlainValue
		{
			get
			{
				// Compares raw bits, not floats, so NaN values with equal bits still pass and 0.0
				// and -0.0 never match each other.
				if (_plainValue._uiValue != (_value._uiValue ^ ckey))
				{
					if (errorHandler != null)
						errorHandler("설정값과 동일하지 않습니다");
					return 0.0f;
				}
				return _plainValue._fValue;
			}
			private set
			{
				_plainValue._fValue = value;
			}
		}

		/// <summary>
		/// 일반변수로 사용 할때 사용합니다
		/// 이용자가 변수의 값을 할당하고 가져오는용도로만 사용하는 변수입니다
		/// </summary>
		public float _Value
		{
			get
			{
				return _plainValue._fValue;
			}
			set
			{
				_plainValue._fValue = value;
				// The mask works on the float's bit pattern through the shared union field, since
				// XOR has no meaning on a float.
				_value._uiValue = (_plainValue._uiValue ^ ckey);
			}
		}

		/// <summary>
		/// 겹치는 메모리영역(값 공유)
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		private struct UnionValue
		{
			/// <summary>
			/// float
			/// </summary>
			[FieldOffset(0)]
			public float _fValue;
			/// <summary>
			/// unsigned int
			/// </summary>
			[FieldOffset(0)]
			public uint _uiValue;
		}

		/// <summary>
		/// Float 암호화데이터 클래스 생성자(기본값: 0)
		/// </summary>
		public VPFloat() : this(0) { }

		/// <summary>
		/// Float 암호화데이터 클래스 생성자
		/// </summary>
		/// <param name="value">설정값</param>
		public VPFloat(float value) { _Value = value; }

		/// <summary>
		/// 암호화 비밀키 값을 설정합니다
		/// </summary>
		/// <param name="cryptKey">설정할 비밀키 값</param>
		public void SetCryptKey(uint cryptKey)
		{
			ckey = cryptKey;
			// Rebuilds the masked bits under the new key so the next checked read still matches.
			_value._uiValue = (_plainValue._uiValue ^ ckey);
		}
	}
}
