namespace behaviac
{
	public enum ERefType
	{
		ERT_Undefined,
		ERT_ValueType
	};
}//namespace behaviac
