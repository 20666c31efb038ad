using UnityEngine;

/// <summary>
/// Spawns an item every 0.4 seconds at this position.
/// </summary>
public class ItemPop : MonoBehaviour
{

    public GameObject item;
    private float _timer;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        _timer -= Time.deltaTime;

       if(_timer < 0 )
        {

            var pos = transform.position;
            Instantiate(item, pos, Quaternion.identity);
            // Adding keeps the leftover so the average spacing stays 0.4 seconds.
            _timer +=0.4f;
        }
        
    }
}
