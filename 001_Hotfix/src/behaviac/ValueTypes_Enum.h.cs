/*
 * A logging contract for values, plus modes for log entries.
 */
namespace behaviac
{
	public interface IValue
	{
		void	Log(Agent agent, string name, bool bForce);
	}
	public enum LogMode
	{
		ELM_tick,
		ELM_breaked,
		ELM_continue,
		ELM_jump,
		ELM_return,
		ELM_log
	};
}//namespace behaviac
