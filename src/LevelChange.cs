/*
 * Button that loads scene LevelNumber. A press plays its sound and grows the button by 0.3, and a
 * release shrinks it back and calls changeLevel 0.3 s later.
 */
using UnityEngine;
using ChartboostSDK;

public class LevelChange : MonoBehaviour {

	public int LevelNumber=1;
	public bool onAnimationChange;
	private bool detected=false;
	
	
	void Update () {

		if (!AppController.isDialogue && !onAnimationChange) {
			
			if (Utility.isClicked_2D (GetComponent<Collider2D> ()) && !detected) {
				
				if (AppController.IsSound){
							GetComponent<AudioSource>().Play();
					}
					
					detected = true;
				transform.localScale = new Vector3 (transform.localScale.x + 0.3f,transform.localScale.y +0.3f,transform.localScale.z);
			}
			
			if (detected && Utility.getTouched_Phase2D(0) == TouchPhase.Ended) {
				
				detected = false;
				transform.localScale = new Vector3 (transform.localScale.x - 0.3f,transform.localScale.y -0.3f,transform.localScale.z);
				Invoke("changeLevel",0.3f);
			}
		}
		
	}
	
	public void changeLevel () {

		// Each scene change counts as a play and is stored under "gamePlayed". The unlock
		// thresholds in ItemButtonScroller2 compare against this count.
		AppController.gamePlayed++;
		PlayerPrefs.SetInt ("gamePlayed",AppController.gamePlayed);
				
		// An ad is requested only when going to scene 1.
		if (LevelNumber == 1) {
			Utility.ShowAds(CBLocation.MainMenu);
				}
		
		Application.LoadLevel (LevelNumber);
	}
}
