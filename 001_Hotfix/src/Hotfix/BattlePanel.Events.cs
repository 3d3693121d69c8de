using UnityEngine;
using UnityEngine.UI;
namespace Hotfix
{
	public partial class BattlePanel
    {
       
    }
}
