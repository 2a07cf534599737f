/*
 * Fixed platform flags read by other scripts. Every property returns false here, so code that
 * branches on them always takes the non-platform path. For example, the Wii U branches in
 * TitleLogo are never taken.
 */
using UnityEngine;

public class ThisPlatform : MonoBehaviour
{
	public static bool IsCurvedIphone
	{
		get
		{
			return false;
		}
	}

	public static bool IsWiiU
	{
		get
		{
			return false;
		}
	}

    public static bool IsTvOS
    {
        get
        {
            return false;
        }
    }

    public static bool IsIOS
    {
        get
        {
            return false;
        }
    }

    public static bool IsXboxOne
    {
        get
        {
            return false;
        }
    }

    public static bool StoresDataInDataClass
    {
        get
        {
            return false;
        }
    }
}
