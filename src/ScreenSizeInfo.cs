using UnityEngine;

// A component that helps the title screen and main menu deal with not overworking the GPU on mobile devices.
public class ScreenSizeInfo : MonoBehaviour {
    public static int mobileScreenMaxWidth;
    public static int mobileScreenMaxHeight;
    public static bool mobileScreenHasBeenHalved = false;

    public void Awake()
    {
        DontDestroyOnLoad(gameObject);
        mobileScreenMaxWidth = Screen.width;
        mobileScreenMaxHeight = Screen.height;
    }

    public void SetMobileScreenHasBeenHalvedToTrue()
    {
        mobileScreenHasBeenHalved = true;
    }
}
