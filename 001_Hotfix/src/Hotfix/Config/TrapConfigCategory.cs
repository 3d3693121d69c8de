/*
 * Declares the [Config]-marked category for TrapConfig records, with no members of its own.
 */
namespace Hotfix.Config
{
	[Config]
	public class TrapConfigCategory : ACategory<TrapConfig>
	{
	}
}
