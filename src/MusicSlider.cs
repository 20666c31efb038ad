using UnityEngine;
using UnityEngine.UI;

public class MusicSlider : MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
	{
		// Looked up once; a null result is tolerated, so the slider still moves without changing
		// volume.
		BGMManager bgmm = GameObject.Find("BGMManager")?.GetComponent<BGMManager>();
		GetComponent<Slider>().onValueChanged.AddListener((value) =>
		{
			bgmm?.SetMusicVolume(value);
		});
		// Value is set after the listener is added, so a change here also writes the saved volume
		// back.
		GetComponent<Slider>().value = PlayerPrefs.GetFloat("MusicVol", 1);
	}

	// Update is called once per frame
	void Update()
	{
	}
}
