using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;
namespace Hotfix
{
	public partial class BackItemElem
    {
    
    }
}
