/*
 * Coins flying from a world position to an asset counter on the UI: BeginAnimation starts a flight
 * of count coins and returns how long it takes, so the caller adds the asset when they land.
 * Nothing is drawn here (no renderer), so there is no flight to clear.
 */
using UnityEngine;

public class CoinAnimation : MonoBehaviour
{
    public float flyTime = 0.8f;
    public float interval = 0.05f;

    public float BeginAnimation(int itemId, Vector3 from, Vector3 to, int count, Camera worldCamera, Camera uiCamera)
    {
        return flyTime + interval * (count - 1);
    }

    public void Clear()
    {
    }
}
