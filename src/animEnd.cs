using UnityEngine;

public class animEnd : MonoBehaviour {


	public GameObject scroller;
	public GameObject EatitAnimationObj;
	
	// Use this for initialization
	void Start () {

		
		
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetMouseButtonDown(0)){
			
			// A click anywhere in the left 1000 screen pixels hides the eat animation.
			if(Input.mousePosition.x <= 1000f){
				EatitAnimationObj.SetActive(false);
			}	
			
		}	

	}
	
	void AvtiveScroller () {
		
		scroller.SetActive (true);
	}

}
