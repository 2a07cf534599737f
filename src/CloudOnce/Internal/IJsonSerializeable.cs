/*
 * Lets a type build a JSONObject from itself, the counterpart of FromJSONObject.
 */
namespace CloudOnce.Internal
{
    public interface IJsonSerializeable
    {
        JSONObject ToJSONObject();
    }
}
