using UnityEngine;
using DG.Tweening;

/// <summary>
/// On the stand prefab. StandSpawner shifts the stands after each crossing.
/// </summary>
public class Stand : MonoBehaviour {

	/// <summary>
	/// Slides to the first stand's place, the left screen edge, as StandSpawner.Start puts it.
	/// </summary>
	public void MoveToStart () {
		transform.DOMoveX (-ScreenWidth () / 2, .5f);
	}

	public void MoveDistance (float distance) {
		transform.DOMoveX (transform.position.x - distance, .5f);
	}

	public void MoveToDestroy () {
		transform.DOMoveX (-ScreenWidth (), .5f).OnComplete (() => Destroy (gameObject));
	}

	float ScreenWidth () {
		return (2f * Camera.main.aspect) * Camera.main.orthographicSize;
	}
}
