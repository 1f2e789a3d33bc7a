/*
 * Lets the player drag this object with a finger while no dialogue is open. A touch that starts on
 * the collider fixes the object-to-finger offset, the object then follows the finger with z
 * unchanged, and lifting the finger ends the drag.
 */
using UnityEngine;

public class DragableItems : MonoBehaviour {

	private bool detected=false;
	private Vector2 offset;
	public GameObject[] SpriteChange;
	
	
	/// <summary>
	/// Puts the same sprite on every object in SpriteChange; each one needs a SpriteRenderer.
	/// </summary>
	public void spriteChanging(Sprite sp){
		foreach(GameObject g in SpriteChange) {
			g.GetComponent<SpriteRenderer>().sprite=sp;
		}
	}
	
	void Start () {
		
		
	}
	
	void Update () {
		
		if (Utility.isTouched() && !AppController.isDialogue) {

			
			if (Utility.isClicked_2D (GetComponent<Collider2D> ()) && !detected) {
				
				// Keeping the offset stops the object's centre from jumping under the finger when
				// the drag starts.
				offset = new Vector2 (gameObject.transform.position.x - Utility.getPositionVector2 ().x, 
					gameObject.transform.position.y - Utility.getPositionVector2 ().y);
				detected = true;
			}	

			if (detected) {
				gameObject.transform.position = new Vector3 (Utility.getPositionVector2 ().x + offset.x, 
					Utility.getPositionVector2 ().y + offset.y, transform.position.z);

				if(Utility.getTouched_Phase2D(0)==TouchPhase.Ended && detected){
					detected = false;
				}
			}
		}
		
	}
	
}
