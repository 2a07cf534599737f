using UnityEngine;
using UnityEngine.UI;
using System;
using System.Runtime.Serialization.Formatters.Binary;

#if DUPLICATE_OF_GAMEENUMS // the fuller copy stands in GameEnums.cs
public enum ShieldState {
    Lowered,
    Raised
}
#endif

public class Shield : MonoBehaviour {
    public static string fontColor = "#a18000";
    public Vector3 prefabLocalScale;
    public string textID;
    public Color color;    // if you change this game object's color manually, this value will need to be changed manually
    public Color darkColor;
    public AudioSource raiseAudioSource;
    public AudioSource lowerAudioSource;
    public AudioSource blockAudioSource;
    public Vector3 loweredLocalPosition;
    public Vector3 loweredLocalEulers;
    public Vector3 raisedLocalPosition;
    public Vector3 raisedLocalEulers;
    public SpriteRenderer spriteRenderer;
    public GameObject shieldColliderPrefab;
    public ShieldCollider shieldCollider;
    public ShieldState state;
    public Hero hero;
    public SpriteRenderer shadow;
    public float chestXOffset;

    public void Vibrate() {
        hero.vibrator.AddVibration(0.35f, 0.15f);
    }

    public void OnDestroy() {
        if (shieldCollider != null)
        {
            Destroy(shieldCollider.gameObject);
        }
    }

    public void Equip(Hero newHero)
    {
        hero = newHero;

        // save it in the equipment menus
        var attr = GetComponent<EquipmentAttributes>();

        if (transform.parent != hero.transform)
        {
            transform.parent = hero.transform;
            string desc = attr != null ? attr.detailedDescription : "It's a shield.";
            hero.ui.massiveGui.leftPanel.CreateItem(attr != null ? attr.GetFinalName() : gameObject.name, "#ffffff", desc, this.gameObject, hero.ui.massiveGui.shieldsCat, hero).ResizeForEquipment();
        }

        var shield = GetComponent<Shield>();
        // disable current shield if we have one
        if (hero.shield != null)
        {
            hero.shield.gameObject.SetActive(false);
        }
        hero.shield = shield;
        if (!shield.gameObject.activeSelf)
            shield.gameObject.SetActive(true);

        // refresh gear amounts since the shield can grant stats
        hero.passives.UpdateGearAmounts();

        LowerShield(false);

        // add to list of collected shields

        if (!hero.em.shields.Contains(shield))
            hero.em.AcquireEquipment(this.gameObject);

        transform.localScale = prefabLocalScale;

        // see if there's an achievement to submit
        if (attr != null && hero.CanSubmitAchievements())
        {
            switch (attr.rarity)
            {
                case 5:
                    hero.ui.achievementHelper.SendMessage("LegendaryShield");
                    break;
                case 6:
                    hero.ui.achievementHelper.SendMessage("MythicalShield");
                    break;
                case 7:
                    hero.ui.achievementHelper.SendMessage("OtherworldlyShield");
                    break;
            }
        }
    }

    public bool IsRaised()
    {
        if (state != ShieldState.Raised)
        {
            return false;
        }
        return true;
    }

    public void HitShield(Vector3 impactPoint)
    {
        blockAudioSource.enabled = true;
        hero.ui.vm.PlaySoundEffect(blockAudioSource);
        GameObject sparks = Instantiate(hero.shieldBlockSparkPrefab, impactPoint, Quaternion.identity) as GameObject;
        hero.ShakeScreen();
    }

    public void Awake()
    {
        if (prefabLocalScale == Vector3.zero) {
            Debug.LogError("WARNING: Shield " + gameObject.name + " has no prefabLocalScale set.");
        }
        hero = Hero.GetHero();
        spriteRenderer = GetComponent<SpriteRenderer>();
        if (shieldCollider == null)
        {
            GameObject prefabResident = Instantiate(shieldColliderPrefab) as GameObject;
            shieldCollider = prefabResident.GetComponent<ShieldCollider>();
            shieldCollider.shield = GetComponent<Shield>();
        }
        LowerShield(false);
    }// end Awake()

    public void Update()
    {
        if (hero.CanDoStuff())
        {
            // if we just got here from getting the controller for the first time, don't try raising/lower the shield by mistake
            if (ControllerWasConnectedThisFrame.Global.isTrue)
            {
                return;
            }
            if (HeroInput.GetAction(MimAction.ShieldBlock, hero) && !hero.ui.weaponWheel.IsActive())
            {
                if (state == ShieldState.Lowered)
                {
                    // don't let us raise the shield if a feeler collider is in the way.
                    bool canRaiseShield = true;
                    if (hero.feelers.Count > 0)
                    {
                        for (int i = 0; i < hero.feelers.Count; i++)
                        {
                            Feeler thisFeeler = hero.feelers[i];

                            // if looking right and feeler is in front or looking left and feeler is in front
                            if ((hero.transform.localScale.x >= 0 && thisFeeler.transform.position.x >= hero.transform.position.x) || (hero.transform.localScale.x < 0 && thisFeeler.transform.position.x < hero.transform.position.x)) {
                                canRaiseShield = false;
                                break;
                            }
                        }
                    }

                    if (canRaiseShield)
                    {
                        RaiseShield();
                    }
                    else
                    {
                        if (HeroInput.GetActionDown(MimAction.ShieldBlock, hero))
                        {
                            hero.ui.vm.PlaySoundEffect(hero.keyRequiredSound);
                            hero.ShakeScreen();
                        }
                    }
                }
            }
            else
            {
                if (state == ShieldState.Raised)
                {
                    LowerShield(true);
                }
            }
        }
    }// end Update()

    public void RaiseShield()
    {
        hero.stealthComponent.Unstealth();
        state = ShieldState.Raised;
        hero.feetDust.emissionRate = 10f;
        spriteRenderer.color = color;
        spriteRenderer.sortingOrder = 6;
        shadow.sortingOrder = 5;
        transform.localPosition = raisedLocalPosition;
        transform.localEulerAngles = raisedLocalEulers;
        shieldCollider.gameObject.SetActive(true);
        raiseAudioSource.pitch = UnityEngine.Random.Range(0.8f, 1f);
        hero.ui.vm.PlaySoundEffect(raiseAudioSource);

        // drop the flag banner if we're holding it
        var banner = hero.inventory.equippedItem.GetComponent<FlagBanner>();
        if (banner)
        {
            banner.DropFlag(hero);
        }

        if (hero.mobileButtonArea != null)
        {
            hero.mobileButtonArea.shieldText.text = LanguageManager.GetString("Touchscreen_LowerShield");
        }
    }

    public void LowerShield(bool playSound)
    {
        state = ShieldState.Lowered;
        hero.feetDust.emissionRate = 20f;
        spriteRenderer.color = darkColor;
        spriteRenderer.sortingOrder = -2;
        shadow.sortingOrder = -3;
        transform.localPosition = loweredLocalPosition;
        transform.localEulerAngles = loweredLocalEulers;
        shieldCollider.gameObject.SetActive(false);
        if (playSound)
        {
            lowerAudioSource.pitch = UnityEngine.Random.Range(0.8f, 1f);
            hero.ui.vm.PlaySoundEffect(lowerAudioSource);
        }

        if (hero.mobileButtonArea != null)
        {
            hero.mobileButtonArea.shieldText.text = LanguageManager.GetString("Touchscreen_RaiseShield");
        }
    }

    public void OnDisable()
    {
        if (shieldCollider != null && shieldCollider.gameObject != null) {
            shieldCollider.gameObject.SetActive(false);
        }
    }
}// end Shield class
