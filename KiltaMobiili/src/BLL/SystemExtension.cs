using Newtonsoft.Json;

namespace KiltaMobiili.BLL
{
    public static class SystemExtension
    {
        /// <summary>
        /// A deep copy made through JSON, so the copy shares no objects with the source.
        /// </summary>
        public static T Clone<T>(this T source)
        {
            return source == null ? default(T) : JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source));
        }
    }
}
