/*
 * Weight decorator with the same fixed weight of 50 as node 19, which gives even odds wherever the
 * two weights compete.
 */
using size_t = System.UInt32;

namespace behaviac
{
    [global::GeneratedTypeMetaInfoAttribute]
    internal class DecoratorWeight_bt_monster_node22 : DecoratorWeight
    {
		public DecoratorWeight_bt_monster_node22()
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
