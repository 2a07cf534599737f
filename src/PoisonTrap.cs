/*
 * A trap that fires acid clouds at a hero standing on the line from its mouth to its end point.
 * Init removes the trap when acid traps are switched off, or otherwise arms it after half a
 * second. While the trap is visible and off cooldown, LateUpdate casts along that line.
 * TriggerTrap spawns the cloud and disables the trap until a timer re-enables it.
 */
using System.Text;
using UnityEngine;

public class PoisonTrap : MonoBehaviour
{
    public GameObject endLine;

    public GameObject poisonCloudPrefab;

    public GameObject mouth;

    public PoisonTrapEye leftEye;

    public PoisonTrapEye rightEye;

    public AudioSource triggerSound;

    public SpriteRenderer spriteRenderer;

    public int damage;

    public float timeLastTriggered;

    public Hero hero;

    public float attackSpeed;

    public void Init(Hero newHero)
    {
        if (!PrefabEnabler.Get().allowAcidTraps)
        {
            Object.Destroy(base.gameObject);
            return;
        }
        hero = newHero;
        attackSpeed = 1f;
        // Starting at -5 puts the 4.75-second cooldown in the past, so the first check after
        // arming can fire at once.
        timeLastTriggered = -5f;
        base.enabled = false;
        Invoke("EnableTrap", 0.5f);
        base.gameObject.SetActive(true);
    }

    public void LateUpdate()
    {
        if (hero == null)
        {
            hero = Hero.GetHero();
        }

        // Going off screen disables the trap until OnBecameVisible or a pending EnableTrap turns
        // it back on.
        if (!spriteRenderer.isVisible || !base.gameObject.activeSelf)
        {
            base.enabled = false;
            return;
        }

        if (!(Time.time >= timeLastTriggered + 4.75f * attackSpeed))
        {
            return;
        }

        // Only the first collider the line hits under this fixed layer mask counts, so it must be
        // the hero itself.
        RaycastHit2D raycastHit2D = Physics2D.Linecast(mouth.transform.position, endLine.transform.position, 1057025);
        if ((bool)raycastHit2D && raycastHit2D.collider.gameObject.CompareTag("Hero"))
        {
            Hero component = raycastHit2D.collider.gameObject.GetComponent<Hero>();
            bool flag = component.CanBlockExplosion(base.transform.position);
            // Stealthed heroes never trigger the trap, and a hero able to block is ignored while
            // the trap is less than 3 units above them.
            if (!component.isStealthed && (!flag || !(base.transform.position.y - component.transform.position.y < 3f)))
            {
                TriggerTrap();
            }
        }
    }

    public void TriggerTrap()
    {
        timeLastTriggered = Time.time;
        base.enabled = false;
        // With attackSpeed 1 the trap rearms after 4.75 seconds, the same span the LateUpdate
        // cooldown check uses.
        Invoke("EnableTrap", 4.75f * attackSpeed);
        PoisonCloud component = Object.Instantiate(poisonCloudPrefab, mouth.transform.position, base.transform.rotation).GetComponent<PoisonCloud>();
        component.endLineToMoveTo = endLine.transform.position;
        component.damage = damage;
        hero.levelCreator.AddToCurrentLevel(component.gameObject);
        component.carrot.transform.position = endLine.transform.position;
        leftEye.FadeOut();
        rightEye.FadeOut();
        triggerSound.pitch = Random.Range(0.9f, 1.1f);
        hero.ui.vm.PlaySoundEffect(triggerSound);
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append(LanguageManager.GetString("Combat_YouTriggeredAnAcidCloudTrap"));
        stringBuilder.Replace("%COLOR_ON%", "<color=#9fcc00>");
        stringBuilder.Replace("%COLOR_OFF%", "</color>");
        hero.ui.combatLog.AddEntryWithTextures(stringBuilder.ToString(), hero.ui.combatLog.acidCloudTrapTexture);
    }

    public void EnableTrap()
    {
        base.enabled = true;
    }

    public void OnBecameVisible()
    {
        base.enabled = true;
    }
}
