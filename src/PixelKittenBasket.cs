/*
 * Holds nine kittens: a bottom row of the first five spawned and a top row of the last four.
 * Sacrifices and restore-time removals both empty the top row before the bottom row. When the
 * bottom row is empty, the basket's BoxCollider2D is turned off.
 */
using UnityEngine;
using System.Collections.Generic;

public class PixelKittenBasket : MonoBehaviour {

	public GameObject kittenPrefab;
	public Hero hero;
	public List<PixelKitten> topRowKittens = new List<PixelKitten>();
	public List<PixelKitten> bottomRowKittens = new List<PixelKitten>();
	
	/// <summary>
	/// Removes kittens from the front of each row, top row first. Counts larger than what remains,
	/// as well as zero or negative counts, have no further effect.
	/// </summary>
	public void DestroyKittensFromResumingGame(int numberToDestroy) {
		for (; numberToDestroy > 0; numberToDestroy--) {
			if (topRowKittens.Count > 0) {
				Destroy(topRowKittens[0].gameObject);
				topRowKittens.RemoveAt(0);
			}
			else if (bottomRowKittens.Count > 0) {
				Destroy(bottomRowKittens[0].gameObject);
				bottomRowKittens.RemoveAt(0);
			}
		}
	}

	public void Init(Hero newHero) {
		hero = newHero;
		// Each later kitten gets a larger order value, so it is drawn further back; the top row,
		// spawned last, sits behind the bottom row.
		InstantiateKitten(-1.540839f, 1.183421f, 10);
		InstantiateKitten(-0.646143f, 1.297034f, 20);
		InstantiateKitten(0.1491438f, 1.140819f, 30);
		InstantiateKitten(0.9018258f, 1.226034f, 40);
		InstantiateKitten(1.455683f, 0.9988036f, 50);
		InstantiateKitten(-1.271948f, 1.922952f, 60);
		InstantiateKitten(-0.1435757f, 1.873172f, 70);
		InstantiateKitten(0.6529222f, 1.939553f, 80);
		InstantiateKitten(1.432825f, 1.823387f, 90);
	}
	
	public void InstantiateKitten(float x, float y, int order) {
		PixelKitten kitten = (Instantiate(kittenPrefab) as GameObject).GetComponent<PixelKitten>();
		kitten.transform.parent = transform;
		kitten.transform.localPosition = new Vector3(x, y, 0);
		kitten.DecreaseSortingOrders(order);
		
		// Which row a kitten joins depends only on spawn order, not on its position.
		if (bottomRowKittens.Count < 5) {
			bottomRowKittens.Add(kitten);
		}
		else {
			topRowKittens.Add(kitten);
		}
		
		kitten.Init(hero);
	}
	
	/// <summary>
	/// Chooses a random kitten from the top row while any remain, otherwise from the bottom row. At
	/// least one kitten must be left when this is called.
	/// </summary>
	public void SacrificeAKitten() {
		PixelKitten k = null;
		if (topRowKittens.Count > 0) {
			k = topRowKittens[Random.Range(0,topRowKittens.Count)];
			topRowKittens.Remove(k);
		}
		else if (bottomRowKittens.Count > 0) {
			k = bottomRowKittens[Random.Range(0,bottomRowKittens.Count)];
			bottomRowKittens.Remove(k);
		}
		
		k.Sacrifice();
		
		if (bottomRowKittens.Count == 0) {
			GetComponent<BoxCollider2D>().enabled = false;
		}
	}
}
