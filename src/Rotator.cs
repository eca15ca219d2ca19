using UnityEngine;
using DG.Tweening;

/// <summary>
/// The stick's pivot. Rotate lays the stick across the gap and then sends the player walking.
/// </summary>
public class Rotator : MonoBehaviour {
	public PlayerController player;

	public void Rotate () {
		transform.DORotate (new Vector3 (0, 0, -90), 0.5f).OnComplete (player.Go);
	}

	/// <summary>
	/// On a miss the stick turns on down, past the stands.
	/// </summary>
	public void Fall () {
		transform.DORotate (new Vector3 (0, 0, -180), 0.5f);
	}

	public void Reset () {
		transform.eulerAngles = Vector3.zero;
	}
}
