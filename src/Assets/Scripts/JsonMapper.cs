/*
 * Wraps LitJson's mapper so float and long members can be written and read; the static constructor
 * registers the converters once, before the first ToObject or ToJson call.
 */
using System;
using LitJson;
using UnityEngine;

public class JsonMapper
{
    static JsonMapper()
    {
        LitJson.JsonMapper.RegisterExporter<float>((float obj, JsonWriter writer) => writer.Write(Convert.ToDouble(obj)));
        LitJson.JsonMapper.RegisterImporter<double, float>((double input) => Convert.ToSingle(input));

        LitJson.JsonMapper.RegisterImporter<int, long>((int input) => Convert.ToInt64(input));
    }

    public static T ToObject<T>(string json)
    {
        return LitJson.JsonMapper.ToObject<T>(json);
    }

    public static string ToJson(object obj)
    {
        return LitJson.JsonMapper.ToJson(obj);
    }
}
