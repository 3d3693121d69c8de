/*
 * Declares an empty category type for RichesConfig, inheriting all behavior from ACategory.
 */
namespace Hotfix.Config
{
	[Config]
	public class RichesConfigCategory : ACategory<RichesConfig>
	{
    }
	
}
