/*
 * Converts any object to JSON text using Newtonsoft.Json's default settings.
 */
using Newtonsoft.Json;

namespace MHUtils.MiniJSON
{
    public static class Json
    {
        public static string Serialize(object _object)
        {
            return JsonConvert.SerializeObject(_object);
        }
    }
}
