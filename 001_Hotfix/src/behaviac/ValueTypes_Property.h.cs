/*
 * A customized property contract that can create an instantiated variable.
 */
namespace behaviac
{
    public interface ICustomizedProperty : IProperty
    {
		IInstantiatedVariable	Instantiate();
	}
}//namespace behaviac
