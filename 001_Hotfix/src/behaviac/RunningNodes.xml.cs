/*
 * Behavior tree node status; BT_INVALID is zero, so a default value is invalid.
 */
namespace behaviac
{
	[TypeMetaInfoAttribute]
	public enum EBTStatus
	{
		BT_INVALID,
		BT_SUCCESS,
		BT_FAILURE,
		BT_RUNNING
	};
}//namespace behaviac
