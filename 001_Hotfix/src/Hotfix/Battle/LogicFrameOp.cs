/*
 * One queued player operation: the frame it belongs to, its kind, and up to two integer arguments.
 */
namespace Hotfix.Battle
{
	public class LogicFrameOp : Disposer
	{
		public int frameIndex;
		public FrameOpType opType;
		public long param1;
		public long param2;
	}
}
