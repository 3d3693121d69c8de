/*
 * Shows a skill indicator on the floor under a character. SetIndicatorVisible picks a shape from
 * the type number, scales its pieces from the parameter list and turns them on. Reset turns off
 * the pieces of the remembered type. Reset reads curIndicatorType, so it must run before the next
 * SetIndicatorVisible call replaces it, or the old shape stays visible. SetParent attaches the
 * effect to a character.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RoleFloorEffect : MonoBehaviour
{
    public GameObject RotatingObject;           // 旋转物体
    public GameObject AttackRange;              // 攻击范围
    public GameObject AttackPoint;              // 圆范围
    public GameObject FanshapedRange;           // 扇形范围
    public GameObject RectangleRange;           // 矩形范围
    public GameObject DirectRange;              // 目标范围
    /// <summary>
    /// Converts parameter units to scale, so a value of 500 gives a scale of 5.
    /// </summary>
    public const float dis001 = 0.01f;

    /// <summary>
    /// Kept so Reset knows which pieces to hide; Reset leaves it unchanged, so a second Reset hides
    /// the same pieces again.
    /// </summary>
    IndicatorType curIndicatorType = 0;

    private Vector2 direction = Vector2.one;    // 当前方向

    public void Reset()
    {
        if (curIndicatorType == IndicatorType.None) return;

        RotatingObject.SetActive(false);

        if (curIndicatorType == IndicatorType.Range)
        {
            AttackRange.SetActive(false);
        }
        else if (curIndicatorType == IndicatorType.Point)
        {
            AttackPoint.SetActive(false);
            AttackRange.SetActive(false);

        }
        else if (curIndicatorType == IndicatorType.Direction)
        {
            AttackRange.SetActive(false);
            DirectRange.SetActive(false);

        }
        else if (curIndicatorType == IndicatorType.Fanshaped)
        {
            FanshapedRange.SetActive(false);
            AttackRange.SetActive(false);

        }
        else if (curIndicatorType == IndicatorType.Rectangle)
        {
            RectangleRange.SetActive(false);
            AttackRange.SetActive(false);
        }
    }

    // 设置施法指示器是否展示
    public void SetIndicatorVisible(int type, List<int> indicatorParams = null)
    {
        curIndicatorType = (IndicatorType)type;

        // None leaves every piece as it is and skips the null check below.
        if (curIndicatorType == IndicatorType.None) return;

        if (indicatorParams != null)
        {
            RotatingObject.SetActive(true);
            if (curIndicatorType == IndicatorType.Range)
            {
                // Every branch reads index 0, and Point and Rectangle also read index 1, so the
                // list must hold that many entries.
                AttackRange.transform.localScale = Vector3.one * (indicatorParams[0] * dis001);
                AttackRange.SetActive(true);
            }
            else if (curIndicatorType == IndicatorType.Point)
            {
                AttackRange.transform.localScale = Vector3.one * (indicatorParams[0] * dis001);
                AttackPoint.transform.localScale = Vector3.one * (indicatorParams[1] * dis001);
                AttackPoint.SetActive(true);
                AttackRange.SetActive(true);
            }
            else if (curIndicatorType == IndicatorType.Direction)
            {
                // A reach of 2000 or more, such as 2400, skips the circle, and the arrow then
                // scales to (12, 1, 24), half as wide as it is long.
                if(indicatorParams[0] < 2000)
                {
                    AttackRange.transform.localScale = Vector3.one * (indicatorParams[0] * dis001);
                    AttackRange.SetActive(true);
                }
                DirectRange.transform.localScale = new Vector3(indicatorParams[0] * 0.5f * dis001,1f, indicatorParams[0] *dis001 );
                DirectRange.SetActive(true);
            }
            else if (curIndicatorType == IndicatorType.Fanshaped)
            {
                AttackRange.transform.localScale = Vector3.one * (indicatorParams[0] * dis001);
                FanshapedRange.transform.localScale = new Vector3(indicatorParams[0] * dis001,1f, indicatorParams[0] *dis001 );
                FanshapedRange.SetActive(true);
                AttackRange.SetActive(true);
            }
            else if (curIndicatorType == IndicatorType.Rectangle)
            {
                AttackRange.transform.localScale =Vector3.one * (indicatorParams[0] * dis001);
                // Width comes from index 1 and length from index 0, so [600, 200] gives (2, 1, 6).
                RectangleRange.transform.localScale = new Vector3(indicatorParams[1] * dis001,1,indicatorParams[0]*dis001);
                RectangleRange.SetActive(true);
                AttackRange.SetActive(true);
            }
        }
        else
        {
            // Nothing is shown, but the type is still kept for Reset.
            Debug.LogError("talent indicatoryParams is null");
        }
    }

    // 移动方向
    public void SetArrowDirect(Vector3 direction)
    {
        this.direction = direction;
        SetArrowDirect();
    }

    // 设置方向
    public void SetArrowDirect()
    {
        if (!RotatingObject.activeSelf) return;
    }

    public void SetParent(Transform parent)
    {
        gameObject.transform.SetParent(parent);
        // The offset of 0.2 is set after reparenting, so it lies above the new parent's origin.
        transform.localPosition = new Vector3(0, 0.2f, 0);
    }
}
