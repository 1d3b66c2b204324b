namespace VPCryptDataType
{
	/// <summary>
	/// Int 자료형을 암호화가 되도록 하는 클래스입니다
	/// </summary>
	public sealed class VPInt : VPInternalBaseDataType
	{
		/// <summary>
		/// 실제 평문 데이터
		/// </summary>
		private int _plainValue;

		/// <summary>
		/// 암호화된 값
		/// </summary>
		private int _value;

		/// <summary>
		/// 컴파일빌드시 치팅방지를 위한 변수입니다
		/// </summary>
		public int _PlainValue
		{
			get
			{
				// The masked copy must equal the plain value XOR the key; a mismatch means one
				// field changed without the other, so zero is returned instead of either.
				if (_plainValue != (int)(_value ^ ckey))
				{
					if (errorHandler!=null)
						errorHandler("설정값과 동일하지 않습니다");
					return 0;
				}
				return _plainValue;
			}
			private set { _plainValue = value; }
		}

		/// <summary>
		/// 일반변수로 사용 할때 사용합니다
		/// 이용자가 변수의 값을 할당하고 가져오는용도로만 사용하는 변수입니다
		/// </summary>
		public int _Value
		{
			get
			{
				return _plainValue;
			}
			set
			{
				// Both fields are written together here so the check in _PlainValue holds; this
				// getter does no check at all.
				_plainValue = value; _value = (int)(_plainValue ^ ckey); 
			}
		}

		/// <summary>
		/// Int 암호화데이터 클래스 생성자(기본값: 0)
		/// </summary>
		public VPInt() : this(0) { }

		/// <summary>
		/// Int암호화데이터 클래스 생성자
		/// </summary>
		/// <param name="value">설정값</param>
		public VPInt(int value) { _Value = value; }

		/// <summary>
		/// 암호화 비밀키 값을 설정합니다
		/// </summary>
		/// <param name="cryptKey">설정할 비밀키 값</param>
		public void SetCryptKey(uint cryptKey)
		{
			ckey = cryptKey;
			// The masked copy is rebuilt under the new key, so a key change never trips the check
			// by itself.
			_value = (int)(_plainValue ^ ckey);
		}
	}
}
