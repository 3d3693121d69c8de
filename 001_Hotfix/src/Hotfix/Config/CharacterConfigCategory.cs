/*
 * Empty config category whose behavior comes entirely from ACategory<CharacterConfig>.
 */
namespace Hotfix.Config
{
    [Config]
    public class CharacterConfigCategory: ACategory<CharacterConfig>
	{
    }
}
