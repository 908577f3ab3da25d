using System;
using System.Reflection;

/// <summary>
/// Reads and writes the setting member by name through reflection.
/// </summary>
public static class MemberAccessor
{
    public static object GetMemberValue(SettingAttribute ItemInfo)
    {
        // Label must name an existing member of Target; otherwise the [0] index throws.
        MemberInfo field = ItemInfo.Target.GetType().GetMember(ItemInfo.Label)[0];
        object val = null;
        // Only fields and properties are handled; other member kinds give null.
        switch (field.MemberType)
        {
            case MemberTypes.Field:
                val = ((FieldInfo)field).GetValue(ItemInfo.Target);
                break;
            case MemberTypes.Property:
                val = ((PropertyInfo)field).GetValue(ItemInfo.Target, null);
                break;
        }
        return val;
    }

    public static void SetMemberValue(SettingAttribute ItemInfo, Object value)
    {
        MemberInfo field = ItemInfo.Target.GetType().GetMember(ItemInfo.Label)[0];
        switch (field.MemberType)
        {
            case MemberTypes.Field:
                ((FieldInfo)field).SetValue(ItemInfo.Target, value);
                break;
            case MemberTypes.Property:
                ((PropertyInfo)field).SetValue(ItemInfo.Target, value, null);
                break;
        }
    }
}
