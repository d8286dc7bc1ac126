// [LitJsonの代替] 呼ばれるメンバーのみ。JSON文字列の読み書きはSystem.Text.Jsonに任せる
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace LitJson
{
    public delegate void ExporterFunc<T>(T obj, JsonWriter writer);
    public delegate TValue ImporterFunc<TJson, TValue>(TJson input);

    // [JSON文字列の書き出し]
    public class JsonWriter
    {
        internal readonly StringBuilder text = new StringBuilder();

        public void Write(double number)
        {
            string str = number.ToString("R", CultureInfo.InvariantCulture);
            text.Append(str);
            // 読み戻した時にdoubleになるように
            if (str.IndexOf('.') < 0 && str.IndexOf('E') < 0)
            {
                text.Append(".0");
            }
        }
    }

    public static class JsonMapper
    {
        // 型ごとの書き出し処理
        private static readonly Dictionary<Type, Action<object, JsonWriter>> exporters = new Dictionary<Type, Action<object, JsonWriter>>();
        // (JSONの値の型, プロパティの型)ごとの読み込み処理
        private static readonly Dictionary<(Type, Type), Func<object, object>> importers = new Dictionary<(Type, Type), Func<object, object>>();

        public static void RegisterExporter<T>(ExporterFunc<T> exporter)
        {
            exporters[typeof(T)] = (obj, writer) => exporter((T)obj, writer);
        }

        public static void RegisterImporter<TJson, TValue>(ImporterFunc<TJson, TValue> importer)
        {
            importers[(typeof(TJson), typeof(TValue))] = input => importer((TJson)input);
        }

        public static string ToJson(object obj)
        {
            JsonWriter writer = new JsonWriter();
            writeValue(obj, writer);
            return writer.text.ToString();
        }

        private static void writeValue(object value, JsonWriter writer)
        {
            if (value != null && exporters.TryGetValue(value.GetType(), out Action<object, JsonWriter> exporter))
            {
                exporter(value, writer);
            }
            else if (value == null || value is string || value.GetType().IsPrimitive)
            {
                writer.text.Append(JsonSerializer.Serialize(value));
            }
            else
            {
                // オブジェクトは公開プロパティを書き出す
                writer.text.Append('{');
                string separator = string.Empty;
                // Only public properties are written here; LitJson's ToJson also writes public
                // fields.
                foreach (PropertyInfo property in value.GetType().GetProperties())
                {
                    writer.text.Append(separator).Append(JsonSerializer.Serialize(property.Name)).Append(':');
                    writeValue(property.GetValue(value), writer);
                    separator = ",";
                }
                writer.text.Append('}');
            }
        }

        public static T ToObject<T>(string json)
        {
            T obj = Activator.CreateInstance<T>();
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                foreach (JsonProperty member in document.RootElement.EnumerateObject())
                {
                    // Only properties are filled here; LitJson also fills public fields with
                    // matching names.
                    PropertyInfo property = typeof(T).GetProperty(member.Name);
                    if (property != null)
                    {
                        property.SetValue(obj, readValue(member.Value, property.PropertyType));
                    }
                }
            }
            return obj;
        }

        // [JSONの値をプロパティの型にする] 数値は小数ならdouble、整数ならintかlongとして読む
        private static object readValue(JsonElement element, Type type)
        {
            object value;
            switch (element.ValueKind)
            {
                case JsonValueKind.Number:
                    string raw = element.GetRawText();
                    if (raw.IndexOfAny(new[] { '.', 'e', 'E' }) >= 0)
                    {
                        value = element.GetDouble();
                    }
                    else if (element.TryGetInt32(out int intValue))
                    {
                        value = intValue;
                    }
                    else
                    {
                        value = element.GetInt64();
                    }
                    break;
                case JsonValueKind.String:
                    value = element.GetString();
                    break;
                case JsonValueKind.True:
                case JsonValueKind.False:
                    value = element.GetBoolean();
                    break;
                // Arrays and nested objects become null here, whereas LitJson maps them into
                // arrays, lists and nested objects.
                default:
                    value = null;
                    break;
            }
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            if (importers.TryGetValue((value.GetType(), type), out Func<object, object> importer))
            {
                return importer(value);
            }
            throw new JsonException("Can't assign value '" + element.GetRawText() + "' to type " + type);
        }
    }
}
