/*
 * Handles a hero touching a coin. The coin's value goes to every living hero, while only the
 * touching hero gets the sound, sparkles, floating text and combat-log update. Consecutive pickups
 * merge into one running combat-log total. The coin is then returned to its pool.
 */
using UnityEngine;
using System.Text;

public class CoinTriggerHandler : MonoBehaviour
{
    public Coin coin;

	public void OnTriggerEnter2D(Collider2D coll)
    {
        ProcessTrigger(coll);
    }

    private void ProcessTrigger(Collider2D coll)
    { 
        // Blocks a second trigger before the coin has been pooled.
        if (coin.hasBeenPickedUp)
        { 
            return;
        }

        if (coll.gameObject.CompareTag("Hero"))
        {
            coin.hero = coll.gameObject.GetComponent<Hero>();

            for (var i = 0; i < coin.hero.ui.gameInfo.heroes.Count;++i)
            {
                Hero hero = coin.hero.ui.gameInfo.heroes[i];
                if (!hero.isAlive)
                {
                    continue;
                }
                // Runs once per living hero, so with two living heroes the spin speed ends up
                // multiplied by 9.
                coin.spinSpeed = coin.spinSpeed * 3;
                coin.hasBeenPickedUp = true;
                // Each living hero receives the full value, not a share of it.
                hero.GiveCoins(coin.value);
                HeroCollectablesText.UpdateCoinText(hero);
                // Effects and logging happen only for the hero who touched the coin.
                if (hero == coin.hero)
                {
                    hero.ui.vm.PlaySoundEffect(coin.hero.coinSound);  
                    StringBuilder builder;     
                    GameObject pickupSparkles = (GameObject)GameObject.Instantiate(coin.pickupSparklesPrefab, transform.position, Quaternion.identity);
                    pickupSparkles.GetComponent<CoinPickupSparkles>().Init(hero);
                    builder = new StringBuilder();
                    builder.Append("+");
                    // Handle word change due to pluralities
                    if (coin.value == 1)
                    {
                        builder.Append(LanguageManager.GetString("Combat_1Coin"));
                    }
                    else
                    {
                        // For any value other than 1, %NUMBER% becomes the value, e.g. 5. Russian
                        // also swaps %RUSSIAN_COIN% for the form that matches the number.
                        builder.Append(LanguageManager.GetString("Combat_XCoins"));
                        builder.Replace("%NUMBER%", coin.value.ToString());

                        // Special case (Russian coins)
                        if (LanguageManager.Global.currentLanguage == Language.Russian)
                        {
                            builder.Replace("%RUSSIAN_COIN%", LanguageManager.GetRussianCoinStringFromCoins(coin.value));
                        }
                    }
                    // Multi-coin text uses font size 17, and a single coin uses the standard coin
                    // size.
                    FloatingText.CreateFloatingText(transform.position, builder.ToString(), FloatingText.CoinColor, (coin.value == 1) ? FloatingText.CoinFontSize : 17, hero);
                    // Now update the coin count in the hero's combat log for this level
                    CombatLog combatLog = hero.ui.combatLog;
                    // The last log line is compared with the text this coin alone, or the running
                    // coinsObtained total, would produce. For example, if the log shows 3 coins, a
                    // 2-coin pickup rewrites that line to 5.
                    bool lastLineHasNumberOnly = combatLog.GetLastEntry() == CreateCombatLogString(coin.value);
                    bool lastLineIsReportOnTotalCoinsObtained = (combatLog.GetLastEntry() == CreateCombatLogString(combatLog.coinsObtained));
                    if (lastLineHasNumberOnly || lastLineIsReportOnTotalCoinsObtained)
                    {
                        combatLog.coinsObtained += coin.value;
                        combatLog.EditLastEntry(CreateCombatLogString(combatLog.coinsObtained));
                    }
                    else
                    {
                        // Otherwise the running total restarts at this coin's value in a new
                        // entry.
                        combatLog.coinsObtained = coin.value;
                        combatLog.AddEntryWithTextures(
                            CreateCombatLogString(combatLog.coinsObtained), 
                            combatLog.coinTexture, 
                            combatLog.plusTexture, 
                            combatLog.coinTexture);
                    }
                }
                hero.ui.coinIconGlow.Execute();
            }
            // The coin goes back to the pool once, after all heroes have been handled.
            coin.GetComponent<PooledObject>().AddToPool();
        }
    }

    /// <summary>
    /// Applies the same singular, plural and Russian rules as the floating text. It then turns the
    /// colour markers into rich-text color tags using Coin.fontColor.
    /// </summary>
    private string CreateCombatLogString(int numberOfCoins)
    {
        var builder = new StringBuilder();
        if (numberOfCoins == 1)
        {
            builder.Append(LanguageManager.GetString("Combat_YouPickedUp1Coin"));
        }
        else
        {
            builder.Append(LanguageManager.GetString("Combat_YouPickedUpXCoins"));
            builder.Replace("%NUMBER%", numberOfCoins.ToString());

            // Special case (Russian coins)
            if (LanguageManager.Global.currentLanguage == Language.Russian)
            {
                builder.Replace("%RUSSIAN_COIN%", LanguageManager.GetRussianCoinStringFromCoins(numberOfCoins));
            }
        }

        builder.Replace("%COLOR_ON%", "<color=" + Coin.fontColor + ">");
        builder.Replace("%COLOR_OFF%", "</color>");
        return builder.ToString();
    }
}
