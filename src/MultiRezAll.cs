/*
 * Scene setup. Awake resets AppController's shared flags, and the flavour only for scenes 0–2.
 * Start forces a 16:9 camera aspect. Escape loads the previous scene and does nothing in scene 0;
 * leaving scene 2 this way first shows an ad.
 */
using UnityEngine;
using ChartboostSDK;

public class MultiRezAll : MonoBehaviour {

	// Use this for initialization
	void Awake () {

        AppController.fridgeOpened = false;
        
		if (Application.loadedLevel == 0 || Application.loadedLevel == 1 || Application.loadedLevel == 2) {
			AppController.flavourNumber = 0;
		}
				
		AppController.timerEnd = false;
		AppController.isDialogue = false;
		AppController.buttonClickable = false;
	}
	
	// Use this for initialization
	void Start () {
		Camera.main.aspect = 16f/9f;
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Application.loadedLevel != 0){
				if(Application.loadedLevel == 2){
					Utility.ShowAds(CBLocation.MainMenu);
				}
				Application.LoadLevel (Application.loadedLevel - 1);
			}
		}
	}
}
