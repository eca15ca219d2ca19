/*
 * Keeps three stands alive: the one under the player, the target, and a pending one a screen width
 * to the right. Start puts the first stand at the left screen edge and spawns the other two.
 * MoveStands slides all three and rotates the references. Every spawned stand is narrowed by a
 * random amount that grows with score.
 */
using UnityEngine;

public class StandSpawner : MonoBehaviour {

	public GameObject stand;
	public Transform neareast;
	public Transform farthest;

	public GameObject currentStand;
	public GameObject nextStand;
	public GameObject pendingStand;
	
	float screenWidth;
	float rangeStart = -0.5f;
	float rangeEnd = -0.1f;
	

	void Start () {
		// The visible world width is twice the orthographic size times the aspect. For example,
		// size 5 at aspect 0.5 gives 5 units.
		screenWidth = (2f * Camera.main.aspect) * Camera.main.orthographicSize;
		float screenEdge = -screenWidth/2;
		Vector3 pos = new Vector3(screenEdge, stand.transform.position.y, stand.transform.position.z);
		
		currentStand = Instantiate(stand, pos, Quaternion.identity) as GameObject;
		currentStand.transform.parent = transform;
		
		nextStand = SpawnStand(0); 
		pendingStand = SpawnStand(screenWidth); 

	}
	
	#region Spawner
	public GameObject SpawnStand(float distance){
		
		// Picks a random x between the two markers, shifted by distance, so the pending stand
		// lands one screen width further right.
		float randomX = Random.Range(neareast.position.x+distance, farthest.position.x+distance);
		Vector3 pos = new Vector3(randomX, neareast.position.y, neareast.position.z);
		
		GameObject go = Instantiate(stand, pos, Quaternion.identity) as GameObject;


		int myScore = Singleton<GameManager>.GetInstance ().GetScore ();

		// The checks run in ascending order, so the highest threshold passed wins; a score of 35
		// ends with -0.9 to -0.6. Scores below 11 keep the initial -0.5 to -0.1.
		if (myScore > 10) 
		{
			rangeStart = -0.7f;
			rangeEnd = -0.4f;
		}

		if (myScore > 15) 
		{
			rangeStart = -0.8f;
			rangeEnd = -0.5f;
			
		}

		if (myScore > 20) 
		{
			rangeStart = -0.8f;
			rangeEnd = -0.55f;
			
		}

		if (myScore > 30) 
		{
			rangeStart = -0.9f;
			rangeEnd = -0.6f;
			
		}
		
		if (myScore > 40) 
		{
			rangeStart = -0.9f;
			rangeEnd = -0.7f;
			
		}
		
		if (myScore > 50) 
		{
			rangeStart = -1.0f;
			rangeEnd = -0.8f;
			
		}

		float randomWidthScale = Random.Range (rangeStart, rangeEnd);
		
		// Adds the negative draw to the x-scale. For example, an x-scale of 1 and a draw of -0.3
		// gives 0.7.
		go.transform.localScale += randomWidthScale * Vector3.right;

		go.transform.parent = transform;
		
		return go;
		
	}
	#endregion
	
	
	public void MoveStands () {
		currentStand.GetComponent<Stand> ().MoveToDestroy ();
		nextStand.GetComponent<Stand> ().MoveToStart ();
		pendingStand.GetComponent<Stand> ().MoveDistance (screenWidth);
		
		// The references rotate only after the move calls, so each Stand moves according to its
		// old role.
		currentStand = nextStand;
		nextStand = pendingStand;
		pendingStand = SpawnStand(screenWidth);
	}
}
