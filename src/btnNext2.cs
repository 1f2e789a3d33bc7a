/*
 * Last-step button. Press and release, and after 0.3 s ClickCall turns on the chartBoostEnd
 * object, whose Awake requests the game-loop-end ad. It then starts the "move" animation and hides
 * both itself and the scroller.
 */
using UnityEngine;

public class btnNext2 : MonoBehaviour {

	public GameObject _animatior;
	public GameObject scroller;
	public GameObject chartBoostEnd;
	
	private bool isDetected; 
	
	void Start () {
		
		
		
	}
	
	void Update () {

		if (!AppController.isDialogue) {
			if (Utility.isClicked_2D (GetComponent<Collider2D> ())) {
				if (AppController.IsSound)
					GetComponent<AudioSource>().Play();
				transform.localScale = new Vector3 (transform.localScale.x - 0.3f, transform.localScale.y - 0.3f, transform.localScale.z);
				isDetected = true;
				
			}
			
			if (isDetected && Utility.getTouched_Phase2D (0) == TouchPhase.Ended) {
				isDetected = false;
				transform.localScale = new Vector3 (transform.localScale.x + 0.3f, transform.localScale.y + 0.3f, transform.localScale.z);
				Invoke ("ClickCall", 0.3f);
				
			}
		}
	}
	
	public void ClickCall () {
		
		// The ad object is turned on before this object deactivates itself.
		chartBoostEnd.SetActive (true);
		_animatior.GetComponent<Animator>().SetTrigger ("move");
		gameObject.SetActive (false);
		scroller.SetActive (false);
	}
}
