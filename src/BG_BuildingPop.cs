using UnityEngine;

/// <summary>
/// Spawns a building at this spawner's position every 4 seconds as a child of it.
/// </summary>
public class BG_BuildingPop : MonoBehaviour
{
    public GameObject BG_Building;

    private float _timer;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // _timer starts at 0, so the first building appears on the first frame.
        _timer -= Time.deltaTime;

       if(_timer < 0 )
        {

            var pos = transform.position;
            GameObject building = Instantiate(BG_Building, pos, Quaternion.identity);
            building.transform.parent = this.transform;

            // Adding instead of setting keeps leftover time, so a late frame does not push later
            // spawns back.
            _timer += 4.0f;
        }
    }
}
