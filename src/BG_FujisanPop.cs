using UnityEngine;

/// <summary>
/// Spawns the mountain backdrop every 30 seconds as a child of this spawner.
/// </summary>
public class BG_FujisanPop : MonoBehaviour
{
    public GameObject BG_Fujisan;
    private float _timer; 
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // _timer starts at 0, so one appears immediately on the first frame.
        _timer -= Time.deltaTime;

       if(_timer < 0 )
        {

            var pos = transform.position;
            GameObject fujisan = Instantiate(BG_Fujisan, pos, Quaternion.identity);
            fujisan.transform.parent = this.transform;

            // Interval is added, not set, so frame overshoot carries into the next wait.
            _timer += 30.0f;
        }
    }
}
