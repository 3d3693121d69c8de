/*
 * Marks a hotfix IEvent class with the event it handles; EventDispatcher.Load reads eventType.
 */
using System;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class EventAttribute : Attribute
{
    public int eventType;

    public EventAttribute(int eventType)
    {
        this.eventType = eventType;
    }
}
