using UnityEngine;

/// <summary>
/// Spawns a star every 5 seconds as a child of this spawner.
/// </summary>
public class BG_StarPop : MonoBehaviour
{
    public GameObject BG_Star;
    private float _timer; 
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        // _timer starts at 0, so the first star appears on the first frame.
        _timer -= Time.deltaTime;

       if(_timer < 0 )
        {

            var pos = transform.position;
            GameObject star = Instantiate(BG_Star, pos, Quaternion.identity);
            star.transform.parent = this.transform;

            // Adding keeps the leftover, so late frames do not delay later stars.
            _timer += 5.0f;
        }
    }
}
