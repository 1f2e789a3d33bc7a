using UnityEngine;

/// <summary>
/// The listener of an ItemButtonScroller2: a chosen item's sprite goes onto the DragableItems.
/// </summary>
public class ItemListener : MonoBehaviour {

	/// <summary>
	/// One sprite per list item, in the list's order.
	/// </summary>
	public Sprite[] itemSprites;
	public DragableItems dragableItems;

	void IndexRecieved (int index) {
		dragableItems.spriteChanging (itemSprites [index]);
	}
}
