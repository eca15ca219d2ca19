/*
 * Each frame, copies the GameManager singleton's best score into the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class bestScore : MonoBehaviour {
	public Text resultBestScore;

	void Start () {
	
	}
	void Update(){

		resultBestScore.text = "Best Score:"+Singleton<GameManager>.GetInstance().bestScore;

	}
	
}
