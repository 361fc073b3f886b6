/*
 * Builds a name-keyed table of a type's public fields, wrapping each FieldInfo in an
 * IFieldFromJson so callers can look fields up by name.
 */
using System;
using System.Collections;
using System.Reflection;

public interface IFieldFromJson
{
    FieldInfo GetFiledInfo();
}

/// <summary>
/// 类的公有字段表：字段名 -> IFieldFromJson
/// </summary>
public static class ClassInfo
{
    class FieldFromJson : IFieldFromJson
    {
        readonly FieldInfo field;

        public FieldFromJson(FieldInfo field)
        {
            this.field = field;
        }

        public FieldInfo GetFiledInfo()
        {
            return field;
        }
    }

    public static Hashtable FileInfoMap(Type type)
    {
        Hashtable map = new Hashtable();
        // Covers public static and instance fields. If two fields share a name, the one returned
        // last replaces the earlier entry.
        foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance))
        {
            map[field.Name] = new FieldFromJson(field);
        }
        return map;
    }
}
