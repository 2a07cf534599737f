/*
 * Holds scene-wide settings through one Global instance. Awake keeps the first Game and destroys
 * the whole GameObject of any later one, including its other components. The platform flags here
 * are constant false, and CurrentRoom forwards to LevelCreator.Global.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using FullSerializer;
using UnityEngine.UI;
using InControl;

public class Game : MonoBehaviour
{
	public static Game Global;

	[Header("Simplified Chinese Font")]
	public Font simplifiedChineseFont;

	[Header("iCloud")]
	public string iCloudDataVersion;
	public string iCloudDataContainerName {
		get {
			return "TallowmereData_" + iCloudDataVersion;
		}
	}

	public static bool IsSignedIntoGameCenter {
		get {
			return false;
		}
	}

	public static bool IsTvOS {
		get {
			return false;
		}
	}

    public static bool IsJump {
        get {
            return false;
        }
    }

	[Header("T2")]
    public bool useItemLevels;
    public bool useMonsterLevels;

    public LevelCreatorRoom CurrentRoom {
		get {
			return LevelCreator.Global.CurrentRoom;
		}
	}
	
	void Awake ()
	{
		if (Global == null)
		{
			Global = this;
		}
		else
		{
			Destroy(gameObject);
		}
	}

	public static KeyCode GetReturnKeyCode () {
		return KeyCode.Return;
	}

	public static int MaxDecalNotches {
		get { return 10; }
	}

	[Header("Non-allocs")]
	public Collider2D[] nonAllocColliders = new Collider2D[50];
}
