/*
 * Marks a hotfix IProtocolHandle with the opcode of the push it handles.
 */
using System;

[AttributeUsage(AttributeTargets.Class)]
public class ProtocolAttribute : Attribute
{
    public int Opcode;

    public ProtocolAttribute(int opcode)
    {
        Opcode = opcode;
    }
}
