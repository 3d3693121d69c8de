/*
 * Condition that succeeds only when IsDoingAtk returns false, so it lets its branch run only while
 * no attack is in progress.
 */
using size_t = System.UInt32;

namespace behaviac
{
	[global::GeneratedTypeMetaInfoAttribute]
    internal class Condition_bt_monster_node11 : Condition
    {
		public Condition_bt_monster_node11()
        {
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			bool returnValue = ((CharacterAgent)(pAgent)).IsDoingAtk();
			bool opr = (bool)(false);
			// Comparing with false inverts the call: a true result from IsDoingAtk gives
			// BT_FAILURE.
			bool result = (returnValue == opr);

			if (!result)
			{
				return EBTStatus.BT_FAILURE;
			}
			else
			{
				return EBTStatus.BT_SUCCESS;
			}
		}
    };
}
