/*
 * Spawns one SpawnedEnemy at EnemySpawn's position every 20 seconds while an object named Player
 * exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ZombieSpawner : MonoBehaviour
{
    private bool isSpawning = false;
    public GameObject SpawnedEnemy,EnemySpawn;

    IEnumerator ZombieSpawn() 
    {
        if(GameObject.Find("Player"))
        {
            // Set before waiting so Update starts no second coroutine meanwhile; without Player
            // the coroutine ends at once and Update tries again next frame.
            isSpawning = true;
            yield return new WaitForSeconds(20);
            GameObject spawnedEnemy = Instantiate(SpawnedEnemy);
            spawnedEnemy.transform.position = EnemySpawn.transform.position;
            isSpawning = false;
        }

        
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(isSpawning == false)
        {
            StartCoroutine(ZombieSpawn());
        }
    }
}
