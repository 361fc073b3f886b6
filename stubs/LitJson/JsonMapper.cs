// Stand-in for LitJson's JsonMapper: public fields and properties by name, enums as numbers, handed on to Newtonsoft.Json.
using System;
using Newtonsoft.Json;

namespace LitJson
{
    public static class JsonMapper
    {
        // Lists and objects read from JSON replace the ones a constructor made, as LitJson does.
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ObjectCreationHandling = ObjectCreationHandling.Replace
        };

        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj, settings);
        }

        public static T ToObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, settings);
        }

        public static object ToObject(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type, settings);
        }
    }
}
