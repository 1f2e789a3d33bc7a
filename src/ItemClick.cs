/*
 * A tab button. Pressing it shrinks it by 0.3 on x and y, and releasing restores the size. 0.3 s
 * later ClickCall hides every scroller and shows only scrollers[index]. Input is ignored while a
 * dialogue is open.
 */
using UnityEngine;

public class ItemClick : MonoBehaviour {

	public GameObject[] scrollers;
	public int index;
	
	private bool isDetected;
	
	void OnEnable(){
		
				
	}
	
	void Update () {

		if (!AppController.isDialogue) {
			
			if (Utility.isClicked_2D (GetComponent<Collider2D> ())) {

				transform.localScale = new Vector3(transform.localScale.x - 0.3f,transform.localScale.y -0.3f,transform.localScale.z);
				isDetected = true;
				
			}
			
			if (isDetected && Utility.getTouched_Phase2D(0) == TouchPhase.Ended) {
								isDetected = false;

				transform.localScale = new Vector3(transform.localScale.x + 0.3f,transform.localScale.y +0.3f,transform.localScale.z);
				Invoke("ClickCall",0.3f);
				
			}
		}
		
	}
	
	public void ClickCall(){
		
		foreach(GameObject sc in scrollers){
			sc.SetActive(false);
		}
		// Every scroller is hidden first, so only one stays active even if index was already
		// showing.
		scrollers[index].SetActive(true);
		
	}
}
