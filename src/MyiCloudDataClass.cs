/// <summary>
/// A serializable class that adds no members to WiiUDataClass.
/// </summary>
[System.Serializable]
public class MyiCloudDataClass : WiiUDataClass
{
}
