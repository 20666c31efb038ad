using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FadeOut : MonoBehaviour
{
	public AudioSource audioSource;
	[SerializeField] private GameObject CrearCanvas;

	// Start is called before the first frame update
	void Start()
	{
		Debug.Log("フェードアウト");
		//でるタイミングかやるか
		StartCoroutine(FadeOutStart());

		// Music fades over 8 seconds while the canvas shows at 6 seconds; both steps skip quietly
		// if the manager is missing.
		GameObject.Find("BGMManager")?.GetComponent<BGMManager>()?.FadeOut(8.0f);
	}

	// Update is called once per frame
	void Update()
	{
	}

	/* フェードアウトの処理 */
	IEnumerator FadeOutStart()
	{
		// The canvas shows 6 seconds after this object starts.
		yield return new WaitForSeconds(6.0f);
		CrearCanvas.SetActive(true);
	}
}
