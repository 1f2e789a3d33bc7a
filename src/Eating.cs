/*
 * Lets the player bite holes in this sprite once btnEateClick.isEatAllow is set. Awake swaps the
 * sprite for one built on a private RGBA32 copy of its texture. A touch or click on the collider
 * then passes the screen position to EatIt, which makes pixels of the copy transparent in the
 * shape of dummyTexture's transparent pixels, centred on that point.
 */
using UnityEngine;

public class Eating : MonoBehaviour {

	public Texture2D dummyTexture;

	private Sprite originalSprite;
	private Texture2D originalSpriteTexture;
	private Texture2D originalTextureDummy;
	private Texture2D maskedTexture; 
	private Color colorPixel;
	
	private bool detected=false;

	void Awake() { 
		CreateDummySprite();
	}
	
	/// <summary>
	/// GetPixels only works if the source texture is readable. The new Sprite reuses the original
	/// rect, a centre pivot and 100 pixels per unit, so the object looks the same until the first
	/// bite.
	/// </summary>
	public void CreateDummySprite() {
		
		   originalSprite 		= GetComponent<SpriteRenderer>().sprite;
		   originalSpriteTexture 	= originalSprite.texture;
		
		   int width 			= originalSpriteTexture.width;
		   int height 			= originalSpriteTexture.height;
		   originalTextureDummy   = new Texture2D(width, height, TextureFormat.RGBA32, false);
		   Color[] pixels 		= originalSprite.texture.GetPixels(0, 0, width, height);
		
		   originalTextureDummy.SetPixels(pixels);
		   originalTextureDummy.Apply();
		
		   GetComponent<SpriteRenderer>().sprite = Sprite.Create(originalTextureDummy,originalSprite.rect,new Vector2(0.5f,0.5f),100);
		   // maskedTexture is the copy itself, so EatIt's writes change only this object's sprite.
		   maskedTexture = GetComponent<SpriteRenderer>().sprite.texture;
	}
	
	// Update is called once per frame
	void Update () {

		if (btnEateClick.isEatAllow) {
			if (Utility.isTouched ()) {

				Vector2 touchPos = Utility.getPositionVector2 ();
			
					
				    if (Utility.getTouched_Phase2D (0) == TouchPhase.Began && !detected) {


						Collider2D[] colliders=Physics2D.OverlapPointAll(touchPos);
						for(int i=0;i<colliders.Length;i++){
							
							if(colliders[i]==GetComponent<Collider2D>()){
			
								// EatIt works in screen pixels, so it gets the raw screen position
								// and not the world point used for the hit test.
								EatIt (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
			
								detected = true;
								break;
								
							}
						}

					
						if (GetComponent<Collider2D> () == Physics2D.OverlapPoint (touchPos)) {
							
							Debug.Log("add eat sound ");
						}

					}

					if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled) {
						if (detected) {
							detected = false;
						}
						
					}

			} else {
								
		 		detected = false;
		    }


		    // GetMouseButtonDown holds only on the frame of the press, so the else branch clears
		    // detected on the next frame and each click bites once.
		    if (Input.GetMouseButtonDown (0) && Application.platform!=RuntimePlatform.Android) {

				Vector2 touchPos=Camera.main.ScreenToWorldPoint(Input.mousePosition);


				if (! detected) {
					
					Collider2D[] colliders=Physics2D.OverlapPointAll(touchPos);
					for(int i=0;i<colliders.Length;i++){
						
						if(colliders[i]==GetComponent<Collider2D>()){
							
							EatIt (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
							
							
							break;
							
						}
					}
				    
					detected = true;

				}
				

			} else {

				detected = false;

			}
		}
	}
	
	void EatIt (Vector2 touchPos) {
		Vector2 myPos = Camera.main.WorldToScreenPoint (transform.position);
		// Bottom-left corner of the sprite in screen pixels, found by taking half the sprite size
		// away from its screen centre.
		Vector2 spriteCorner = new Vector2 (myPos.x - (AppController.getMWidth(maskedTexture.width) / 2),
		                                    myPos.y - (AppController.getMHeight(maskedTexture.height) / 2));
		
		Vector2 touchInSprite = new Vector2 (touchPos.x - spriteCorner.x, 
		                                     touchPos.y - spriteCorner.y);
		
		// Each pixel of dummyTexture maps to a pixel of maskedTexture around the touch. For
		// example, with a 64×64 dummyTexture and a mapped touch point of (200,150), pos runs over
		// x 168..231 and y 118..181.
		for (int x = 0; x < dummyTexture.width; x++) {
			for (int y = 0; y < dummyTexture.height; y++) {
				
				Vector2 pos = new Vector2 (AppController.getRWidth(touchInSprite.x) - dummyTexture.width / 2 + x,  
				                           AppController.getRWidth(touchInSprite.y) - dummyTexture.height / 2 + y);
				
				// Only dummyTexture's transparent pixels cut. Targets outside the texture, and row
				// and column 0, are skipped.
				if (dummyTexture.GetPixel (x, y).a == 0 && pos.x < maskedTexture.width && pos.x > 0 && pos.y < maskedTexture.height && pos.y > 0) {
					colorPixel = maskedTexture.GetPixel (Mathf.FloorToInt (pos.x), Mathf.FloorToInt (pos.y));
					colorPixel.a = 0;
					maskedTexture.SetPixel (Mathf.FloorToInt (pos.x), Mathf.FloorToInt (pos.y), colorPixel);
				}
			}            
		}
		// Apply runs once, after the whole stamp is written, to upload the changes in one step.
		maskedTexture.Apply();
	}

}
