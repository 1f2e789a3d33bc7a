/*
 * Next button that appears once all three work_done flags are true. ItemButtonScroller2 sets these
 * flags when items are picked. Once shown, a release triggers the "move" animation after 0.3 s and
 * deactivates the button.
 */
using UnityEngine;

public class btnNext : MonoBehaviour {
	
	public GameObject _animatior;
	public static bool[] work_done;
	public static bool isNextClick;
	
	private bool isDetected;
	// Use this for initialization
	void Start () {
		
		// Created again in Start on each scene load, so progress does not carry across scenes.
		// Being static, the scrollers can write it directly.
		work_done = new bool[3];
		isNextClick = false;
		
		
	}
	
	private bool CheckState () {
		
		bool allDone = true;
		
		foreach (bool done in work_done) {
			if (!done) {
				allDone = false;
				break;
			}
		}
		
		return allDone;
	}
	
	void Update () {
		
		// The collider and renderer are only ever switched on here. Until all tasks are done the
		// button cannot be pressed.
		if (CheckState ()) {
			GetComponent<Collider2D>().enabled = true;
			GetComponent<SpriteRenderer>().enabled = true;
			if (!AppController.isDialogue) {
				if (Utility.isClicked_2D (GetComponent<Collider2D> ())) {
					if (AppController.IsSound)
						GetComponent<AudioSource>().Play();
					transform.localScale = new Vector3(transform.localScale.x - 0.3f,transform.localScale.y -0.3f,transform.localScale.z);
					isDetected = true;
				}
				
				if (isDetected && Utility.getTouched_Phase2D (0) == TouchPhase.Ended) {
					isDetected = false;
					transform.localScale = new Vector3(transform.localScale.x + 0.3f,transform.localScale.y +0.3f,transform.localScale.z);
					Invoke ("ClickCall", 0.3f);
				}
			}
		}
	}
	
	public void ClickCall () {
		
		isNextClick = true;
		_animatior.GetComponent<Animator>().SetTrigger ("move");
		
		gameObject.SetActive (false);
		
	}
}
