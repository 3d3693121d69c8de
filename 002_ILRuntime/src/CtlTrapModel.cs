/*
 * On a trap's model: Refresh sizes the model to the trap's radius (the model is one unit across).
 */
using UnityEngine;

public class CtlTrapModel : MonoBehaviour
{
    public void Refresh(float radius)
    {
        transform.localScale = new Vector3(radius * 2, transform.localScale.y, radius * 2);
    }
}
