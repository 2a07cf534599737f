// Stand-in for FullSerializer's fsJsonParser: JSON text to fsData (Newtonsoft.Json does the parsing).
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FullSerializer
{
    public static class fsJsonParser
    {
        public static fsData Parse(string input)
        {
            using (JsonTextReader reader = new JsonTextReader(new StringReader(input)))
            {
                reader.DateParseHandling = DateParseHandling.None;
                return new fsData(JToken.ReadFrom(reader));
            }
        }
    }
}
