/*
 * Lets the player drag this object by touch: a press on its collider records the start position
 * and the touch offset, the object then follows the touch, and on release it asks the receiver
 * whether it hit the marker before snapping back. Touches are ignored while a dialogue is open,
 * unless isdialoge is set. The indicator and the tutorial helper are shown during the drag and
 * hidden on release, but the helper stays visible after a successful drop.
 */
using UnityEngine;

public class genericDrag : MonoBehaviour {
    public bool needIndicator;
    public GameObject Indicator;
    public bool isdialoge;
    public bool detected;
    Vector3 initialPosition;
    public GameObject Listner;
    Vector2 offset;
    public Sprite dragSprite;

    public bool listnerChk;

    public bool istutorial;
    public GameObject helper;

    public MarkerListner reciever;
    bool droppedOnMarker;
    
	// Use this for initialization
	void Awake () {
        // The animator stays off until Update finds the collider enabled.
        gameObject.GetComponent<Animator>().enabled = false;
        if (listnerChk)
        {
            Listner = GameObject.Find("teeth");
        }
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (gameObject.GetComponent<Collider2D>().enabled)
        {
            if (!gameObject.GetComponent<Animator>().enabled)
            {
                gameObject.GetComponent<Animator>().enabled = true;
            }
        }
        if (Utility.isTouched())
        {
            if (!AppController.isDialogue || isdialoge)
            {
                if (Utility.isClicked_2D(GetComponent<Collider2D>())&&!detected)
                {
                    initialPosition = gameObject.transform.position;
                    if(needIndicator)
                    {
                        Indicator.SetActive(true);
                    }
                    if(istutorial)
                    {
                        helper.SetActive(true);
                    }
                    // Keeping the offset stops the object jumping to centre under the finger; for
                    // example, an object at (2,1) touched at (1.5,1) gives offset (0.5,0), so it
                    // keeps that gap while following.
                    offset = new Vector2(gameObject.transform.position.x - Utility.getPositionVector2().x
                        , gameObject.transform.position.y - Utility.getPositionVector2().y);
                    detected = true;
                    gameObject.GetComponent<SpriteRenderer>().sprite = dragSprite;
                }
                if (detected)
                {
                    gameObject.transform.position = new Vector3(Utility.getPositionVector2().x + offset.x,
                          Utility.getPositionVector2().y + offset.y, transform.position.z);
                   
                }
                if (Utility.getTouched_Phase2D(0) == TouchPhase.Ended && detected)
                {
                    // The object always returns to initialPosition, hit or miss, so only the
                    // receiver shows the result of a successful drop.
                    droppedOnMarker = reciever.MessageRecieved2();
                    transform.position = initialPosition;
                    detected = false;
                    if (needIndicator)
                    {
                        Indicator.SetActive(false);
                    }
                    if (istutorial && !droppedOnMarker)
                    {
                        helper.SetActive(false);
                    }
                }
            }
        }
	}
    void Fun()
    {
        gameObject.GetComponent<SpriteRenderer>().enabled = true;
    }
    
}
