using System;
using System.Runtime.InteropServices;

/// <summary>
/// Allowed many times on almost any target and not inherited.
/// </summary>
[ComVisible(true), AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
internal sealed class RepeatableMarkerAttribute : Attribute
{
    private bool excluded;

    private bool appliesToMembers;

    private string feature;

    private bool stripped;

    public RepeatableMarkerAttribute()
    {
        // The constructor takes no arguments, so every instance gets these same fixed values.
        this.excluded = true;
        this.appliesToMembers = true;
        this.feature = StringResources.LookupString(346410627);
        this.stripped = true;
    }
}
