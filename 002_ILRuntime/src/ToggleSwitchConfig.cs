/*
 * Holds inspector-set styling for a toggle's normal and selected states: text colour, font size,
 * outline colour and offset, and background sprite, plus fromIndex and toIndex. Nothing in this
 * class reads these values.
 */
using UnityEngine;

public class ToggleSwitchConfig : MonoBehaviour
{
    [SerializeField, Header("程序定义")] public int fromIndex;
    [SerializeField, Header("程序定义")] public int toIndex;
    [SerializeField, Header("正常字体颜色")] public Color sourceColor;
    [SerializeField, Header("正常字体大小")] public int sourceFontSize;
    [SerializeField, Header("正常边线颜色")] public Color outlineColor;
    [SerializeField, Header("正常边线偏移")] public Vector2 outline_offset;
    [SerializeField, Header("正常")] public Sprite bg;
    [SerializeField, Header("选中字体颜色")] public Color toColor;
    [SerializeField, Header("选中字体大小")] public int toFontSize;
    [SerializeField, Header("选中边线颜色")] public Color toOutlineColor;
    [SerializeField, Header("选中边线偏移")] public Vector2 toOutline_offset;
    [SerializeField, Header("选中")] public Sprite check;
}
