/*
 * Draws a scrollable IMGUI grid with one button per custom style in optionsSkin and turns
 * single-finger touches into scrolling or item picks. OnGUI computes the window and list rects.
 * Update reads them to hit-test touches and moves scrollBarPosition, and DoWindow draws from that
 * position and stores back what BeginScrollView returns. A picked index goes to the listener
 * through SendMessage "IndexRecieved", or, for a locked item, opens the unlock dialog. Nothing
 * here runs while AppController.isDialogue is set.
 */
using UnityEngine;

public class ItemButtonScroller2 : MonoBehaviour {
	
	public GUISkin optionsSkin;
	public GUIStyle rowSelectedStyle;
	public int lockerId;
	public int scrollerId;
	public ORIENTATION orientation;
	public Vector2 windowPosition;
	public Vector2 windowSize;
	public Vector2 listPadding;
	public Vector2 buttonMargin;	
	public Vector2 scrollBarPosition;
	public float inertiaDuration=0.75f; 
	public float itemSizeFactor=1.0f;
	public int parallelItems=1;
	public GameObject listener;
	public int[] UnlockNumber;
	public bool isItemsLock;
	public int DefaultUnlock=3;
	public int index;
	public GameObject dialog;
	public GameObject[] tick;
	
	public enum ORIENTATION{
		VERTICAL,
		HORIZONTAL
	}

	/// <summary>
	/// Number of item buttons. When items can be locked, the last custom style is the padlock image
	/// and is not counted.
	/// </summary>
	private int totalItems; 
	/// <summary>
	/// Speed at release. It fades linearly to zero over inertiaDuration seconds.
	/// </summary>
	private float scrollVelocity = 0; 
	private float timeTouchPhaseEnded; 
	private float previousDelta=0;
	private int selectedItemIndex=-1;
	/// <summary>
	/// Size class of the last drag step, from -3 to 3. It sets the release speed.
	/// </summary>
	private int direction=0;
	private Vector2 itemsIn_axis;
	private Vector2 itemSize;
	private Rect windowRect;
	private Vector2 listVisibleInWindowSize;
	
	private Rect rBtn;
	private Rect rLock;


	void Start(){

		AppController.getStoreItem ();

		if (isItemsLock) {
				totalItems=optionsSkin.customStyles.Length-1;
		} else {
				totalItems=optionsSkin.customStyles.Length;
		}
		
		// Every cell takes its size from the first style's background, so all buttons are the same
		// size.
		itemSize.x = AppController.getMWidth(optionsSkin.customStyles[0].normal.background.width);
		itemSize.y = AppController.getMHeight(optionsSkin.customStyles[0].normal.background.height);
		itemSize.x = itemSize.x * itemSizeFactor;
		itemSize.y = itemSize.y * itemSizeFactor;
	}

