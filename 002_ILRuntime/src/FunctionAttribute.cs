/*
 * Marks a hotfix static method (taking the event's string[] parameters) as the function that a
 * NewButton event of that name runs; FuncDispatcher.Load reads name.
 */
using System;

[AttributeUsage(AttributeTargets.Method)]
public class FunctionAttribute : Attribute
{
    public string name;

    public FunctionAttribute(string name)
    {
        this.name = name;
    }
}
