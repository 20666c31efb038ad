using UnityEngine;

/// <summary>
/// Spawns a cloud every 1.6 seconds at this position, not parented.
/// </summary>
public class BG_CloudPop : MonoBehaviour
{
    public GameObject BG_Cloud;
    private float _timer; 
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

	    // First cloud appears on the first frame since _timer starts at 0.
	    _timer -= Time.deltaTime;

           if (_timer < 0)
            {
                var pos = transform.position;
                Instantiate(BG_Cloud, pos , Quaternion.identity);

            // Adding carries leftover time forward so the average interval stays 1.6 seconds.
            _timer += 1.6f;
		}
    }
}