	void Update () {
		
		if (!AppController.isDialogue) {
			
			// With no finger, or more than one, only the inertia runs. For example, with
			// scrollVelocity 300 and inertiaDuration 0.75, at 0.375 s after release t is 0.5 and
			// the list moves 150 × deltaTime this frame.
			if (Input.touchCount != 1) {
				selectedItemIndex = -1;
				if (scrollVelocity != 0.0f) {					
					float t = Time.time;				
					t -= timeTouchPhaseEnded;				
					t /= inertiaDuration;				
					float frameVelocity = Mathf.Lerp (scrollVelocity, 0.0f, t);
					
					// The signs match the drag code below: vertical adds the touch delta and
					// horizontal subtracts it, so the glide goes on in the drag's direction.
					if (orientation == ORIENTATION.VERTICAL) {
						scrollBarPosition.y += frameVelocity * Time.deltaTime;
					} else {
						scrollBarPosition.x -= frameVelocity * Time.deltaTime;
					}
					
					if (t >= 1.0f) {
						scrollVelocity = 0.0f;
					}
				}
				
				return;
				
			}
			
			Touch touch = Input.touches [0];
			bool isInRect = IsTouchInsideList (touch.position);
			
			// A press inside the list marks the item under the finger as a tap candidate and stops
			// any glide.
			if (touch.phase == TouchPhase.Began && isInRect) {
				selectedItemIndex = TouchToItemIndex (touch.position);
				previousDelta = 0.0f;
				scrollVelocity = 0.0f;
			} else if (touch.phase == TouchPhase.Canceled || !isInRect) {
				selectedItemIndex = -1;
				previousDelta = 0.0f;
			} else if (touch.phase == TouchPhase.Moved && isInRect) {
				
				if (orientation == ORIENTATION.VERTICAL) {
					
					// Steps over 5 px count as a drag and cancel the tap. Smaller jitter keeps the
					// tap and does not scroll.
					if (touch.deltaPosition.y > 5.0f || touch.deltaPosition.y < -5.0f) {
						selectedItemIndex = -1;
						previousDelta = touch.deltaPosition.y;
						scrollBarPosition.y += touch.deltaPosition.y;
					}


					// Size classes: 0 for no movement, ±1 under 20 px, ±2 from 20 px, ±3 beyond 70
					// px. For example, a step of 45 gives 2. A step of exactly +20 matches no
					// branch and leaves direction as it was.
					if (touch.deltaPosition.y == 0) {
						direction = 0;
					}
					
					if (touch.deltaPosition.y < 20) {
						if (touch.deltaPosition.y > 0) {
							direction = 1;
						}
					}
					
					
					if (touch.deltaPosition.y > 20) {
						direction = 2;
					}
					
					if (touch.deltaPosition.y > 70) {
						
						direction = 3;
					}
					
					
					if (touch.deltaPosition.y < 0) {
						if (touch.deltaPosition.y > -20) {
							direction = -1;
						}
					}
					
					
					if (touch.deltaPosition.y <= -20) {
						direction = -2;
					}
					
					if (touch.deltaPosition.y < -70) {
						direction = -3;
					}
					
					
				} else {
					
					if (touch.deltaPosition.x > 5.0f || touch.deltaPosition.x < -5.0f) {
						
						selectedItemIndex = -1;
						previousDelta = touch.deltaPosition.x;
						scrollBarPosition.x -= touch.deltaPosition.x;
						
					}



					if (touch.deltaPosition.x == 0) {
						direction = 0;
					}
					
					if (touch.deltaPosition.x < 20) {
						if (touch.deltaPosition.x > 0) {
							direction = 1;
						}
					}
					
					
					if (touch.deltaPosition.x > 20) {
						direction = 2;
					}
					
					if (touch.deltaPosition.x > 70) {
						
						direction = 3;
					}
					
					
					if (touch.deltaPosition.x < 0) {
						if (touch.deltaPosition.x > -20) {
							direction = -1;
						}
					}
					
					
					if (touch.deltaPosition.x <= -20) {
						direction = -2;
					}
					
					if (touch.deltaPosition.x < -70) {
						direction = -3;
					}
					
					
				}
				
			} else if (touch.phase == TouchPhase.Ended && isInRect) {
				
				// The candidate survived with no drag, so this is a tap.
				if (selectedItemIndex > -1) {
					Debug.Log ("Player selected row " + selectedItemIndex);
					
					
					
					onItemClicked (selectedItemIndex);
					scrollVelocity = 0.0f;
					previousDelta = 0.0f;
					direction=0;
					selectedItemIndex = -1;
					
					
					
					
				} else {
					// A release after a drag starts the glide. For example, direction 2 with a
					// 0.02 s frame gives 2 × 15 / 0.02 = 1500.
					scrollVelocity = direction * 15 / touch.deltaTime;
					timeTouchPhaseEnded = Time.time;
				}
			}	
			
			
		}
	}
	
