/*
 * Weight decorator that gives its child a fixed weight of 50 for a probability selector; the agent
 * is never consulted.
 */
using size_t = System.UInt32;

namespace behaviac
{
    [global::GeneratedTypeMetaInfoAttribute]
    internal class DecoratorWeight_bt_monster_node19 : DecoratorWeight
    {
		public DecoratorWeight_bt_monster_node19()
        {
			m_bDecorateWhenChildEnds = (bool)(false);
		}

		protected override int GetWeight(Agent pAgent)
		{
			int returnValue = (int)(50);
			return returnValue;
		}
    };
}
