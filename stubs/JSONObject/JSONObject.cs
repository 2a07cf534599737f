// Stand-in for the JSONObject library class: only named in src/CloudOnce signatures.
public class JSONObject
{
}
