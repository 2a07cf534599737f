/*
 * Runs when a hero turns in the flag banner they are carrying. It marks the flag as turned in,
 * sends achievement messages, and gives the hero back an earlier item. It then raises the flag's
 * sprite draw order and schedules soul spawns followed by Finish. Finish spawns a small key aimed
 * at the hero and advances the hero's conversation. The invoked methods read the hero that
 * ExecuteEvent stored.
 */
using UnityEngine;

[System.Serializable]
public class AwardSouls : ConversationEvent
{
    public Hero hero;
    public int soulsToAward;
    public GameObject soulPrefab;

    public override void ExecuteEvent (Hero commandingHero)
    {
        hero = commandingHero;
        FlagBanner flag = hero.inventory.equippedItem.GetComponent<FlagBanner>();
        flag.hasBeenTurnedIn = true;

        if (hero.CanSubmitAchievements())
        {
            hero.ui.achievementHelper.SendMessage("FlagFetched");

            // FlagRunner is sent only when the flag's respawnsTriggered is exactly 1.
            if (flag.respawnsTriggered == 1)
            {
                Debug.Log ("FlagRunner Get");
                hero.ui.achievementHelper.SendMessage("FlagRunner");
            }
        }

        if(hero.inventoryItemHeldBeforePickingUpFlag != null && hero.inventoryItemHeldBeforePickingUpFlag.gameObject != null)
        {
            hero.inventory.Equip(hero.inventoryItemHeldBeforePickingUpFlag.gameObject, true);
        }
        else
        {
            // With no remembered item, it uses the first and last inventory entries, so the
            // inventory must hold at least one item here.
            hero.inventory.Equip(hero.inventory.items[0].gameObject, false);
            hero.inventory.Equip(hero.inventory.items[hero.inventory.items.Count - 1].gameObject, true);
        }

        hero.flagsTurnedIn++;

        if (flag != null)
        {
            SpriteRenderer[] renderers = flag.transform.GetComponentsInChildren<SpriteRenderer>();

            for (int i = 0; i < renderers.Length; i++)
            {
                SpriteRenderer renderer = renderers[i].GetComponent<SpriteRenderer>();
                // Each turn-in adds flagsTurnedIn * 5 to the draw order. For example, the third
                // flag gets +15, so later flags draw above earlier ones.
                renderer.sortingOrder = renderer.sortingOrder + hero.flagsTurnedIn * 5;
            }
        }

        for (int i = 0; i < soulsToAward; i++)
        {
            // Souls are staggered 0.1 s apart. With 5 souls they spawn at 0, 0.1, 0.2, 0.3 and 0.4
            // s.
            Invoke("AwardSoul", i * 0.1f);
        }

        // Finish waits one second past the soul spawns. With 5 souls that is 0.1 * 5 + 1 = 1.5 s.
        Invoke("Finish", 0.1f * soulsToAward + 1f);

    }

    public void AwardSoul()
    {
        // Each call puts one soul per hero in gameInfo.heroes, all at this event's position.
        foreach(Hero currentHero in hero.ui.gameInfo.heroes)
            hero.ui.poolManager.PutSoulAtPosition(transform.position, currentHero);
    }

    public void Finish()
    {
        hero.eventsCompleted++;

        GameObject smallKey = GameObject.Instantiate(hero.ui.prefabMaster.smallKey, transform.position, Quaternion.identity) as GameObject;
        smallKey.GetComponent<SmallKey>().Init(hero);
        smallKey.GetComponent<Rigidbody2D>().velocity = BaseballGrenade.GetDesiredVelocity(transform.position, hero.transform.position, 0.75f);

        // The event is cleared before Advance runs, so the conversation no longer sees it as
        // running.
        hero.currentConversation.eventBeingExecuted = null;
        hero.currentConversation.Advance();
    }
}
