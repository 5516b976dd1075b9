// Stand-in for System.Web.Helpers.Json (ASP.NET Web Pages): JSON text to and from objects, through
// the framework's JavaScriptSerializer as the original does.
using System.Web.Script.Serialization;

namespace System.Web.Helpers
{
    public static class Json
    {
        public static string Encode(object value)
        {
            return new JavaScriptSerializer().Serialize(value);
        }

        public static T Decode<T>(string value)
        {
            return new JavaScriptSerializer().Deserialize<T>(value);
        }
    }
}
