// Stand-in for FullSerializer's fsJsonPrinter: fsData to JSON text without whitespace.
using Newtonsoft.Json;

namespace FullSerializer
{
    public static class fsJsonPrinter
    {
        public static string CompressedJson(fsData data)
        {
            return data.Token.ToString(Formatting.None);
        }
    }
}
