// Stand-in for FullSerializer's fsData: a parsed JSON value, held as a Newtonsoft.Json token.
using Newtonsoft.Json.Linq;

namespace FullSerializer
{
    public sealed class fsData
    {
        internal readonly JToken Token;

        internal fsData(JToken token)
        {
            Token = token;
        }
    }
}
