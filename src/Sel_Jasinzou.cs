/*
 * When CharaSeled is called, records Gosenzo as the chosen character in the scene's
 * SelectedCharacter and shows the rank canvas.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Sel_Jasinzou : MonoBehaviour
{
	[SerializeField] private GameObject Rank_Canvas;

	public void CharaSeled()
	{
		FindObjectOfType<SelectedCharacter>().Change(SelectedCharacter.Characters.Gosenzo);
		Rank_Canvas.SetActive(true);
   
	}
}
