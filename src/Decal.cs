/*
 * Keeps a room's decal list limited to decals that are currently on screen. Each decal adds itself
 * when it becomes visible and removes itself when hidden. It stops updating the list once a
 * fade-out starts. The Contains checks stop duplicate entries.
 */
using UnityEngine;
using System;

public class Decal : MonoBehaviour {
	
	/// <summary>
	/// Must be assigned, because Init enables it and the room list stores it.
	/// </summary>
	public Decal thisDecal;
	
	public LevelCreatorRoom room;
	
	public bool isFadingOut;
	
	public void Init (LevelCreatorRoom newRoom) {
		this.room = newRoom;
		this.thisDecal.enabled = true;
	}
	
	public void FadeOut () {
		this.isFadingOut = true;
		this.gameObject.AddComponent<DecalFader>();
	}
	
	public void OnBecameVisible () {
		if (!isFadingOut && this.room != null && !room.decals.Contains(thisDecal)) {
			room.decals.Add(thisDecal);
		}
	}
	
	public void OnBecameInvisible () {
		if (!isFadingOut && this.room != null && room.decals.Contains(thisDecal)) {
			room.decals.Remove(thisDecal);
		}
	}
}
