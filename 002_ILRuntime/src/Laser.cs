/*
 * Draws a beam as a two-point LineRenderer from source to target and keeps the startFx and endFx
 * transforms at the offsets they had from the line's endpoints in Awake. UVAni.Length is set to
 * the beam length. When a bullet prefab is set, one copy at a time travels from start to end and
 * is replaced once it arrives. Set and SetTarget apply positions at once, while Update moves the
 * line only when isFollow is true and always runs the bullet and length step. A missing target
 * puts the end at the world origin, and a missing source makes start equal end.
 */
using UnityEngine;

public class Laser : MonoBehaviour
{

    public Transform source = null;
    public Transform target = null;
    public GameObject bullet = null;

    public GameObject instance = null;
    public UVAni UvAni = null;
    public Transform startFx = null;
    public Transform endFx = null;


    /// <summary>
    /// The offsets are measured once in Awake from the line's authored points and are subtracted on
    /// every reposition.
    /// </summary>
    private Vector3 start_offset;
    private Vector3 end_offset;
    private LineRenderer line;

    public bool isFollow = false;

    public float speed = 1.0f;
    private float rate = 0.2f;
    private float cd = 0.5f;


    void Awake()
    {
        line = GetComponent<LineRenderer>();
        UvAni = GetComponent<UVAni>();

        if (startFx != null)
        {
            // The offset is the line point minus the effect position. For example, a line point at
            // (0,1,0) with startFx at (0,0,0) gives an offset of (0,1,0), and UpdatePos later
            // places startFx at startPos minus (0,1,0). A LineRenderer is required whenever either
            // effect is assigned.
            start_offset = line.GetPosition(0) - startFx.position;
        }
        if (endFx != null)
        {
            end_offset = line.GetPosition(1) - endFx.position;
        }
    }

    public void Enable(bool enable)
    {
        if (line != null)
            line.enabled = enable;
    }

    /// <summary>
    /// Applies positions and the bullet and length step immediately, so the beam is right in the
    /// same frame rather than waiting for Update.
    /// </summary>
    public void Set(Transform source, Transform target, bool isFollow)
    {
        this.source = source;
        this.target = target;
        this.isFollow = isFollow;

        UpdatePos();
        UpdateOther();
    }

    public void SetTarget(Transform target)
    {
        this.target = target;

        UpdatePos();
        UpdateOther();
    }

    /// <summary>
    /// With both ends cleared, UpdateOther treats the start and end as the origin and sets the
    /// UVAni length to 0. The line itself only moves if isFollow is true.
    /// </summary>
    public void Clear()
    {
        this.source = null;
        this.target = null;
    }


    // Update is called once per frame
    void Update()
    {
        // When isFollow is false, the line endpoints stay where the last Set or SetTarget left
        // them, even if the transforms move.
        if (isFollow == true)
        {
            UpdatePos();
        }

        UpdateOther();
    }


    void UpdateOther()
    {
        var endPos = Vector3.zero;
        if (target != null)
        {
            endPos = target.position;
        }

        // Defaulting start to end means a missing source gives a zero-length beam instead of a
        // line from the origin.
        var startPos = endPos;
        if (source != null)
        {
            startPos = source.position;
        }

        if (UvAni != null)
        {
            UvAni.Length = (startPos - endPos).magnitude;
        }

        //效果.
        if (bullet == null)
            return;

        cd -= Time.deltaTime;
        // When no bullet exists, one is spawned at startPos and only starts moving on the next
        // call.
        if (instance == null)
        {
            cd = rate;
            instance = GameObject.Instantiate(bullet);
            instance.transform.position = startPos;
            instance.SetActive(true);
        }
        else
        {
            var dir = endPos - instance.transform.position;
            // The bullet moves speed units along the direction each call until it is within 0.5 of
            // the end, then it is destroyed. For example, 3 units away at speed 1, it steps to 2,
            // 1 and 0, is destroyed on the next call, and the call after that spawns a new one.
            if (Vector3.Distance(instance.transform.position, endPos) > 0.5f)
            {
                instance.transform.position += dir.normalized * speed;
            }
            else
            {
                GameObject.Destroy(instance);
                instance = null;
            }
        }
    }

    void UpdatePos()
    {
        var endPos = Vector3.zero;
        if (target != null)
        {
            endPos = target.position;
        }

        var startPos = endPos;
        if (source != null)
        {
            startPos = source.position;
        }

        if (line != null)
        {
            line.SetPosition(0, startPos);
            line.SetPosition(1, endPos);
        }

        if (startFx != null)
        {
            startFx.position = startPos - start_offset;
        }
        if (endFx != null)
        {
            endFx.position = endPos - end_offset;
        }
    }
}
