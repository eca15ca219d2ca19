/*
 * On Android, Escape has to be pressed twice to quit: the first press shows the text and panel for
 * three seconds and raises the counter, and a second press quits, but only until the coroutine
 * resets the counter.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TestGUI : MonoBehaviour {

	int adsCounter = 0;	
	public GameObject txtObj;
	public GameObject panelObj;
	bool exitpressed = false;
	public int counter = 0;
		// Use this for initialization
	void Start () {
		 

	}
	public void gotoCharacter(){
		Application.LoadLevel ("chrScene");
	}
	 
	void Update(){
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				Debug.LogError ("UNityBACKBRESSEDDDDDDDD");
				Debug.LogError ("Counter" + counter);
				
				if (counter > 0) {
					Debug.LogError ("QUITTTTTTTT");
					Application.Quit ();
				} else {
					exitpressed = true;
					
					StartCoroutine (ShowMessage (string.Empty, 3.0f));
					Debug.LogError ("PRESS AGAIN FOR EXIT");
					counter = counter + 1;
					
				}
				
			}
			}
	}
	
	IEnumerator ShowMessage (string message, float delay) {		
		txtObj.SetActive(true);
		panelObj.SetActive(true);
		Debug.LogError ("SHowMessage");
		yield return new WaitForSeconds(delay);		
		txtObj.SetActive(false);
		panelObj.SetActive(false);
		exitpressed = false;
		yield return new WaitForSeconds(2);	
			// The reset happens five seconds after the first press (3 s shown, then 2 s more), so
			// a press at 4 s still quits even though the message is already hidden.
			counter = 0;
	  
	}
	
}