	void OnGUI () {
		
		if (!AppController.isDialogue) {
			
			// Recomputed every GUI pass. IsTouchInsideList reads windowRect and
			// listVisibleInWindowSize, so touches are tested against the latest layout.
			windowRect = new Rect (AppController.getMWidth(windowPosition.x), AppController.getMHeight(windowPosition.y), AppController.getMWidth(windowSize.x), AppController.getMHeight(windowSize.y));
			listVisibleInWindowSize = new Vector2 (windowRect.width - (2.0f * AppController.getMWidth(listPadding.x)), windowRect.height - (2.0f * AppController.getMHeight(listPadding.y)));
			GUI.Window (scrollerId, windowRect, DoWindow, string.Empty, rowSelectedStyle);
			
		}
		
	}
	
	void DoWindow (int windowID)
	{
		Rect rList = new Rect (AppController.getMWidth(listPadding.x), AppController.getMHeight(listPadding.y), listVisibleInWindowSize.x, listVisibleInWindowSize.y);
		
		
	    // Prevents division by zero in the row count below.
	    if(parallelItems == 0){
			parallelItems = 1;
		}
		
		int totalRows = 0;
		int x = 0;
		
		// Ceiling division. For example, 7 items with 3 per row give 3 rows, the last row holding
		// one item.
		if (totalItems % parallelItems == 0) {
			totalRows = totalItems / parallelItems;
		} else {
			totalRows = totalItems / parallelItems + 1;
		}
		// Horizontal lists lay rows along x with parallelItems stacked on y; vertical lists do the
		// opposite.
		if (orientation == ORIENTATION.HORIZONTAL) {
			itemsIn_axis.x = totalRows;
			itemsIn_axis.y = parallelItems;
		} else {
			itemsIn_axis.x = parallelItems;
			itemsIn_axis.y = totalRows;
		}
		
		
		Rect rView;
		Vector2 viewSize;
		viewSize.x = itemsIn_axis.x * (itemSize.x + AppController.getMWidth(buttonMargin.x));
		viewSize.y = itemsIn_axis.y * (itemSize.y + AppController.getMHeight(buttonMargin.y));
		
		rView = new Rect (0.0f, 0.0f, viewSize.x, viewSize.y);
		
		// The returned position replaces the value Update changed, and later touches use it.
		scrollBarPosition = GUI.BeginScrollView (rList, scrollBarPosition, rView, false, false);

		rBtn = new Rect (AppController.getMWidth(buttonMargin.x), AppController.getMHeight(buttonMargin.y), itemSize.x, itemSize.y);


		if (isItemsLock) {
			// Padlock rect, a 40-unit square placed relative to the button's centre. It moves in
			// step with rBtn in the loop below.
			rLock = 
				new Rect (AppController.getMWidth(buttonMargin.x-20)+(rBtn.width/2), 
				          AppController.getMHeight(buttonMargin.y-20)+(rBtn.height/2), 
				          AppController.getMWidth (40), AppController.getMWidth(40));
		}
		
		for (int i=0; i < totalItems; i++) {
			// Only buttons that overlap the visible horizontal range are drawn. Their rects still
			// advance, so the layout stays the same.
			if (rBtn.xMax >= scrollBarPosition.x && rBtn.xMin <= scrollBarPosition.x + rList.width) {
				GUI.Button (rBtn, string.Empty, optionsSkin.customStyles [i]);

				if (isItemsLock) {

					if(checkUnlockButtonState(i)){

						GUI.Button (rLock, string.Empty, optionsSkin.customStyles [optionsSkin.customStyles.Length-1]);
					}
				}
			}
			// x is the cell's column; after the last column the cursor wraps to the start of the
			// next row, and the padlock keeps its place on the button.
			x = (int)(i % itemsIn_axis.x);

			if (x < itemsIn_axis.x - 1) {
				rBtn.x += itemSize.x + AppController.getMWidth(buttonMargin.x);

				if(isItemsLock){
					rLock.x += itemSize.x + AppController.getMWidth(buttonMargin.x);
				}
			} else {
				rBtn.x = AppController.getMWidth(buttonMargin.x);
				rBtn.y += itemSize.y + AppController.getMHeight(buttonMargin.y);

				if(isItemsLock){
					rLock.x = AppController.getMWidth(buttonMargin.x-20)+(rBtn.width/2);
					rLock.y += itemSize.y + AppController.getMHeight(buttonMargin.y);
				}
			}
			
		}
		
		GUI.EndScrollView ();
		
		
		
	}
	
