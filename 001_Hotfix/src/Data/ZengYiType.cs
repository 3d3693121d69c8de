/*
 * Names four categories in declaration order; None is the default zero value.
 */
namespace Data
{
    public enum ZengYiType
    {
        None,
        CaiJi,
        XingJunSpeed,
        FuZhong,
    }
}
