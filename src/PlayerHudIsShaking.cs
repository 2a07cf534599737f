/*
 * Jitters a player's HUD for a quarter second by enabling this component. Its LateUpdate offsets
 * the panel and the player's indicator at random each frame until StopShaking restores them and
 * disables it.
 */
using UnityEngine;

public class PlayerHudIsShaking : MonoBehaviour
{
    public PlayerHud hud;

    public Vector3 origPosition;

    public void Shake()
    {
        // The rest position is captured only when the component is not already shaking, so a
        // repeat shake never records a displaced spot. CancelInvoke then restarts the 0.25 timer.
        if (!GetComponent<PlayerHudIsShaking>().enabled)
        {
            origPosition = base.transform.position;
        }

        CancelInvoke();
        Invoke("StopShaking", 0.25f);
        GetComponent<PlayerHudIsShaking>().enabled = true;
    }

    public void StopShaking()
    {
        base.transform.position = origPosition;
        // The indicator index is the player number minus one, so player 1 uses slot 0.
        hud.hero.ui.playerIndicators[hud.hero.player.number - 1].transform.position = Vector2.zero;
        GetComponent<PlayerHudIsShaking>().enabled = false;
    }

    public void LateUpdate()
    {
        float x = Random.Range(-0.01f, 0.01f);
        float y = Random.Range(-0.01f, 0.01f);
        Vector3 position = base.transform.position;
        position.x = origPosition.x + x;
        position.y = origPosition.y + y;
        base.transform.position = position;
        hud.hero.ui.playerIndicators[hud.hero.player.number - 1].transform.position = new Vector2(x, y);
    }
}
