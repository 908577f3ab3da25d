using System;

/// <summary>
/// Describes one setting member for the registry; Target and MemberName are filled in when the member is
/// registered.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
public sealed class SettingAttribute : Attribute
{
    public string Description;

    public SettingKind Kind;

    public string Group;

    /// <summary>
    /// Member name used by MemberAccessor; the constructor does not set it.
    /// </summary>
    public string MemberName;

    /// <summary>
    /// Object whose member holds the value, such as the Settings instance.
    /// </summary>
    public object Target;

    public GroupedToggleItem Row;

    public bool IsExclusive;

    public SettingAttribute(string group, string description, SettingKind kind, bool isExclusive)
    {
        this.Initialize(group, description, kind);
        this.IsExclusive = isExclusive;
    }

    public override string ToString()
    {
        return this.MemberName;
    }

    private void Initialize(string group, string description, SettingKind kind)
    {
        this.Group = group;
        this.Description = description;
        this.Kind = kind;
    }
}
