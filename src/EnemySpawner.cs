/*
 * Every spawnrate seconds, and for as long as this object exists, this instantiates one randomly
 * picked prefab from enemyPrefabs at this object's position with no rotation.
 */
using System.Collections;
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Spawner());
    }
    [SerializeField]
    private float spawnrate = 1f;
    [SerializeField]
    private GameObject[] enemyPrefabs;
    IEnumerator Spawner()
    {
        // The wait object is built once, so changing spawnrate after Start does not alter the
        // interval.
        WaitForSeconds wait = new WaitForSeconds(spawnrate);

        while (true) 
        {
            yield return wait;
            int rand = Random.Range(0, enemyPrefabs.Length);
            GameObject enemyToSpawn = enemyPrefabs[rand];
            Instantiate(enemyToSpawn,transform.position, Quaternion.identity);
        }
    }
}
