/*
 * Spawns finale waves of monsters. SpawnNextWave refills the pool of unused spawn points from
 * monsterSpawnPoints and schedules six SpawnAMonster calls. Each call takes a random point and a
 * random prefab out of their lists, creates the monster as a finale monster scaled to the level,
 * adds it to the current level, and plays smoke and a sound at its position.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using InControl;
using UnityEngine.SceneManagement;

public class FinaleManager : MonoBehaviour
{
	public Hero hero;
	public List<Vector2> monsterSpawnPoints = new List<Vector2>();
	public List<Vector2> unusedMonsterSpawnPoints = new List<Vector2>();
	public int monstersSpawnedThisWave;
	public List<GameObject> monsterPrefabs = new List<GameObject>();
	public GameObject monsterPrefab;
	public AudioSource eliteSpawnSound;
	
	public void SpawnNextWave()
	{
		unusedMonsterSpawnPoints.Clear();
		foreach (Vector2 v in monsterSpawnPoints)
		{
			unusedMonsterSpawnPoints.Add(v);
		}
		monstersSpawnedThisWave = 0;
		
		// The calls land at 0.5, 0.7, 0.9, 1.1, 1.3 and 1.5 seconds, so a wave needs at least six
		// spawn points.
		for (int i = 0; i < 6; i++)
		{
			Invoke("SpawnAMonster", 0.5f + 0.2f * i);
		}
	}
	
	public void SpawnAMonster()
	{
		Vector2 randomMonsterSpawnPoint = unusedMonsterSpawnPoints[Random.Range(0, unusedMonsterSpawnPoints.Count)];
		// Removing the point keeps two monsters of one wave off the same spot; this class never
		// refills monsterPrefabs, so each prefab spawns at most once across all waves.
		unusedMonsterSpawnPoints.Remove(randomMonsterSpawnPoint);
		monsterPrefab = monsterPrefabs[Random.Range(0, monsterPrefabs.Count)];
		monsterPrefabs.Remove(monsterPrefab);
		
		GameObject newMonsterGO = Instantiate<GameObject>(monsterPrefab, randomMonsterSpawnPoint * hero.levelCreator.scale, Quaternion.identity);

		newMonsterGO.GetComponent<Monster>().isForFinale = true;
		Monster.InitMonster(newMonsterGO.GetComponent<Monster>(), hero, true);
		
		hero.levelCreator.AddToCurrentLevel(newMonsterGO);
		hero.ui.monsterRespawnSmoke.transform.position = newMonsterGO.transform.position;
		hero.ui.monsterRespawnSmoke.Emit(Random.Range(35, 46));
		hero.ui.vm.PlaySoundEffect(eliteSpawnSound);

		Leaper leaper = newMonsterGO.GetComponent<Leaper>();
		if (leaper != null)
		{
			leaper.Invoke("BecomeAngry", 0.5f);
		}
	}
}
