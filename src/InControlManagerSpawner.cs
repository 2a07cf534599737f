/*
 * If no object tagged InControlManager exists, it defaults the EnableXInput preference to 1 when
 * unset, saves, and spawns the manager prefab. In every case it then destroys itself.
 */
using System;
using UnityEngine;

public class InControlManagerSpawner : MonoBehaviour
{
	private void Awake()
	{
		if (!GameObject.FindWithTag("InControlManager"))
		{
			if (!PlayerPrefs.HasKey("EnableXInput"))
			{
				PlayerPrefs.SetInt("EnableXInput", 1);
				PlayerPrefsManager.SavePlayerPrefs();
			}
			UnityEngine.Object.Instantiate<GameObject>(this.prefab);
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public GameObject prefab;
}
