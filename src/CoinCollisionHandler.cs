/*
 * Second block-hit sound path. It plays the coin's own hitBlockSound, then destroys itself and has
 * the coin add a new handler 0.3 s later, which throttles the sound.
 */
using UnityEngine;

public class CoinCollisionHandler : MonoBehaviour
{
    public Coin coin;

    public void OnCollisionEnter2D(Collision2D coll)
    {
        if (coin!=null
            && coin.canPlaySound
            && coll.gameObject.CompareTag("Block")
            && coin.spriteRenderer.isVisible
            && !coin.hasBeenPickedUp)
        {
            coin.hero.ui.vm.PlaySoundEffect(coin.hitBlockSound); 
            coin.Invoke("AddCollisionHandler", 0.3f);
            GameObject.Destroy(this);
        }
    }
}
