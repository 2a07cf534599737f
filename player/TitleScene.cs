// Builds the title scene as the engine would load it from its scene asset (scenes are not
// written): the game's own components on plain objects, with only the references their code reads.
using UnityEngine;

public static class TitleScene
{
    public const string Name = "Title";

    /// <summary>
    /// Program registers this method under Name, and LoadLevel runs it. Objects whose fields are
    /// wired below are created inactive, so in Unity their components' Awake waits until
    /// SetActive(true).
    /// </summary>
    public static void Build()
    {
        // The managers the title's code needs awake before it, in this order.
        new GameObject("SettingsManager").AddComponent<SettingsManager>();
        new GameObject("LanguageManager").AddComponent<LanguageManager>();
        VersionChecker versionChecker = new GameObject("VersionChecker").AddComponent<VersionChecker>();

        // The MainCamera tag is what Camera.main looks for.
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();

        GameObject timer = new GameObject("TitleLoadingTimer");
        timer.tag = "TitleLoadingTimer";
        timer.AddComponent<TitleLoadingTimer>();

        // SoulRotator and LoadingBar stay inactive here. Only the logo is switched on, and it
        // holds references to both.
        GameObject soulRotator = Inactive("SoulRotator");
        TitleSoulRotator rotator = soulRotator.AddComponent<TitleSoulRotator>();
        rotator.speed = -360f;
        rotator.soul = Child(soulRotator, "Soul");
        rotator.soul.SetActive(false);

        GameObject loadingBar = Inactive("LoadingBar");
        TitleLoadingBar bar = loadingBar.AddComponent<TitleLoadingBar>();
        bar.soul = Child(loadingBar, "Soul");
        bar.loadingBar = Child(loadingBar, "Bar").AddComponent<GUITexture>();
        bar.loadingBarBehind = Child(loadingBar, "BarBehind").AddComponent<GUITexture>();

        GameObject logoObject = Inactive("TitleLogo");
        logoObject.AddComponent<GUITexture>();
        TitleLogo logo = logoObject.AddComponent<TitleLogo>();
        logo.versionChecker = versionChecker;
        logo.taptapHealthGroup = Child(logoObject, "HealthGroup").AddComponent<CanvasGroup>();
        logo.canvasObject = Child(logoObject, "Canvas");
        logo.canvasGroup = logo.canvasObject.AddComponent<CanvasGroup>();
        logo.jpubSubtitleTexture = Child(logoObject, "Subtitle").AddComponent<GUITexture>();
        logo.version = Child(logoObject, "Version").AddComponent<GUIText>();
        logo.copyright = Child(logoObject, "Copyright").AddComponent<GUIText>();
        logo.loadingText = Child(logoObject, "LoadingText").AddComponent<GUIText>();
        logo.dingSound = logoObject.AddComponent<AudioSource>();
        logo.soulRotator = soulRotator;
        logo.loadingBar = loadingBar;
        // This is a separate inactive object, not a child of the logo.
        logo.androidLoadingText = Inactive("AndroidLoadingText");
        // The logo is activated last, so TitleLogo wakes up with every one of its fields already
        // set.
        logoObject.SetActive(true);
    }

    static GameObject Inactive(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        // With false, the new object's local position, rotation and scale stay as created instead
        // of being adjusted to keep its world placement.
        go.transform.SetParent(parent.transform, false);
        return go;
    }
}
