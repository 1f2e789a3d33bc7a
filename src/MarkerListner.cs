/*
 * Acts as a drop target for a dragged object. When a drop lands on this object's collider bounds,
 * the marker is hidden, this sprite is shown and an animation starts. After 2.3 seconds, the
 * cutter collider is enabled and the object found as "milkTutorial" in Awake is told to change its
 * image.
 */
using UnityEngine;

public class MarkerListner : MonoBehaviour {

    public GameObject marker;
    public Animator markerAnimator;
    
    public bool SoundChk;
    GameObject milkTutorial;
    public Collider2D cutterCollider;
    public Animator cutterTutorial;
    public bool soundChk2 = false;
	// Use this for initialization
	void Awake () {
        milkTutorial = GameObject.Find("milkTutorial");
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void MessageRecieved()
    {
    }
    public bool MessageRecieved2()
    {
        // The two collider bounds are compared as boxes, so any overlap counts as a hit; the
        // return value tells the dragging caller whether the drop landed here.
        if (gameObject.GetComponent<Collider2D>().bounds.Intersects(marker.GetComponent<Collider2D>().bounds))
        {
            marker.SetActive(false);
            if (soundChk2 && AppController.IsSound)
            {
                GetComponent<AudioSource>().Play();
            }
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            markerAnimator.SetTrigger("start");
            Invoke("Fun", 2.3f);
            return true;
        }
        return false;
    }
    void Deactive()
    {
        gameObject.SetActive(false);
    }
    void CallDeActive()
    {
        Invoke("Deactive", 1f);
    }
    /// <summary>
    /// Runs from the delayed Invoke after a successful drop.
    /// </summary>
    void Fun()
    {
         cutterCollider.enabled = true;
        if (SoundChk)
        {
            GetComponent<AudioSource>().Stop();
        }
        milkTutorial.SendMessage("changeImage");
    }
    void startSound()
    {   
        if(SoundChk)
        {
            if (AppController.IsSound)
            {
                GetComponent<AudioSource>().Play();
            }
        }
    }
}
