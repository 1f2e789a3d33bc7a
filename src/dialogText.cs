/*
 * Draws the unlock message. OnEnable builds the text from the static playCont, so
 * ItemButtonScroller2 sets that value before turning the dialog on. OnGUI draws the label at this
 * object's screen position.
 */
using UnityEngine;

public class dialogText : MonoBehaviour {
	
	
	public GUISkin bubbleStyle;
	public string text;
	public int fontSize=25;
	public float xPosition=20;
	public float ypositon=5;
	public Color textColor=Color.white;
	public static int playCont;
	
	private Vector2 rectPosition;
	
	void Awake () {
		
	}
	
	void OnEnable(){

		text = "Play " + playCont +" times to unlock"+"\n\n           this item";
	}
	
	void OnGUI () {
		
		rectPosition = Camera.main.WorldToScreenPoint (gameObject.transform.position);
		
		bubbleStyle.customStyles [0].normal.textColor = textColor;
		bubbleStyle.customStyles [0].fontSize = Mathf.FloorToInt (AppController.getMWidth(fontSize));
		
		// WorldToScreenPoint puts y at the bottom and GUI puts it at the top, so y is flipped with
		// Screen.height. The zero-size rect anchors the text at that point.
		GUI.Label (new Rect ( rectPosition.x - AppController.getMWidth(xPosition), 
		                     Screen.height - rectPosition.y - AppController.getMHeight(ypositon), 0, 0), text, bubbleStyle.customStyles [0]);

	}
}
