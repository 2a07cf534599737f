using UnityEngine;
using System.Text;
using UnityEngine.UI;


public class TitleLogo : MonoBehaviour
{
    [Header("TapTap")]
    public Texture taptapTitleTexture;
    public GUITexture guiTexture_title;
    public CanvasGroup taptapHealthGroup;

    [Header("Jpub")]
    public GUITexture jpubSubtitleTexture;

    [Header("Canvas")]
    public GameObject canvasObject;
    public CanvasGroup canvasGroup;

    /// <summary>
    /// Selects the first Update phase. The fade-out phase sets no flag and runs when all three
    /// flags are false.
    /// </summary>
    public bool fadingIn;

    /// <summary>
    /// Eases the current phase. Each phase method replaces it, so only one phase animates at a
    /// time.
    /// </summary>
    public SmoothStepHelper ssh;

    /// <summary>
    /// Seconds per fade and the base delay between phases.
    /// </summary>
    public static float duration = 0.9f;

    public bool fadingInVersionStuff;
    public bool fadingInCopyrightStuff;

    public GUIText version;
    public GUIText copyright;

    public AudioSource dingSound;

    public VersionChecker versionChecker;

    public AsyncOperation asyncOperation;

    public GUIText loadingText;

    /// <summary>
    /// Starting y offset for the version's slide up to 30.
    /// </summary>
    public float pixelOffsetFloat;

    public GameObject soulRotator;
    public GameObject loadingBar;

    public GameObject androidLoadingText;

    public bool hasBegun;

    public void Awake()
    {
        taptapHealthGroup.gameObject.SetActive(false);
        canvasObject.SetActive(false);
        jpubSubtitleTexture.gameObject.SetActive(false);
        
        // -1 is Unity's never-sleep value, which stops the device dimming during the title and
        // load.
        Screen.sleepTimeout = -1;

        Color copy = version.color;
        copy.a = 0;
        version.color = copy;

        Color copy2 = copyright.color;
        copy2.a = 0;
        copyright.color = copy2;

        // On a run where this key is missing, every saved pref is wiped once, then the key is set
        // so later runs keep their prefs.
        if (!PlayerPrefs.HasKey("Alpha194Initialised"))
        {
            Debug.Log ("Deleting prefs for Alpha 194");

            PlayerPrefs.DeleteAll ();
            PlayerPrefs.SetInt ("Alpha194Initialised", 1);

            PlayerPrefsManager.SavePlayerPrefs ();
        }

        CursorManager.LockCursorToWindow (true);

        // The logo itself starts transparent for its fade-in.
        GUITexture texture = this.GetComponent<GUITexture>();
        Color copy3 = texture.color;
        copy3.a = 0;
        texture.color = copy3;

        this.fadingIn = true;

        this.RebuildVersionString();

        // Update stays off until Begin, so no phase runs before the splash check finishes.
        enabled = false;

        DoSplashScreenCheck ();
    }

    public void RebuildVersionString()
    {
        StringBuilder stringb = new StringBuilder();
        stringb.Append(LanguageManager.GetString("TitleScreen_VersionNumber"));

        // Fills the localized template's %NUMBER% placeholder with thisVersion and subPoint joined
        // with no separator.
        stringb.Replace("%NUMBER%", string.Concat(versionChecker.thisVersion, versionChecker.subPoint));

        this.version.text = stringb.ToString();
    }

    public void DoSplashScreenCheck()
    {
        // Only when an IS_IOS-tagged object exists does it wait out Unity's splash, polling every
        // 0.2 seconds.
        if (GameObject.FindWithTag("IS_IOS") != null)
        {
            if (Application.isShowingSplashScreen == true)
            {
                Invoke("DoSplashScreenCheck", 0.2f);

                return;
            }
        }

        // Drops any pending poll so Begin is scheduled just once, 0.9 seconds later.
        CancelInvoke ();
        Invoke ("Begin", 0.9f);
    }

    public void Begin()
    {
        // A short 0.1-second helper, so the logo reaches half alpha almost at once, along with the
        // ding.
        this.ssh = SmoothStepHelper.CreateWithDuration(0.1f);

        dingSound.Play();

        if (LanguageManager.Global.currentLanguage == Language.Japanese)
        {
            jpubSubtitleTexture.gameObject.SetActive(true);
        }

        enabled = true;
    }

    public void FadeOut()
    {
        // No flag is set, so Update falls through to the final else branch, the fade-out.
        this.ssh = SmoothStepHelper.CreateWithDuration(TitleLogo.duration);

        enabled = true;
    }

    public void FadeInVersionStuff()
    {
        this.fadingInVersionStuff = true;

        this.ssh = SmoothStepHelper.CreateWithDuration(TitleLogo.duration);

        enabled = true;
    }

    public void FadeInCopyrightStuff()
    {
        this.fadingInCopyrightStuff = true;

        this.ssh = SmoothStepHelper.CreateWithDuration(TitleLogo.duration);

        enabled = true;
    }

