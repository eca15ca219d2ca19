/*
 * Grows the stick each frame while isScaling is set, at a speed that rises with score. ToScale
 * zeroes the rotator's angle and the stick's height, then starts growth. StopScale ends growth,
 * clears GameManager.isGrowable and calls rotator.Rotate.
 */
using UnityEngine;

public class StickController : MonoBehaviour {
	public Rotator rotator;
	public bool isScaling;
	private Vector3 originalPos;
	private float length;
	private float speedFactor = .4f;	

	void Start () {
		isScaling = false;
		originalPos = transform.position;
		length = GetComponent<BoxCollider2D>().size.y;

		Reset();

	}

	void Update () {
		if (isScaling) {
			Scale();
		}
	}

	public void Reset() {
		transform.localScale = new Vector3(1, 0, 1);
	}

	public void ToScale () {
		isScaling = true;
		rotator.transform.eulerAngles = Vector3.zero;
		Reset();
	}
	
	public void StopScale () {
		isScaling = false;
		Singleton<GameManager>.GetInstance().isGrowable = false;
		rotator.Rotate ();
	}
	
	void Scale () {
		
		// The last threshold passed wins. Because speedFactor is a field, a score below 11 keeps
		// the initial 0.4.
		int myScore = Singleton<GameManager>.GetInstance ().GetScore ();
		if (myScore > 10) 
		{
			speedFactor = .5f;
			
		}
		
		if (myScore > 15) 
		{
			speedFactor = .7f;
			
		}
		
		if (myScore > 20) 
		{
			speedFactor = 1f;
			
		}
		
		if (myScore > 30) 
		{
			speedFactor = 1.4f;
			
		}
		
		
		transform.localScale += Vector3.up * speedFactor * Time.deltaTime;
		// Centres the stick at half its scaled length so the base stays at local y 0. For example,
		// a length of 2 at scale 0.5 puts the centre at 0.5.
		transform.localPosition = Vector3.up * length/2 * transform.localScale.y;
	}
}
