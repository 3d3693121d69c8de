namespace Hotfix
{
    /// <summary>Up to three values returned together (Helper.GetAttrVal).</summary>
    public struct ReturnParam
    {
        public long i1;
        public long i2;
        public long i3;
    }
}
