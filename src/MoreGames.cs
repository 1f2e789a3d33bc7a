using UnityEngine;
using ChartboostSDK;

public class MoreGames : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Taps are ignored while a dialogue is open, so they don't reach this link.
		if (!AppController.isDialogue) {
			if (Utility.isClicked_2D (GetComponent<Collider2D> ())) {
				Application.OpenURL ("market://search?q=pub:Sample+Studio");
			}
		}
	}
}
