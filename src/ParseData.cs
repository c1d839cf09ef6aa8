using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

public static class ParseData
{
    /// <summary>
    /// Makes up to num objects of type from the rows strs[start..]: each row holds the values of
    /// the type's public instance fields, comma-separated, in declaration order. A '#' in a text
    /// value stands for a comma.
    /// </summary>
    public static object[] ParseObjects(Type type, string[] strs, int start, int num)
    {
        FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance)
            .OrderBy(f => f.MetadataToken).ToArray();
        int count = Math.Min(num, strs.Length - start);
        object[] objs = new object[Math.Max(count, 0)];
        for (int i = 0; i < objs.Length; i++)
        {
            string[] values = strs[start + i].Split(',');
            object obj = Activator.CreateInstance(type);
            for (int j = 0; j < fields.Length && j < values.Length; j++)
            {
                string value = values[j].Trim();
                if (fields[j].FieldType == typeof(string))
                {
                    fields[j].SetValue(obj, value.Replace('#', ','));
                }
                else
                {
                    fields[j].SetValue(obj, Convert.ChangeType(value, fields[j].FieldType, CultureInfo.InvariantCulture));
                }
            }
            objs[i] = obj;
        }
        return objs;
    }
}
