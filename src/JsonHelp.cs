/*
 * Deserializes a JSON string into any requested type through Newtonsoft.Json's JsonConvert.
 */
using Newtonsoft.Json;

namespace MILELOR.Cloud.POS.Update
{
    public class JsonHelp
    {
        /// <summary>
        /// Json字符串转对象
        /// </summary>
        public static T ToObj<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
