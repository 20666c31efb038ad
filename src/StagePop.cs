/*
 * Spawns a block prefab at this object's position about once per second. The prefab is picked at
 * random from one of nine arrays, chosen by the current score, so higher scores draw from
 * higher-level arrays.
 */
using UnityEngine;

public class StagePop : MonoBehaviour
{
    [SerializeField]
    private Score score;

    //面を構成するブロックのPrefab
    public GameObject[] BlockPrefabs;
    [SerializeField]
    private GameObject[] Lv1_BlockPrefabs;
    [SerializeField]
    private GameObject[] Lv2_BlockPrefabs;
    [SerializeField]
    private GameObject[] Lv3_BlockPrefabs;
    [SerializeField]
    private GameObject[] Lv4_BlockPrefabs;
    [SerializeField]
    private GameObject[] Lv5_BlockPrefabs;
    [SerializeField]
    private GameObject[] Lv6_BlockPrefabs;
    [SerializeField]
    private GameObject[] Lv7_BlockPrefabs;
    [SerializeField]
    private GameObject[] Lv8_BlockPrefabs;
    [SerializeField]
    private GameObject[] Lv9_BlockPrefabs;
    //計測用のタイマー
    private float _timer;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //インターバルを計測し続ける
        _timer -= Time.deltaTime;
        //インターバルが0になるとPrefabをランダムに出す
        if (_timer < 0)
        {
            GameObject go = null;
            
            // Bands use strict greater-than: a score of exactly 4000 picks Lv8, exactly 1000 picks
            // Lv3, and 200 picks Lv1.
            if (score.NowScore > 4000)
            {
                // Random.Range with int bounds excludes the maximum, so any index from 0 to
                // Length-1 can be chosen. Each array reached this way needs at least one prefab.
                go = Lv9_BlockPrefabs[Random.Range(0, Lv9_BlockPrefabs.Length)];
            }
            else if (score.NowScore > 3000)
            {
                go = Lv8_BlockPrefabs[Random.Range(0, Lv8_BlockPrefabs.Length)];
            }
            else if (score.NowScore > 2500)
            {
                go = Lv7_BlockPrefabs[Random.Range(0, Lv7_BlockPrefabs.Length)];
            }
            else if (score.NowScore > 2000)
            {
                go = Lv6_BlockPrefabs[Random.Range(0, Lv6_BlockPrefabs.Length)];
            }
            else if (score.NowScore > 1500)
            {
                go = Lv5_BlockPrefabs[Random.Range(0, Lv5_BlockPrefabs.Length)];
            }
            else if (score.NowScore > 1000)
            {
                go = Lv4_BlockPrefabs[Random.Range(0, Lv4_BlockPrefabs.Length)];
            }
            else if (score.NowScore > 500)
            {
                go = Lv3_BlockPrefabs[Random.Range(0, Lv3_BlockPrefabs.Length)];
            }
            else if(score.NowScore > 200)
            {
                go = Lv2_BlockPrefabs[Random.Range(0, Lv2_BlockPrefabs.Length)];
            }
            else
            {
                go = Lv1_BlockPrefabs[Random.Range(0, Lv1_BlockPrefabs.Length)];
            }

            // Each block spawns at the spawner's position with no rotation.
            Vector3 pos = transform.position;
            Instantiate(go, pos, Quaternion.identity);
            // Adding instead of resetting carries the overshoot forward, e.g. -0.02 becomes 0.98,
            // so spawns average one per second at any frame rate.
            _timer += 1;
        }
    }
}
