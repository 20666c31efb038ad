using UnityEngine;

public class GameSpeed : MonoBehaviour
{
    [SerializeField] private float scale =2f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
          // Sets timeScale again every frame, except while paused (0), so a resume returns to this
          // speed.
          if (Time.timeScale != 0)
          {
              CheckTimeScale();
          }
    }

    void CheckTimeScale()
    {
      // 2 runs game time at double speed, affecting deltaTime and physics.
      Time.timeScale = scale;
    }
}
