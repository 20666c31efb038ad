using UnityEngine;

/// <summary>
/// Spawns a pillar every 1.2 seconds at this position, not parented.
/// </summary>
public class BG_PillarPop : MonoBehaviour
{
    public GameObject BG_Pillar;
    private float _timer; 

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // First pillar appears on the first frame since _timer starts at 0.
        _timer -= Time.deltaTime;

           if (_timer < 0)
            {
                var pos = transform.position;
                Instantiate(BG_Pillar, pos , Quaternion.identity);

            // Adding keeps leftover time so spacing stays even at 1.2 seconds on average.
            _timer += 1.2f;
		}
    }
}
