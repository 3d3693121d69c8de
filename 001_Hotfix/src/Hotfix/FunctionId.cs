/*
 * Function ids starting at None = 0; Max follows TestFunc and equals 2.
 */
namespace Hotfix
{
    public enum FunctionId
    {
        None = 0,
        TestFunc = 1,
        Max,
    }
}
