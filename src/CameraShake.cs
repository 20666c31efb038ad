/*
 * Shakes the object by giving its local position random offsets for a set time, then puts it back
 * where it started.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraShake : MonoBehaviour
{

	public void Shake(float duration, float magnitude)
	{
		StartCoroutine(DoShake(duration, magnitude));
	}

	/// <summary>
	/// Each frame's offset is measured from the position captured at the start, not added to the
	/// last one, so the object stays within ±magnitude of it. A duration of 0 skips the loop and
	/// nothing moves.
	/// </summary>
	private IEnumerator DoShake(float duration, float magnitude)
	{
		Vector3 pos = transform.localPosition;

		float elapsed = 0f;

		while (elapsed < duration)
		{
			float x = pos.x + Random.Range(-1f, 1f) * magnitude;
			float y = pos.y + Random.Range(-1f, 1f) * magnitude;

			transform.localPosition = new Vector3(x, y, pos.z);

			elapsed += Time.deltaTime;
			yield return null;
		}
		transform.localPosition = pos;
	}
}
