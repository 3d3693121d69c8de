// Stand-in for the copy of LitJson that ILRuntime ships: the served LitJson package has no
// RegisterILRuntimeCLRRedirection, the only LitJson member the project calls. Nothing is
// interpreted here, so there is nothing to redirect.

namespace LitJson
{
    public static class JsonMapper
    {
        public static void RegisterILRuntimeCLRRedirection(ILRuntime.Runtime.Enviorment.AppDomain appdomain)
        {
        }
    }
}
