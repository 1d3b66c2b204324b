namespace VPCryptDataType
{
	/// <summary>
	/// 암호화데이터 에러발생시 콜백메시지
	/// - errorMessage : 에러메시지
	/// </summary>
	public delegate bool FNCryptError(string errorMessage);

	/// <summary>
	/// VPInternalBaseDataType
	/// </summary>
	public abstract class VPInternalBaseDataType
	{
		/// <summary>
		/// 에러 핸들러
		/// </summary>
		protected FNCryptError errorHandler;
	
		/// <summary>
		/// 암호화 비밀키
		/// </summary>
		protected uint ckey;

		/// <summary>
		/// 암호화에러가 발생하였을때 처리를 하기위한 콜백함수를 지정합니다
		/// </summary>
		/// <param name="onCryptError">콜백함수</param>
		public void SetCryptErrorHandler(FNCryptError onCryptError)
		{
			// Replaces any earlier handler; passing null turns off error reports, and a mismatch
			// then still reads as zero.
			this.errorHandler = onCryptError;
		}
	}
}
