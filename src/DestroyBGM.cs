/*
 * Every frame, destroys any object named BGMManager, so the persistent music player doesn't carry
 * on in this scene.
 */
using UnityEngine;

public class DestroyBGM : MonoBehaviour
{
    void Update(){
        //DontDestroyの残りを消してキャラと結束力（3,2,1）でBGMを再生する
       GameObject obj = GameObject.Find ("BGMManager");
       Destroy(obj);
       }
}
