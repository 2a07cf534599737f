/*
 * Hands out reusable pickups and effects, reusing a stored instance when one is available and
 * creating a new one otherwise. Each list acts as a queue: the Put and Get methods always take and
 * remove the entry at index 0. When a list is empty, a new instance is cloned from a prefab on
 * hero.ui.prefabMaster. That clone is tagged with a PooledObject that records its type and this
 * manager, then initialised with the hero. The hero field and Awake must both have run before any
 * caller creates a new object.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoolManager : MonoBehaviour
{

    /// <summary>
    /// Assigned in Awake, so it stays null for any code that reads it before this component wakes.
    /// </summary>
    public static PoolManager Global;
	/// <summary>
	/// Supplies the prefabs for new instances and is passed to Init, except for souls, whose Init
	/// receives the caller's hero.
	/// </summary>
	public Hero hero;
	/// <summary>
	/// Stored instances wait in these lists until requested; RemoveAt(0) shifts the remaining
	/// entries each time one is taken.
	/// </summary>
	public List<Coin> coins = new List<Coin>();
	public List<HealthGlobe> healthGlobes = new List<HealthGlobe>();
	public List<Heart> hearts = new List<Heart>();
	public List<Soul> souls = new List<Soul>();
	public List<FloatingText> floatingTexts = new List<FloatingText>();
	public List<ZaerieExplosion> zaerieExplosions = new List<ZaerieExplosion>();
	public List<OgreBottle> ogreBottles = new List<OgreBottle>();

	// Use this for initialization
	void Awake()
    {
        Global = this;
	}

    public OgreBottle GetOgreBottle()
    {
        OgreBottle retVal;
        if(ogreBottles.Count > 0)
        {
            retVal = ogreBottles[0];
            ogreBottles.RemoveAt(0);
        } else
        {
            // Unlike the other kinds, a new bottle is loaded from the Resources path and gets no
            // PooledObject tag and no parent.
            retVal = Instantiate(Resources.Load("Prefabs/OgreBottle") as GameObject).GetComponent<OgreBottle>();
        }
        return retVal;
    }
	
	public Heart PutHeartAtPosition(Vector3 v){

		Heart heart = null;
		if (hearts.Count > 0) {
			heart = hearts [0];
			hearts.RemoveAt (0);
			// A destroyed Unity object compares as false, so a stale entry is dropped and a fresh
			// heart is built in its place.
			if (!heart || !heart.transform) {
				return _InstatiateHeart (v);
			}
			heart.transform.position = v;
			// Init runs while the heart is still inactive, and it is activated afterwards.
			heart.Init(hero);
			heart.gameObject.SetActive (true);
			return heart;
		} else {
			return _InstatiateHeart (v);
		}
	}

	/// <summary>
	/// New instances need no SetActive call because the prefab's active state is kept by the clone.
	/// </summary>
	Heart _InstatiateHeart(Vector3 v){
		GameObject go = Instantiate (hero.ui.prefabMaster.heart);
		PooledObject pooledObject = go.AddComponent<PooledObject> ();
		pooledObject.type = PooledObjectType.Heart;
		pooledObject.transform.parent = transform;//enclose it so it doesn't get too grimy
		pooledObject.poolManager = this;
		pooledObject.transform.position = v;
		Heart retObj = pooledObject.gameObject.GetComponent<Heart> ();
		retObj.Init(hero);
		return retObj;
	}

	public HealthGlobe PutHealthGlobeAtPosition(Vector3 v){
		if (healthGlobes.Count > 0) {
			HealthGlobe retObj = healthGlobes[0];
			healthGlobes.RemoveAt (0);
			retObj.transform.position = v;
			retObj.Init(hero);
			retObj.gameObject.SetActive (true);

			return retObj;
		} else {
			GameObject go = Instantiate (hero.ui.prefabMaster.healthGlobe);
			PooledObject pooledObject = go.AddComponent<PooledObject> ();
			pooledObject.type = PooledObjectType.HealthGlobe;
			pooledObject.transform.parent = transform;//enclose it so it doesn't get too grimy
			pooledObject.poolManager = this;
			pooledObject.transform.position = v;
			HealthGlobe retObj = pooledObject.gameObject.GetComponent<HealthGlobe> ();
			retObj.Init(hero);
			return retObj;
		}
	}

	public ZaerieExplosion PutZaerieExplosionAtPosition(Vector3 v){
		if (zaerieExplosions.Count > 0) {
			ZaerieExplosion zaerieExplosion = zaerieExplosions[0];
			zaerieExplosions.RemoveAt (0);
			zaerieExplosion.transform.position = v;
			// Here the object is activated before Init, which is the reverse of the order used for
			// hearts and health globes.
			zaerieExplosion.gameObject.SetActive (true);
			zaerieExplosion.Init (hero);

			return zaerieExplosion;
		} else {
			GameObject go = Instantiate (hero.ui.prefabMaster.zaerieExplosion);
			PooledObject pooledObject = go.AddComponent<PooledObject> ();
			pooledObject.type = PooledObjectType.ZaerieExplosion;
			pooledObject.transform.parent = transform;//enclose it so it doesn't get too grimy
			pooledObject.poolManager = this;
			pooledObject.transform.position = v;
			ZaerieExplosion zaerieExplosion = pooledObject.gameObject.GetComponent<ZaerieExplosion> ();
			zaerieExplosion.gameObject.SetActive (true);
			zaerieExplosion.Init (hero);
			return zaerieExplosion;
		}
	}

	/// <summary>
	/// Floating text gets no Init call, so the caller must set up its content after placement.
	/// </summary>
	public FloatingText PutFloatingTextAtPosition(Vector3 v){
		if (floatingTexts.Count > 0) {
			FloatingText retObj = floatingTexts[0];
			floatingTexts.RemoveAt (0);
			retObj.transform.position = v;
			retObj.gameObject.SetActive (true);
			return retObj;
		} else {
			GameObject go = Instantiate (hero.ui.prefabMaster.floatingText);
			PooledObject pooledObject = go.AddComponent<PooledObject> ();
			pooledObject.type = PooledObjectType.FloatingText;
			pooledObject.transform.parent = transform;//enclose it so it doesn't get too grimy
			pooledObject.poolManager = this;
			pooledObject.transform.position = v;
			FloatingText retObj = pooledObject.gameObject.GetComponent<FloatingText> ();
			return retObj;
		}
	}

	public Soul PutSoulAtPosition(Vector3 v, Hero newHero){
		if (souls.Count > 0) {
			Soul soul = souls[0];
			souls.RemoveAt (0);
			soul.transform.position = v;
			soul.Init (newHero);
			soul.gameObject.SetActive (true);

			return soul;
		} else {
			// The prefab still comes from the stored hero, even though Init receives newHero.
			GameObject go = Instantiate (hero.ui.prefabMaster.soul);
			PooledObject pooledObject = go.AddComponent<PooledObject> ();
			pooledObject.type = PooledObjectType.Soul;
			pooledObject.transform.parent = transform;//enclose it so it doesn't get too grimy
			pooledObject.poolManager = this;
			pooledObject.transform.position = v;
			Soul soul = pooledObject.gameObject.GetComponent<Soul> ();
			soul.Init (newHero);
			return soul;
		}
	}

	public Coin PutCoinAtPosition(Vector3 v, int newValue = 1){
		Coin coin = null;
		if (coins.Count > 0) {
			coin = coins [0];
			coins.RemoveAt (0);
			// Only the coin itself is checked for destruction here, not its transform.
			if (!coin) {
				return InstantiateNewCoin (v, newValue);
			}
			coin.transform.position = v;
			coin.Init(hero, newValue);
			coin.gameObject.SetActive (true);
			return coin;
		} else {
			return InstantiateNewCoin (v, newValue);
		}

	}

	/// <summary>
	/// Unlike the other new instances, coins are not parented under this manager.
	/// </summary>
	Coin InstantiateNewCoin(Vector3 v, int newValue){
		GameObject go = Instantiate (hero.ui.prefabMaster.coin);
		PooledObject pooledObject = go.AddComponent<PooledObject> ();
		pooledObject.type = PooledObjectType.Coin;
		pooledObject.poolManager = this;
		pooledObject.transform.position = v;
		Coin retObj = pooledObject.gameObject.GetComponent<Coin> ();
		retObj.Init(hero, newValue);
		return retObj;
	}


}
