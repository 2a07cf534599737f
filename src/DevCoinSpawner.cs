/*
 * Every second after a one-second delay, puts a coin at this object's position through the global
 * pool.
 */
using UnityEngine;

public class DevCoinSpawner : MonoBehaviour
{
	private void Start()
	{
		base.InvokeRepeating("SpawnCoin", 1f, 1f);
	}

	private void SpawnCoin()
	{
		PoolManager.Global.PutCoinAtPosition(base.transform.position, 1);
	}
}
