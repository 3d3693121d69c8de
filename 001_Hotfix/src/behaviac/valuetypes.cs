/*
 * Operator kinds for assignment, arithmetic and comparison, and a contract for comparing list
 * items by index and members by reflected field.
 */
using System.Collections.Generic;

namespace behaviac
{
	public enum EOperatorType
	{
		E_INVALID, 
		E_ASSIGN, 
		E_ADD, 
		E_SUB, 
		E_MUL, 
		E_DIV, 
		E_EQUAL, 
		E_NOTEQUAL,
		E_GREATER,
		E_GREATEREQUAL,
		E_LESS,
		E_LESSEQUAL,
	};
	public interface ICompareValue
	{
		bool	ItemEqual(System.Collections.IList ll, System.Collections.IList rl, int index);
		bool	MemberEqual<U>(U lo, U ro, System.Reflection.FieldInfo field);
	}
}//namespace behaviac
