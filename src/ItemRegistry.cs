/*
 * Collects every SettingAttribute placed on the public members of an object by reflection, records
 * the target and member name on each, and indexes them by group. Callers must run ResetCollections
 * first, because the lists start null. RegisterItems comes next and BuildGroups last. BuildGroups
 * does not clear its lists, so a second run without a reset adds every item to its group again.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

public sealed class ItemRegistry
{
    public List<string> groupNames;

    public Dictionary<string, List<SettingAttribute>> itemsByGroup;

    public List<SettingAttribute> items;

    public ItemRegistry()
    {
    }

    public void ResetCollections()
    {
        this.groupNames = new List<string>();
        this.items = new List<SettingAttribute>();
        this.itemsByGroup = new Dictionary<string, List<SettingAttribute>>();
    }

    public SettingAttribute FindItemByName(string name)
    {
        foreach (SettingAttribute current in this.items)
        {
            if (current.MemberName == name)
            {
                return current;
            }
        }
        // A missing name throws instead of returning null.
        throw new Exception("Setting does not exist.");
    }

    public void RegisterItems(object target)
    {
        foreach (MemberInfo current in target.GetType().GetMembers())
        {
            // Inherited attributes are not read; a member with several SettingAttributes adds one
            // item per attribute.
            object[] customAttributes = current.GetCustomAttributes(typeof(SettingAttribute), false);
            for (int index = 0; index < customAttributes.Length; index++)
            {
                SettingAttribute attribute = (SettingAttribute)customAttributes[index];
                attribute.Target = target;
                attribute.MemberName = current.Name;
                this.items.Add(attribute);
            }
        }
    }

    public void BuildGroups()
    {
        foreach (SettingAttribute current in this.items)
        {
            // Within a group, items keep their registration order.
            if (!this.itemsByGroup.ContainsKey(current.Group))
            {
                this.groupNames.Add(current.Group);
                this.itemsByGroup.Add(current.Group, new List<SettingAttribute>());
            }
            this.itemsByGroup[current.Group].Add(current);
        }
        // Only the group names are sorted; the items inside each group are not.
        this.groupNames.Sort();
    }
}
