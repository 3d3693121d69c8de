/*
 * Lays a mesh flat along a line on the XZ plane and scrolls its texture along the arrow to animate
 * it. SetLine computes the scale, facing, texture tiling and midpoint, then turns on scrolling,
 * which Update advances each frame. The renderer's material instance is fetched in Awake, so
 * SetLine must not be called before Awake has run.
 */
using UnityEngine;

public class MapArrow : MonoBehaviour
{
    private Material material;
    private float speed = 2;
    public float size = 2;
    public float nspeed = 1;
    private bool isMove;
    private Vector2 moveDir;

    void Awake()
    {
        isMove = false;
        moveDir = new Vector2(0, 1);
        material = GetComponent<Renderer>().material;
    }
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        if (isMove)
        {
            // The V offset grows by speed times nspeed times deltaTime divided by size. For
            // example, speed 2, nspeed 1, size 2 and deltaTime 0.02 give 0.02 per frame.
            material.mainTextureOffset += moveDir * speed * nspeed * Time.deltaTime / (size);
            // Subtracting 1 once V passes 1 keeps the offset bounded, and with a repeating texture
            // the wrap looks the same.
            if(material.mainTextureOffset.y>1)
            {
                 material.mainTextureOffset = new Vector2(material.mainTextureOffset.x,material.mainTextureOffset.y-1);
            }
        }
    }

    public void SetSpeed(float speed)
    {
        this.speed = speed;
    }
    public void SetLine(Vector3 startPos, Vector3 endPos)
    {
        startPos = new Vector3(startPos.x, 0, startPos.z);
        endPos = new Vector3(endPos.x, 0, endPos.z);

        float distance = Vector3.Distance(startPos, endPos);
        transform.localScale = Vector3.one * 0.1f * size;
        Vector3 localScale = transform.localScale;
        // The Z scale works out to 0.1 times size times distance divided by size, which is 0.1
        // times distance. A distance of 10 gives a Z scale of 1, while X and Y stay at 0.1 times
        // size.
        localScale.z *= distance / (size);
        transform.localScale = localScale;
        
        transform.forward = (endPos - startPos).normalized;
        // The texture repeats distance divided by size times along the arrow, so each repeat
        // covers size world units.
        material.mainTextureScale = new Vector2(1, distance / size);
        //transform进行偏移;
        transform.position = new Vector3((endPos.x + startPos.x) * 0.5f, transform.position.y, (endPos.z + startPos.z) * 0.5f);
        isMove = true;
    }
}
