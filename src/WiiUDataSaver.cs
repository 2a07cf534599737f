/*
 * Declares only fields, grouped under inspector headers: a static Global slot, the hero, a saver
 * state, a real-time smooth-step timer, canvas and legacy GUI elements, original and null colours,
 * the last save time and a forced flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class WiiUDataSaver : MonoBehaviour
{
	public static WiiUDataSaver Global = null;

	[Header("Hero")]
	public Hero hero = null;

	[Header("Saver state")]
	public WiiUDataSaverState saverState;
	
	[Header("Timer")]
	public SmoothStepHelperRealTime timer = null;
		
	[Header("Canvas Components")]
	public CanvasGroup canvasGroup = null;
	public Text textComponent = null;
	
	[Header("GUI Elements")]
	public GUITexture background = null;
	public GUIText wordText = null;
	public GUIText iconText = null;
	
	[Header("Time Last Saved")]
	public float timeLastSaved = 0.0f;
	
	Color textOrigColor;
	Color backgroundOrigColor;
	Color textNullColor;
	Color backgroundNullColor;
	
	[Header("Is Forced")]
	public bool isForced = false;
}
