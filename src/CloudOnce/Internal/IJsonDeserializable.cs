/*
 * Lets a type fill its own state from a parsed JSONObject.
 */
namespace CloudOnce.Internal
{
    public interface IJsonDeserializable
    {
        void FromJSONObject(JSONObject jsonObject);
    }
}
