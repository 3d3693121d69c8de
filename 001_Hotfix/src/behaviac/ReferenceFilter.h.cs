using System;

namespace behaviac
{
	public enum CHILDFINISH_POLICY
	{
		// run children only once with this selector
		CHILDFINISH_ONCE,
		// keep children looping with this selector
		CHILDFINISH_LOOP,
	};

	[Flags]
	public enum EActionResult
	{
		EAR_none = 0,
		EAR_success = 1,
		EAR_failure = 2,
		EAR_all = 3
	};

	public enum EXIT_POLICY
	{
		EXIT_NONE,
		EXIT_ABORT_RUNNINGSIBLINGS,
	};

	public enum FAILURE_POLICY
	{
		FAIL_ON_ONE,
		FAIL_ON_ALL,
	};


	public enum SUCCESS_POLICY
	{
		SUCCEED_ON_ONE,
		SUCCEED_ON_ALL
	};

	public enum TriggerMode
	{
		TM_Transfer,
		TM_Return
	};

	// method prototype
	// user defined function pointer type
	// return true: continue, false: terminate
	public delegate bool  NodeHandler_t(BehaviorTask task, Agent agent, object user_data);

}//namespace behaviac
