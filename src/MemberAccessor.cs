/*
 * Reads and writes the member a SettingAttribute points at, by looking up MemberName on the
 * runtime type of Target through reflection.
 */
using System;
using System.Reflection;

public static class MemberAccessor
{
    public static object GetMemberValue(SettingAttribute setting)
    {
        // MemberName must name an existing member of Target; otherwise the [0] index throws.
        MemberInfo member = setting.Target.GetType().GetMember(setting.MemberName)[0];
        object val = null;
        // Only fields and properties are handled; for any other member kind the value stays null.
        switch (member.MemberType)
        {
            case MemberTypes.Field:
                val = ((FieldInfo)member).GetValue(setting.Target);
                break;
            case MemberTypes.Property:
                val = ((PropertyInfo)member).GetValue(setting.Target, null);
                break;
        }
        return val;
    }

    public static void SetMemberValue(SettingAttribute setting, Object value)
    {
        // Same lookup as GetMemberValue, taking the first member with that name; a value not
        // assignable to the member's type makes reflection throw.
        MemberInfo member = setting.Target.GetType().GetMember(setting.MemberName)[0];
        switch (member.MemberType)
        {
            case MemberTypes.Field:
                ((FieldInfo)member).SetValue(setting.Target, value);
                break;
            // Other member kinds fall through and nothing is written.
            case MemberTypes.Property:
                ((PropertyInfo)member).SetValue(setting.Target, value, null);
                break;
        }
    }
}
