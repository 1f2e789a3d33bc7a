using UnityEngine;

public class LevelSwitch : MonoBehaviour
{
	// var for switch button's image sprite while clicking
	public Sprite clickedSprite;
	// var for switch button's original image sprite
	public Sprite originalSprite;
	// var for saving changed level number to be switched
	public int switchedLevelNumber;
    public bool isMainMenu;
	
   
    void Start()
	{
        // if mainmenu caching an interstitial
        if (isMainMenu)
        {
            Utility.CacheInterStitial();
        }
	}

	void Update()
	{   

		//at first, touching a button
		if(Utility.isClicked_2D(GetComponent<Collider2D>()))
		{
			// changing button's image
			GetComponent<SpriteRenderer>().sprite = clickedSprite;
			// playing button Sound Audio
            if (AppController.IsSound)
            {
                GetComponent<AudioSource>().Play();
            }
            // Clicked at 0.11 s runs after ChangeAgain at 0.1 s, so the original sprite is back
            // before the scene load.
            Invoke("Clicked", 0.11f);
            Invoke("ChangeAgain", 0.1f);
		}
	

	}
    void ChangeAgain()
    {
        GetComponent<SpriteRenderer>().sprite = originalSprite;
        
        
    }
    void Clicked()
    {
        if(isMainMenu)
        {
            // From the main menu a Static ad is requested as well, so a button there targeting
            // level 1 or 4 requests two ads.
            Utility.ShowAds(ChartboostSDK.CBLocation.Static);
        }
        if(switchedLevelNumber == 1)
        {
            Utility.ShowAds(ChartboostSDK.CBLocation.MainMenu);
        }
        if(switchedLevelNumber == 4)
        {
            Utility.ShowAds(ChartboostSDK.CBLocation.GameLoopEnd);
        }
        Application.LoadLevel(switchedLevelNumber);
    }
}
