/*
 * Walks the player along the dropped stick and decides on arrival whether the run continues. Go
 * tweens the player right by the stick's length plus goOffset, then calls AliveCheck. A landing
 * strictly between the next stand's edges scores and resets the player, stick, rotator and stands.
 * A miss with score above 10, while adFlag is unset, opens WatchAdPanel. A finished rewarded video
 * then counts as a landing and sets adFlag, so the next miss in this scene ends the run. Any other
 * miss drops the player off screen and calls GameUI.GameOver.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.Advertisements;

public class PlayerController : MonoBehaviour
{
		public Rotator rotator;
		public StickController stick;
		public StandSpawner standSpawner;
		public GameUI gameUI;
		public string zoneId = "rewardedVideoZone";
		private Vector3 originalPos;
		private Animator animator;
		private ShowOptions options;
		public GameObject WatchAdPanel;

		private float goOffset = 0.4f;
		private bool adFlag;

	public GameObject loadingAd;
	public GameObject loadingError;



	void Start ()
		{
			
			options = new ShowOptions();
			options.resultCallback = HandleShowResult;



			// Uses the initial 0.4 to place the player left of the rotator. The next line then
			// overwrites goOffset, so these two lines must stay in this order.
			transform.position = new Vector3 (rotator.transform.position.x - goOffset, transform.position.y, transform.position.z);

			// The measured player-to-stick gap, added to every walk in Go.
			goOffset = Mathf.Abs (stick.transform.position.x - transform.position.x);
   			originalPos = transform.position;
			animator = GetComponent<Animator> ();
		}
	
		public void Go ()
		{
				animator.SetBool ("go", true);
				// The collider's unscaled height times the y-scale that StickController grows. For
				// example, size 1 at scale 2.5 gives 2.5 units before goOffset is added.
				float width = stick.GetComponent<BoxCollider2D> ().size.y * stick.transform.localScale.y;
			width += goOffset;

			float newX = transform.position.x + width;
			transform.DOMoveX (newX, 1f).OnComplete (AliveCheck);
		
		}

		void Fall ()
		{
			Singleton<SoundManager>.GetInstance ().MakeFallSound ();

			
			// Drops the player by one orthographic size, which is half the visible height, over
			// 0.5 s, then calls GameOver.
			float newY = transform.position.y - Camera.main.orthographicSize;
		transform.DOMoveY (newY, 0.5f).OnComplete (GameOver);
			
		}

		void GameOver ()
		{
			Singleton<SoundManager>.GetInstance ().MakeDeadSound ();

			gameUI.GameOver ();
		}

		void Reset ()
		{
			transform.DOMove (originalPos, .5f);
		}

		private void AliveCheck ()
		{
			animator.SetBool ("go", false);
			GameObject nextStand = standSpawner.nextStand;
			// Both axes use the x-scale, and only size2d.x is read below.
			Vector2 size2d = nextStand.GetComponent<BoxCollider2D> ().size * nextStand.transform.localScale.x;


			float leftEdge = nextStand.transform.position.x - (size2d.x / 2);
			float rightEdge = nextStand.transform.position.x + (size2d.x / 2);

			// Both comparisons are strict, so stopping exactly on an edge counts as a miss.
			if (transform.position.x > leftEdge) { 
				if (transform.position.x < rightEdge) { 
						Singleton<SoundManager> .GetInstance ().MakeScoreSound ();
						Singleton<GameManager> .GetInstance ().Score ();
						Reset ();
						stick.Reset ();
						rotator.Reset ();
						standSpawner.MoveStands ();			
						Singleton<GameManager>.GetInstance().isGrowable = true;
				}
				else
				{
					// Offers the rewarded video instead of ending the run when the score is above
					// 10 and no video has finished yet.
					if(Singleton<GameManager> .GetInstance ().score>10 && !adFlag)
					{
						WatchAdPanel.SetActive(true);
					}
					else{

						Singleton<GameManager> .GetInstance ().GameOver ();
						rotator.Fall ();
						Fall ();
					}
				
				}
			} else {

				if(Singleton<GameManager> .GetInstance ().score>10 && !adFlag)
				
				{				

					WatchAdPanel.SetActive(true);
					

				}
				else{

				Singleton<GameManager> .GetInstance ().GameOver ();
				rotator.Fall ();
				Fall ();
				}
			}

		
		}
	
	public void watchAd()
	{            	
		StartCoroutine(ShowAdWhenReady());
	}

	/// <summary>
	/// Runs when the offer is declined or skipped. It clears adFlag, so a later miss in this scene
	/// can offer an ad again.
	/// </summary>
	public void cancelAndOver()
	{
		Singleton<GameManager> .GetInstance ().GameOver ();
		rotator.Fall ();
		Fall ();
		WatchAdPanel.SetActive (false);
		adFlag = false;
	}

	IEnumerator ShowAdWhenReady()
	{
		// Polls every 0.5 s with no limit, so it keeps waiting for as long as the zone stays
		// unready.
		while(!Advertisement.isInitialized || !Advertisement.IsReady(zoneId))
		{
			yield return new WaitForSeconds(0.5f);
		}
		Advertisement.Show(zoneId, options);
	}

	/// <summary>
	/// Finished repeats the landing branch of AliveCheck and sets adFlag. Skipped ends the run.
	/// Failed only hides loadingAd and leaves WatchAdPanel open.
	/// </summary>
	void HandleShowResult (ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			WatchAdPanel.SetActive (false);
			Singleton<SoundManager> .GetInstance ().MakeScoreSound ();
			Singleton<GameManager> .GetInstance ().Score ();
			Reset ();
			stick.Reset ();
			rotator.Reset ();
			standSpawner.MoveStands ();	
			Singleton<GameManager>.GetInstance().isGrowable = true;
			adFlag = true;

			Debug.LogWarning("Video was Finished.");
			break;
		case ShowResult.Skipped:
			Debug.LogWarning("Video was skipped.");
			
			cancelAndOver();
			break;
		case ShowResult.Failed:
			loadingAd.SetActive(false);
	
			Debug.LogError("Video failed to show.");
			break;
		}
	}
}
