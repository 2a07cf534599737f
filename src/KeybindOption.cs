/*
 * Shows the binding for one control action in an edit-controls menu through a GUIText. OnEnable
 * shifts the label right for a few languages, measured from the offset cached in Awake, and then
 * refreshes the text. For keyboard players UpdateText shows the action's key name plus its mouse
 * alternative, and the reset entry gets a fixed label. GetDisplayName and GetHeroInputOption map
 * the action to the matching input option of the hero.
 */
using UnityEngine;




public class KeybindOption : MonoBehaviour 
{
	
	
	public KeyBind keyBind;
	public MimAction mimAction;
	
	public KeyBind player1ControllerKeyBind;
	public GUIText buttonIcon;      // mim controller only
	
	public EditControls editControls;
	
	/// <summary>
	/// Cached once, so repeated enables set the label's x offset from the same base instead of
	/// adding shifts together.
	/// </summary>
	private float origOffsetX;
	private float origIconOffsetX;
	private void Awake()
	{
		origOffsetX = GetComponent<GUIText>().pixelOffset.x;
		if (buttonIcon != null)
			origIconOffsetX = buttonIcon.pixelOffset.x;
	}
	

	public void OnEnable() 
	{
		float xOffsetAdjust = 0;
		
		// Only action entries are shifted; entries with MimAction.None keep their layout.
		if (mimAction != MimAction.None)
		{
			Language lang = LanguageManager.Global.currentLanguage;

			// Extra pixels: 50 for German, 40 for Finnish and Slovenian, 35 for Brazilian
			// Portuguese, 0 otherwise.
			if (lang == Language.German)
			{
				xOffsetAdjust = 50;
			}
			else if (lang == Language.Finnish)
			{
				xOffsetAdjust = 40;
			}
			else if (lang == Language.PortugueseBrazil)
			{
				xOffsetAdjust = 35;
			}
			else if (lang == Language.Slovenian)
			{
				xOffsetAdjust = 40;
			}

			GUIText tempGUIText = GetComponent<GUIText>();
			Vector2 tempPixelOffset = tempGUIText.pixelOffset;
			tempPixelOffset.x = origOffsetX + xOffsetAdjust;
			tempGUIText.pixelOffset = tempPixelOffset;

			// The button icon is shifted by the same amount, starting from its cached offset.
			tempPixelOffset = buttonIcon.pixelOffset;
			tempPixelOffset.x = origIconOffsetX + xOffsetAdjust;
			buttonIcon.pixelOffset = tempPixelOffset;
		}

		UpdateText();
	}
	
	/// <summary>
	/// Returns null for None or for any action not listed.
	/// </summary>
	public string GetDisplayName(Hero hero)
	{
		string displayName = null;
		
		switch(mimAction)
		{
			case MimAction.MoveLeft: 			displayName = hero.input.moveLeft.GetDisplayName(hero); break;
			case MimAction.MoveRight: 			displayName = hero.input.moveRight.GetDisplayName(hero); break;
			case MimAction.Interact: 			displayName = hero.input.interact.GetDisplayName(hero); break;
			case MimAction.Jump: 				displayName = hero.input.jump.GetDisplayName(hero); break;
			case MimAction.Attack: 				displayName = hero.input.attack.GetDisplayName(hero); break;
			case MimAction.ShieldBlock: 		displayName = hero.input.block.GetDisplayName(hero); break;
			case MimAction.PrevItem: 			displayName = hero.input.prevItem.GetDisplayName(hero); break;
			case MimAction.NextItem: 			displayName = hero.input.nextItem.GetDisplayName(hero); break;
			case MimAction.ShowInventory: 		displayName = hero.input.showInventory.GetDisplayName(hero); break;
			case MimAction.CombatLog: 			displayName = hero.input.combatLog.GetDisplayName(hero); break;
			case MimAction.ShowWeaponWheel:		displayName = hero.input.showWeaponWheel.GetDisplayName(hero); break;
			case MimAction.DevConsole:			displayName = hero.input.devConsole.GetDisplayName(hero); break;
		}
		
		return displayName;
	}

    /// <summary>
    /// Same mapping as GetDisplayName, but returns the option object of editControls.hero itself,
    /// or null when nothing matches.
    /// </summary>
    public HeroInputOption GetHeroInputOption()
    {
        HeroInputOption heroInputOption = null;

        switch (mimAction)
        {
            case MimAction.MoveLeft: heroInputOption = editControls.hero.input.moveLeft; break;
            case MimAction.MoveRight: heroInputOption = editControls.hero.input.moveRight; break;
            case MimAction.Interact: heroInputOption = editControls.hero.input.interact; break;
            case MimAction.Jump: heroInputOption = editControls.hero.input.jump; break;
            case MimAction.Attack: heroInputOption = editControls.hero.input.attack; break;
            case MimAction.ShieldBlock: heroInputOption = editControls.hero.input.block; break;
            case MimAction.PrevItem: heroInputOption = editControls.hero.input.prevItem; break;
            case MimAction.NextItem: heroInputOption = editControls.hero.input.nextItem; break;
            case MimAction.ShowInventory: heroInputOption = editControls.hero.input.showInventory; break;
            case MimAction.CombatLog: heroInputOption = editControls.hero.input.combatLog; break;
            case MimAction.ShowWeaponWheel: heroInputOption = editControls.hero.input.showWeaponWheel; break;
            case MimAction.DevConsole: heroInputOption = editControls.hero.input.devConsole; break;
        }

        return heroInputOption;
    }
	
	public void UpdateText()
	{

		// The reset entry shows a fixed label and returns before any hero lookup.
		if (keyBind == KeyBind.ResetToDefaults)
		{
			GetComponent<GUIText>().text = LanguageManager.GetString("Keyboard_ResetToDefaults");
			return;
		}
		
		// Only keyboard players get a rewritten label; for other input types this method leaves
		// the text as it was.
		if (editControls.hero.GetPlayerInputType() == LocalCoopSetupInputType.Keyboard)
		{
			GUIText guiTextScript = GetComponent<GUIText>();

			if (guiTextScript.material != null)
			{
				editControls.hero.ui.fontManager.AssignMaterialToGuiText(null, guiTextScript, null);
			}

			// The controller button icon is hidden in keyboard mode.
			if (buttonIcon != null)
			{
				buttonIcon.gameObject.SetActive(false);
			}
			
			guiTextScript.text = GetDisplayName(editControls.hero);
			
			// Actions with a mouse alternative get it appended: Attack shows the key name, " / "
			// and the localized left-click text, while the four listed first show the key alone.
			switch(mimAction)
			{
				case MimAction.Interact: 	break;
				case MimAction.ShowInventory: 	break;
				case MimAction.CombatLog: 	break;
				case MimAction.DevConsole: 	break;
					
				case MimAction.Attack: 			guiTextScript.text = guiTextScript.text + " / " + LanguageManager.GetString("Keyboard_LeftClick"); 		break;
				case MimAction.ShieldBlock: 	guiTextScript.text = guiTextScript.text + " / " + LanguageManager.GetString("Keyboard_RightClick"); 		break;
				case MimAction.PrevItem: 		guiTextScript.text = guiTextScript.text + " / " + LanguageManager.GetString("Keyboard_MousewheelUp");		break;
				case MimAction.NextItem: 		guiTextScript.text = guiTextScript.text + " / " + LanguageManager.GetString("Keyboard_MousewheelDown");		break;	
				case MimAction.ShowWeaponWheel: guiTextScript.text = guiTextScript.text + " / " + LanguageManager.GetString("Keyboard_MousewheelButton");	break;
			}
		}
		
	}
}
