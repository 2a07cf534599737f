using UnityEngine;

/// <summary>
/// This build's version (thisVersion, with subPoint written right after it), the date it was
/// built (dateText) and the latest published version (latestVersion). Nothing is fetched, so
/// latestVersion stays -1, which callers read as unknown.
/// </summary>
public class VersionChecker : MonoBehaviour
{
    public int thisVersion = 194;
    public string subPoint = "";
    public string dateText;
    public int latestVersion = -1;

    public void Awake()
    {
        if (string.IsNullOrEmpty(dateText))
        {
            dateText = System.IO.File.GetLastWriteTime(typeof(VersionChecker).Assembly.Location).ToString("yyyy-MM-dd");
        }
    }
}
