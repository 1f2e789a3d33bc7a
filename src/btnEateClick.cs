/*
 * Turns on eating. Press and release, then 0.3 s later changeLevel sets the static isEatAllow,
 * which Eating checks every frame. Start clears the flag each time the scene loads.
 */
using UnityEngine;

public class btnEateClick : MonoBehaviour {
	
	
	public GameObject EatItAnimatorObj;
	public static bool isEatAllow;
	
	
	private bool detected=false;

	void Start () {
		
		isEatAllow = false;
		
	}
	
	// Update is called once per frame
	void Update () {

		if (!AppController.isDialogue) {
			if (Utility.isClicked_2D (GetComponent<Collider2D> ()) && !detected) {
				if (AppController.IsSound)
					GetComponent<AudioSource>().Play();
				detected = true;
				transform.localScale = new Vector3 (transform.localScale.x + 0.3f,transform.localScale.y +0.3f,transform.localScale.z);
			}
			
			if (detected && Utility.getTouched_Phase2D(0) == TouchPhase.Ended) {
				
				detected = false;
				transform.localScale = new Vector3 (transform.localScale.x - 0.3f,transform.localScale.y -0.3f,transform.localScale.z);
				Invoke ("changeLevel", 0.3f);
			}
		}
	}
	
	public void changeLevel () {
		
		// The animation object is turned on only by the first activation. Later presses only keep
		// the flag set.
		if (!isEatAllow) {
			EatItAnimatorObj.SetActive(true);
			
		}
		
		isEatAllow = true;
		
	}
}
