using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Update.Object
{
    public class Json
    {
        /// <summary>
        /// 对象转Json字符串
        /// </summary>
        public static string ObjToJson(object obj)
        {
            //创建时间转换器
            IsoDateTimeConverter dtConverter = new IsoDateTimeConverter();
            // Dates are written without a time zone or fraction, so the offset is lost on a round
            // trip.
            dtConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            return JsonConvert.SerializeObject(obj, Formatting.None, dtConverter);
        }

        /// <summary>
        /// Json字符串转对象
        /// </summary>
        public static T JsonToObj<T>(string jsonstr)
        {
            // An empty string yields the default of T; a null string throws ArgumentNullException.
            return JsonConvert.DeserializeObject<T>(jsonstr);
        }

    }
}