    /// <summary>
    /// Each branch animates with the shared ssh and, when IsDone, disables itself and queues the
    /// next phase.
    /// </summary>
    public void Update()
    {
        if (this.fadingIn == true)
        {
            GUITexture texture = this.GetComponent<GUITexture>();

            Color copy = texture.color;
            // The logo peaks at alpha 0.5, and the Japanese subtitle copies the same colour.
            copy.a = Mathf.SmoothStep (0, 0.5f, this.ssh.GetPercentage ());
            texture.color = copy;

            if (LanguageManager.Global.currentLanguage == Language.Japanese)
            {
                jpubSubtitleTexture.color = texture.color;
            }

            if (this.ssh.IsDone() == true)
            {
                // Waits 0.9 seconds before the version starts fading in.
                this.Invoke("FadeInVersionStuff", TitleLogo.duration);

                this.fadingIn = false;
                enabled = false;
            }
        }
        else if (this.fadingInVersionStuff == true)
        {
            Color copy = version.color;
            copy.a = Mathf.SmoothStep(0, 0.99f, ssh.GetPercentage());
            version.color = copy;

            Vector2 copy3 = version.pixelOffset;
            // The version rises from pixelOffsetFloat to y = 30 while fading to 0.99 alpha.
            copy3.y = Mathf.SmoothStep(pixelOffsetFloat, 30, ssh.GetPercentage());
            version.pixelOffset = copy3;

            if (this.ssh.IsDone() == true)
            {
                this.Invoke("FadeInCopyrightStuff", 0.2f);

                this.fadingInVersionStuff = false;
                this.enabled = false;
            }
        }
        else if (this.fadingInCopyrightStuff == true)
        {
            Color copy2 = copyright.color;
            copy2.a = Mathf.SmoothStep(0, 0.9f, ssh.GetPercentage());
            copyright.color = copy2;

            Vector2 copy4 = copyright.pixelOffset;

            float myPixelOffsetFloat = 30;

            copy4.y = Mathf.SmoothStep(myPixelOffsetFloat - 6, myPixelOffsetFloat, ssh.GetPercentage());
            copyright.pixelOffset = copy4;

            if (this.ssh.IsDone() == true)
            {
                // Holds the full title for 0.9 × 1.4 = 1.26 seconds before fading out.
                this.Invoke("FadeOut", TitleLogo.duration * 1.4f);

                this.fadingInCopyrightStuff = false;
                this.enabled = false;
            }
        }
        else
        {
            GUITexture texture = this.GetComponent<GUITexture>();

            Color copy = texture.color;
            copy.a = Mathf.SmoothStep(0.5f, 0, ssh.GetPercentage());
            texture.color = copy;

            if (LanguageManager.Global.currentLanguage == Language.Japanese)
            {
                jpubSubtitleTexture.color = texture.color;
            }

            Color copy7 = version.color;
            copy7.a = Mathf.SmoothStep(0.9f, 0, ssh.GetPercentage());
            version.color = copy7;

            Color copy10 = copyright.color;
            copy10.a = Mathf.SmoothStep(0.9f, 0, ssh.GetPercentage());
            copyright.color = copy10;

            canvasGroup.alpha = Mathf.SmoothStep(1, 0, ssh.GetPercentage());

            if (this.ssh.IsDone())
            {
                // Starts timing just before the load so TitleLoadingTimer measures it.
                GameObject.FindWithTag("TitleLoadingTimer").GetComponent<TitleLoadingTimer>().StartTimer();

                asyncOperation = Application.LoadLevelAsync("Dungeon-Day14");

                // With an /IS_FOR_DEV_TESTING object present, the new scene is never allowed to
                // activate from here.
                if (GameObject.Find("/IS_FOR_DEV_TESTING") != null)
                {
                    asyncOperation.allowSceneActivation = false;
                }
                else
                {
                    asyncOperation.allowSceneActivation = true;
                }

                // An Android or Wii U build with a stored duration gets the timed bar, and a Wii U
                // build without one also gets it. Everything else gets the spinner after 1.5
                // seconds, during which activation is still allowed.
                if ((GameObject.FindWithTag("IS_ANDROID") || ThisPlatform.IsWiiU) && PlayerPrefs.HasKey("TitleLoadingTimerDuration"))
                {
                    Invoke("ShowLoadingBar", 1);
                }
                else
                {
                    if (ThisPlatform.IsWiiU)
                    {
                        Invoke("ShowLoadingBar", 1);
                    }
                    else
                    {
                        Invoke("ShowSoulRotator", 1.5f);
                    }
                }

                enabled = false;
            }
        }
    }

    public void ShowSoulRotator()
    {
        if (soulRotator.activeSelf == false)
        {
            soulRotator.SetActive(true);

            if (GameObject.FindWithTag("IS_ANDROID") != null)
            {
                if (GameObject.FindWithTag("IS_AMAZON_FIRE_TV") == null)
                {
                    androidLoadingText.SetActive(true);
                }
            }

            // Holds activation, then releases it a second later, so the spinner shows for at least
            // that long. The guard on activeSelf stops a repeat call from restarting this.
            asyncOperation.allowSceneActivation = false;

            if (GameObject.Find("/IS_FOR_DEV_TESTING") == null)
            {
                Invoke("AllowSceneActivation", 1);
            }
        }
    }

    public void ShowLoadingBar()
    {
        if (loadingBar.activeSelf == false)
        {
            loadingBar.SetActive(true);

            // Same one-second hold as the spinner path.
            asyncOperation.allowSceneActivation = false;

            if (GameObject.Find("/IS_FOR_DEV_TESTING") == null)
            {
                Invoke("AllowSceneActivation", 1);
            }
        }
    }

    /// <summary>
    /// Lets the finished async load switch to the new scene.
    /// </summary>
    public void AllowSceneActivation()
    {
        asyncOperation.allowSceneActivation = true;
    }
}
