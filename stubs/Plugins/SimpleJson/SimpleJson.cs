// Replacement of SimpleJson: JsonObject with the (de)serialising handed to Newtonsoft.Json.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJson
{
    // Getting a missing key throws KeyNotFoundException, as in SimpleJson.
    public class JsonObject : Dictionary<string, object>
    {
        public override string ToString()
        {
            return SimpleJson.SerializeObject(this);
        }
    }

    public static class SimpleJson
    {
        public static string SerializeObject(object json)
        {
            return JsonConvert.SerializeObject(json);
        }

        // Objects become JsonObject, numbers long or double (the game reads no arrays).
        public static object DeserializeObject(string json)
        {
            using (JsonTextReader reader = new JsonTextReader(new StringReader(json)))
            {
                reader.DateParseHandling = DateParseHandling.None;
                return ToValue(JToken.ReadFrom(reader));
            }
        }

        static object ToValue(JToken token)
        {
            JObject obj = token as JObject;
            if (obj != null)
            {
                JsonObject result = new JsonObject();
                foreach (JProperty property in obj.Properties())
                    result[property.Name] = ToValue(property.Value);
                return result;
            }
            return ((JValue)token).Value;
        }
    }
}
