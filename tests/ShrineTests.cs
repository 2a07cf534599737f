/*
 * Checks shrines. Interacting with a nearby shrine starts a 60-second effect. A second shrine of
 * the same kind adds 60 seconds to that effect rather than adding another. When the time runs out,
 * the effect and the hero's haste visual are removed. Shrine builds a prefab with one stone of the
 * given type and instantiates it at a position.
 */
using UnityEngine;
using Xunit;

public class ShrineTests : GameTest
{
    static Shrine Shrine(ShrineStoneType type, Vector3 position)
    {
        GameObject prefab = ChestTests.Interactive("Shrine", "Shrine");
        Shrine shrine = DungeonScene.Fill(prefab.AddComponent<Shrine>());
        shrine.boxCollider2D = prefab.GetComponent<BoxCollider2D>();
        shrine.stoneContainer = DungeonScene.Child(prefab, "Stones");
        ShrineStone stone = DungeonScene.Fill(DungeonScene.Part<ShrineStone>(shrine.stoneContainer, "Stone", false));
        stone.type = type;
        shrine.shrineStones.Add(stone);
        shrine = Object.Instantiate(prefab, position, Quaternion.identity).GetComponent<Shrine>();
        // The prefab holds a single stone, so the random pick can only be that stone.
        shrine.InitWithRandomStone();
        return shrine;
    }

    [Fact]
    public void ShrineStartsASixtySecondEffectAndASecondShrineOfItsKindExtendsIt()
    {
        Hero hero = DungeonScene.Build();
        new GameObject("ShrineEffectsManager").AddComponent<ShrineEffectsManager>().hero = hero;
        hero.ui.shrinePopUp = DungeonScene.Fill(DungeonScene.Part<GUIText>(hero.ui.gameObject, "ShrinePopUp", false).gameObject.AddComponent<ShrinePopUp>());
        Shrine near = Shrine(ShrineStoneType.Haste, hero.transform.position);
        // Twenty units away, so the interaction reaches only the near shrine.
        Shrine far = Shrine(ShrineStoneType.Haste, new Vector3(20f, 0f, 0f));
        Frames(30);

        InventoryTests.Press(hero.input.interact.keyboardKeyCode);
        Assert.True(near.hasBeenActivated);
        Assert.False(far.hasBeenActivated);
        ShrineEffect effect = ShrineEffectsManager.Global.effects[0];
        Assert.Equal(60f, effect.ssh.duration);
        Assert.True(ShrineEffectsManager.Global.hasteEffectIsActive);
        Assert.True(hero.hasteEffect.activeSelf);

        // Activate is called directly, so distance plays no part.
        far.Activate(hero);
        Assert.Equal(new[] { effect }, ShrineEffectsManager.Global.effects);
        Assert.Equal(120f, effect.ssh.duration);

        float end = effect.ssh.endTime;
        // Time runs twenty times faster to reach the end quickly; one second before its end time
        // the effect is still on.
        Time.timeScale = 20f;
        while (Time.time < end - 1f) Frames(1);
        Assert.True(hero.hasteEffect.activeSelf);
        Frames(90);
        Assert.Empty(ShrineEffectsManager.Global.effects);
        Assert.False(ShrineEffectsManager.Global.hasteEffectIsActive);
        Assert.False(hero.hasteEffect.activeSelf);
    }
}
