using UnityEngine;

/// <summary>
/// The tutorial image, on the object named milkTutorial: MarkerListner sends changeImage when the
/// tool has done its work.
/// </summary>
public class TutorialImage : MonoBehaviour {

	public Sprite nextImage;

	void changeImage () {
		GetComponent<SpriteRenderer> ().sprite = nextImage;
	}
}