	int TouchToItemIndex (Vector2 touchPos) {
		int row = -1;
		int col = -1;
		
		
		// Screen touch y grows upward and GUI y grows downward, so y is flipped before the scroll
		// and the offsets are applied.
		float y = Screen.height - touchPos.y;
		y += scrollBarPosition.y;
		y -= AppController.getMHeight(windowPosition.y);
		y -= AppController.getMHeight(listPadding.y);
		
		
		row = Mathf.FloorToInt (y / (itemSize.y + AppController.getMHeight(buttonMargin.y)));
		
		
		float x = touchPos.x;
		x += scrollBarPosition.x;
		x -= AppController.getMWidth(windowPosition.x);
		x -= AppController.getMWidth(listPadding.x);
		
		col = Mathf.FloorToInt (x / (itemSize.x + AppController.getMWidth(buttonMargin.x)));
		// Clamps to the last row and column. For example, with 3 columns, a touch at row 2, column
		// 1 gives index 2 × 3 + 1 = 7.
		row = Mathf.Min (row, (int)itemsIn_axis.y - 1);
		col = Mathf.Min (col, (int)itemsIn_axis.x - 1);
		
		return (row * (int)itemsIn_axis.x) + col;
	}
	
	bool IsTouchInsideList (Vector2 touchPos) {
		// Same y flip as in TouchToItemIndex, so the rect test uses GUI coordinates.
		Vector2 newPosition = new Vector2 (touchPos.x, Screen.height - touchPos.y);
		Rect rect = new Rect (AppController.getMWidth(listPadding.x) + windowRect.x, 
		                      AppController.getMHeight(listPadding.y) + windowRect.y, 
		                      listVisibleInWindowSize.x, listVisibleInWindowSize.y);
		
		
		return rect.Contains (newPosition);
	}
	
	void onItemClicked (int itemIndex) {

		// An empty cell of a part-filled last row has no item.
		if (itemIndex >= totalItems) {
			return;
		}

		if (isItemsLock) {
			if (AppController.IsSound){
			GetComponent<AudioSource>().Play();
			}
				// For a locked item, the remaining number of plays goes to dialogText before the
				// dialog is turned on, because its OnEnable builds the message. Setting isDialogue
				// freezes this list and the other buttons until btncross clears it.
				if (checkUnlockButtonState(itemIndex)) {
					
						dialogText.playCont = UnlockNumber[itemIndex] - AppController.gamePlayed;
						AppController.isDialogue = true;
						dialog.SetActive (true);

					} else {

						listener.SendMessage ("IndexRecieved", itemIndex);

						// Indexes 0–2 tick one of the three tasks that btnNext waits for. Index 3
						// only forwards the pick.
						if (index != 3) {
							tick [index].SetActive (true);
							btnNext.work_done [index] = true;
						}
					}
			
		} else {
			listener.SendMessage ("IndexRecieved", itemIndex);	
		}
		
	}
	
	bool checkUnlockButtonState (int indexNumber) {
		
		// An item is locked only if its index is DefaultUnlock or higher and plays are below its
		// threshold. For example, with DefaultUnlock 3, UnlockNumber[5]=4 and 2 games played, item
		// 5 is locked and the dialog asks for 2 more plays.
		if (UnlockNumber [indexNumber] > AppController.gamePlayed && indexNumber>=DefaultUnlock) {
			return true;
		}

		return false;
	}

}
