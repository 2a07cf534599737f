/*
 * Shows an elite monster's glow and every listed eye, then adds the object to the hero's current
 * level through its level creator.
 */
using UnityEngine;
using System.Collections.Generic;

public class EliteMonster : MonoBehaviour {

	public SpriteRenderer glow;
	public List<SpriteRenderer> eyes = new List<SpriteRenderer>();
	
	public void Init(Hero hero){
		glow.gameObject.SetActive(true);
		
		foreach(SpriteRenderer eye in eyes){
			eye.gameObject.SetActive(true);
		}
		
		hero.levelCreator.AddToCurrentLevel(this.gameObject);
	}
}
