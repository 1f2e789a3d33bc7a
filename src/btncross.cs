/*
 * Close button for the unlock dialog. It does not check isDialogue, so it still responds while the
 * dialog is open. 0.2 s after release it hides dbox and clears the flag, which frees the other
 * buttons.
 */
using UnityEngine;

public class btncross : MonoBehaviour {

	public GameObject dbox;
	private bool isDetected;
	
	void Update () {
		
		
		if (Utility.isClicked_2D (GetComponent<Collider2D> ())) {
			if (AppController.IsSound)
				GetComponent<AudioSource>().Play();
			transform.localScale = new Vector3(transform.localScale.x - 0.3f,transform.localScale.y -0.3f,transform.localScale.z);
			isDetected = true;
		}
		
		if (isDetected && Utility.getTouched_Phase2D (0) == TouchPhase.Ended) {
			isDetected = false;
			transform.localScale = new Vector3(transform.localScale.x + 0.3f,transform.localScale.y +0.3f,transform.localScale.z);
			Invoke ("ClickCall", 0.2f);
		}
	}
	
	public void ClickCall () {
		
		print ("False");
		dbox.SetActive (false);
		AppController.isDialogue = false;
		
	}
}
