/*
 * Declares the [Config]-marked category for TradeTeamLevel records, with no members of its own.
 */
namespace Hotfix.Config
{
	[Config]
	public class TradeTeamLevelCategory : ACategory<TradeTeamLevel>
	{
	}
}
