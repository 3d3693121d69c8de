/*
 * A Toggle subclass that adds no behavior of its own.
 */
using UnityEngine.UI;

public class NewToggle : Toggle 
{
}
