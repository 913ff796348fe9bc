/*
 * Converts between SmartFoxServer data objects and model classes by reflection. CreateDataModel
 * builds a T and fills each member that Members selects and whose name is a key of the object,
 * converting values recursively in ToValue; CreateSFSObject goes the other way through Put.
 * GetSfsObjectString turns an object into dictionaries and lists with ToPlain and serializes them
 * with Json.NET. Members is the rule both directions share, so changing it changes both.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Sfs2X.Entities.Data;
using Sfs2X.Util;

/// <summary>
/// Maps SFSObject keys onto model members of the same name, nested objects and arrays included, and
/// a model back onto an SFSObject for the server. The text overload reads JSON.
/// </summary>
public class SFSDataModelFactory
{
    public static T CreateDataModel<T>(ISFSObject obj)
    {
        if (obj == null)
        {
            // A null object gives default(T): null for classes, zeroed values for structs.
            return default(T);
        }
        return (T)ToModel(obj, typeof(T));
    }

    public static T CreateDataModel<T>(string json)
    {
        // The JSON overload bypasses Members and ToValue and relies on Json.NET's own member
        // matching.
        return JsonConvert.DeserializeObject<T>(json);
    }

    public static string GetSfsObjectString(ISFSObject obj)
    {
        return JsonConvert.SerializeObject(ToPlain(obj));
    }

    public static SFSObject CreateSFSObject(object model)
    {
        SFSObject obj = SFSObject.NewInstance();
        foreach (MemberInfo member in Members(model.GetType()))
        {
            object value = member is PropertyInfo ? ((PropertyInfo)member).GetValue(model) : ((FieldInfo)member).GetValue(model);
            // Null members write no key, so reading the object back leaves them at their
            // constructor values.
            if (value != null)
            {
                Put(obj, member.Name, value);
            }
        }
        return obj;
    }

    private static IEnumerable<MemberInfo> Members(Type type)
    {
        foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            // Only readable, writable, non-indexed public properties take part, together with
            // every public instance field.
            if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
            {
                yield return p;
            }
        }
        foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            yield return f;
        }
    }

    private static object ToModel(ISFSObject obj, Type type)
    {
        // Activator.CreateInstance needs a public parameterless constructor; a model without one
        // throws.
        object model = Activator.CreateInstance(type);
        foreach (MemberInfo member in Members(type))
        {
            if (!obj.ContainsKey(member.Name))
            {
                continue;
            }
            PropertyInfo property = member as PropertyInfo;
            Type memberType = property != null ? property.PropertyType : ((FieldInfo)member).FieldType;
            object value = ToValue(obj.GetData(member.Name), memberType);
            if (property != null)
            {
                property.SetValue(model, value);
            }
            else
            {
                ((FieldInfo)member).SetValue(model, value);
            }
        }
        return model;
    }

    private static object ToValue(object data, Type type)
    {
        // Data already of the member's type is returned unchanged, such as an ISFSObject for an
        // ISFSObject member.
        if (data == null || type.IsInstanceOfType(data))
        {
            return data;
        }
        if (data is ISFSObject)
        {
            return ToModel((ISFSObject)data, type);
        }
        if (data is ByteArray)
        {
            // ByteArray is unwrapped so the array branch can copy it: for a byte[] member each
            // byte passes through unchanged, for an int[] member each is converted to int.
            data = ((ByteArray)data).Bytes;
        }
        if (type.IsArray)
        {
            Type elementType = type.GetElementType();
            IList items = data is ISFSArray ? ToList((ISFSArray)data) : (IList)data;
            Array array = Array.CreateInstance(elementType, items.Count);
            for (int i = 0; i < items.Count; i++)
            {
                array.SetValue(ToValue(items[i], elementType), i);
            }
            return array;
        }
        if (type.IsEnum)
        {
            // Enum.ToObject takes the stored number, so byte 3 gives the enum member with value 3,
            // matching Put, which writes enums as bytes.
            return Enum.ToObject(type, data);
        }
        if (type == typeof(string))
        {
            // A string member takes the data's ToString, so an int 5 becomes "5".
            return data.ToString();
        }
        // Other types go through ChangeType: byte 30 into an int member gives 30, and a value out
        // of the target's range throws OverflowException.
        return System.Convert.ChangeType(data, type);
    }

    private static IList ToList(ISFSArray array)
    {
        List<object> items = new List<object>();
        for (int i = 0; i < array.Size(); i++)
        {
            items.Add(array.GetElementAt(i));
        }
        return items;
    }

    private static void Put(ISFSObject obj, string key, object value)
    {
        // Tests run in order and a boxed value matches only its own type; an enum is written as
        // one byte, so an enum value below 0 or above 255 throws OverflowException.
        if (value is byte) obj.PutByte(key, (byte)value);
        else if (value is short) obj.PutShort(key, (short)value);
        else if (value is int) obj.PutInt(key, (int)value);
        else if (value is long) obj.PutLong(key, (long)value);
        else if (value is float) obj.PutFloat(key, (float)value);
        else if (value is double) obj.PutDouble(key, (double)value);
        else if (value is bool) obj.PutBool(key, (bool)value);
        else if (value is string) obj.PutUtfString(key, (string)value);
        else if (value is Enum) obj.PutByte(key, System.Convert.ToByte(value));
        else if (value is byte[]) obj.PutByteArray(key, new ByteArray((byte[])value));
        else if (value is int[]) obj.PutIntArray(key, (int[])value);
        else if (value is long[]) obj.PutLongArray(key, (long[])value);
        else if (value is string[]) obj.PutUtfStringArray(key, (string[])value);
        else if (value is Array)
        {
            // Other arrays are written element by element as nested objects, which ToValue reads
            // back through its array branch.
            SFSArray array = SFSArray.NewInstance();
            foreach (object item in (Array)value)
            {
                array.AddSFSObject(CreateSFSObject(item));
            }
            obj.PutSFSArray(key, array);
        }
        else obj.PutSFSObject(key, CreateSFSObject(value));
    }

    private static object ToPlain(object data)
    {
        // Objects become dictionaries and arrays become lists for Json.NET; ByteArray becomes
        // byte[], which Json.NET writes as a base64 string.
        if (data is ISFSObject)
        {
            ISFSObject obj = (ISFSObject)data;
            Dictionary<string, object> plain = new Dictionary<string, object>();
            foreach (string key in obj.GetKeys())
            {
                plain[key] = ToPlain(obj.GetData(key));
            }
            return plain;
        }
        if (data is ISFSArray)
        {
            List<object> plain = new List<object>();
            foreach (object item in ToList((ISFSArray)data))
            {
                plain.Add(ToPlain(item));
            }
            return plain;
        }
        if (data is ByteArray)
        {
            return ((ByteArray)data).Bytes;
        }
        return data;
    }
}
