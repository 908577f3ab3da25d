using System;
using System.Runtime.InteropServices;

/// <summary>
/// Applies to the assembly only, at most once.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false, Inherited = false), ComVisible(true)]
internal sealed class SingleUseAttribute : Attribute
{
    private bool value;

    private bool isSet;

    public SingleUseAttribute(bool value)
    {
        this.value = value;
        // Records that a value was given explicitly, as distinct from the default false.
        this.isSet = true;
    }
}
