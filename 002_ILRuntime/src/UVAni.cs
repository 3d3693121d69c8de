/*
 * Animates the material on this object's renderer each frame according to Type: a scrolling
 * offset, horizontal tiling from Length over BasicLength, or a repeating one-second offset sweep.
 */
using UnityEngine;

public class UVAni : MonoBehaviour
{
    public Vector2 Speed;

    private Renderer Renderer;

    public UVAniType Type;

    public float Length = 1;

    public float BasicLength = 1;

    float animateUVTime;
    public float UVTime;
    float initialBeamOffset;

    void Start()
    {
        Renderer = transform.GetComponent<Renderer>();
    }

    void Update()
    {
        if (Type == UVAniType.Type1)
        {
            float x = Time.time * Speed.x;
            float y = Time.time * Speed.y;
            // Keeps only the fractional part, so Time.time 2.5 with Speed.x 0.3 gives 0.75.
            x = x - (int)(x);
            y = y - (int)(y);
            Renderer.material.mainTextureOffset = new Vector2(x, y);
        }
        else if (Type == UVAniType.Type2)
        {
            Renderer.material.mainTextureScale = new Vector2(Length / BasicLength, 1);
        }
        else if (Type == UVAniType.Type3)
        {
            animateUVTime += Time.deltaTime;

            // Wraps after just over one second, so the offset sweeps from initialBeamOffset, which
            // stays 0 here, to about UVTime.
            if (animateUVTime > 1.0f)
            {
                animateUVTime = 0.0f;
            }

            Renderer.material.SetTextureOffset("_MainTex", new Vector2(animateUVTime * UVTime + initialBeamOffset, 0f));
        }
    }
}
