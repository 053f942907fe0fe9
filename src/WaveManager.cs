/*
 * Spawns enemies in waves through three states. COUNTIG counts waveCountdown down and SPAWING runs
 * a spawn coroutine. WATING polls until no object tagged Enemy remains, then WaveComplete advances
 * and saves the wave index and resets the countdown. Configured waves run in order, and once the
 * index passes the end of the array every wave spawns random prefabs from allEnemy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WaveManager : MonoBehaviour
{
    public GameController gameController;
    public HUD hudScript;

    public Text waveCounter_Text;
    public Wave[] waves;
    /// <summary>
    /// Index of the next wave, restored from and saved to PlayerPrefs under WaveKey.
    /// </summary>
    int nextWave;

    public GameObject[] allEnemy;
    public float timeBetweenWaves = 5f;
    public Transform[] spawnPoints;
    /// <summary>
    /// Holds the random-mode spawns and is cleared each time a wave is completed.
    /// </summary>
    public List<GameObject> allEnemyForCheck_Obj = new List<GameObject>();
    float searchCountdown = 1f;
    public float waveCountdown;
    public int spawnCounterForRandomEnemy;

    SpawnState state = SpawnState.COUNTIG;

    [System.Serializable]
    public class Wave
    {
        public string name;
        public Transform enemy;
        public int count;
        public float rate;
    }

    enum SpawnState
    {
        SPAWING,
        WATING,
        COUNTIG
    }

    void Start()
    {
        // GetInt returns 0 when WaveKey was never saved, so a fresh game starts at waves[0].
        nextWave = PlayerPrefs.GetInt("WaveKey");

        if (spawnPoints.Length == 0)
        {
            Debug.LogError("NO spawn points refrenced.");
        }

        waveCountdown = timeBetweenWaves;
        // Invoke finds the method by its name string, so WaveHudCounterFunction must keep that
        // name.
        Invoke("WaveHudCounterFunction", 0.01f);
    }

    void Update()
    {
        if (state == SpawnState.WATING)
        {
            if (!EnemyIsAlive())
            {
                // Clearing the list lets the next random wave spawn; otherwise its count check
                // would stop SpawnRandomEnemy at once.
                allEnemyForCheck_Obj.Clear();
                WaveComplete();
            }
            else
            {
                return;
            }
        }
        if (waveCountdown <= 0)
        {
            // SPAWING is set as soon as a spawn coroutine begins, unless the random one stops at
            // once for enough tracked enemies. Because waveCountdown is not reset until the wave
            // is cleared, this guard is what stops a coroutine from starting every frame.
            if (state != SpawnState.SPAWING)
            {
                // With 3 waves, nextWave values 0, 1 and 2 spawn those waves, and from 3 on every
                // wave is random.
                if (nextWave + 1 <= waves.Length)
                {
                    StartCoroutine(SpawnWave(waves[nextWave]));
                }
                else
                {
                    StartCoroutine(SpawnRandomEnemy());
                }
            }
        }
        else
        {
            waveCountdown -= Time.deltaTime;
        }
    }

    void WaveComplete()
    {
        Debug.Log("Wave Complete!");
        state = SpawnState.COUNTIG;
        waveCountdown = timeBetweenWaves;

        nextWave++;
        PlayerPrefs.SetInt("WaveKey", nextWave);
        Debug.Log(PlayerPrefs.GetInt("WaveKey") + "WaveSave");
        WaveHudCounterFunction();
    }

    void WaveHudCounterFunction()
    {
        waveCounter_Text.text = nextWave.ToString();
        StartCoroutine(hudScript.WaveHudIEFunction());
    }

    //..............................................................
    bool EnemyIsAlive()
    {
        // The tag search runs at most once a second and returns true between searches, so a
        // cleared wave is noticed up to about a second late.
        searchCountdown -= Time.deltaTime;
        if (searchCountdown <= 0)
        {
            searchCountdown = 1f;
            if (GameObject.FindGameObjectWithTag("Enemy") == null)
            {
                return false;
            }
        }
        return true;
    }

    IEnumerator SpawnWave(Wave _wave)
    {
        Debug.Log("Spaning Wave:" + _wave.name);
        state = SpawnState.SPAWING;

        for (int i = 0; i < _wave.count; i++)
        {
            SpawnEnemy(_wave.enemy);
            // The wait also follows the last spawn, so WATING begins rate seconds after the final
            // enemy appears.
            yield return new WaitForSeconds(_wave.rate);
        }
        state = SpawnState.WATING;
    }

    void SpawnEnemy(Transform _enemy)
    {
        Debug.Log("Spawning Enemy" + _enemy.name);
        Transform _sp = spawnPoints[Random.Range(0, spawnPoints.Length)];
        Instantiate(_enemy, _sp.position, _sp.rotation);
    }

    //Random spawn..........................
    IEnumerator SpawnRandomEnemy()
    {
        // Random waves are skipped while the tracked list already holds spawnCounterForRandomEnemy
        // or more objects.
        if (allEnemyForCheck_Obj.Count >= spawnCounterForRandomEnemy)
        {
            yield break;
        }

        state = SpawnState.SPAWING;

        for (int i = 0; i < spawnCounterForRandomEnemy; i++)
        {
            int enemyIndex = Random.Range(0, allEnemy.Length);
            Transform _rSp = spawnPoints[Random.Range(0, spawnPoints.Length)];
            allEnemyForCheck_Obj.Add(Instantiate(allEnemy[enemyIndex], _rSp.position, _rSp.rotation));
            // Random enemies appear 5 seconds apart regardless of any Wave.rate.
            yield return new WaitForSeconds(5);
        }
        state = SpawnState.WATING;
    }
}
