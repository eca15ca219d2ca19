using UnityEngine;

/// <summary>
/// Reads the touch: a touch down starts the stick while it may grow and the run is neither paused
/// nor over; the touch up stops it.
/// </summary>
public class InputController : MonoBehaviour {
	public StickController stick;

	void Update () {
		GameManager gameManager = Singleton<GameManager>.GetInstance ();
		if (Input.GetMouseButtonDown (0) && gameManager.isGrowable && !gameManager.isPause && !gameManager.isGameOver) {
			stick.ToScale ();
		}
		if (Input.GetMouseButtonUp (0) && stick.isScaling) {
			stick.StopScale ();
		}
	}
}
