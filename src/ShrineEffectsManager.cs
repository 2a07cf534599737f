/*
 * Scene-wide holder for running shrine buffs. Awake publishes the instance as Global. The effects
 * list tracks the live ShrineEffect components, and the bool flags record which buff types are on.
 * Shrine.Activate calls CreateEffectWithStoneType, and each ShrineEffect removes itself from the
 * list when its timer ends.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShrineEffectsManager : MonoBehaviour
{
    #region PUBLIC_VARS
    public static ShrineEffectsManager Global;

    public List<ShrineEffect> effects = new List<ShrineEffect>();

    /// <summary>
    /// ShrineEffect reaches the heroes list through this hero's ui.gameInfo, so it must be assigned
    /// before any effect is created.
    /// </summary>
    public Hero hero;
    public bool healthRegenEffectIsActive;
    public bool doubleDamageEffectIsActive;
    public bool hasteEffectIsActive;
    public bool wealthEffectIsActive;
    public bool coldEffectIsActive;
    public bool fireEffectIsActive;
    #endregion

    #region METHODS
    void Awake()
    {
        Global = this;   
    }

    ///
    /// If a shrineEffect with newStoneType already exists, extend the duration by 60s.
    /// Otherwise, spawns a new shrineStoneEffect.
    /// 
    /// <param name="newStoneType"> The type of stone to activate. </param>
    public void CreateEffectWithStoneType(ShrineStoneType newStoneType)
    {
        for (int i = 0; i < effects.Count; i++)
        {
            ShrineEffect se = effects[i];
            if (se.stoneType == newStoneType)
            {
                // A repeat of a running type adds 60 seconds to its timer and returns, which keeps
                // one entry per type in effects.
                se.ssh.ExtendDuration(60f);
                return;
            }
        }

        GameObject go = new GameObject();
        go.name = "ShrineEffect" + newStoneType;
        // Effect objects are created as children of the manager and named after their stone type.
        go.transform.parent = transform;
        ShrineEffect newShrineEffect = go.AddComponent<ShrineEffect>();
        newShrineEffect.Init(newStoneType);
        effects.Add(newShrineEffect);
    }
    #endregion
}
