/*
 * Plays looping background music at 0.8 volume on an object that survives scene loads; the static
 * AudioBegin flag lets only the first instance create it, and only while music is enabled.
 */
using UnityEngine;

public class SoundInit : MonoBehaviour {
    public static bool AudioBegin = false;
    public AudioClip SoundClip;

    private AudioSource SoundSource;

    void Awake()
    {
        if(AppController.music && !AudioBegin)
        {
            DontDestroyOnLoad(gameObject);
            SoundSource = gameObject.AddComponent<AudioSource>();
            SoundSource.loop = true;
            SoundSource.clip = SoundClip;
            SoundSource.volume = 0.8f;
            SoundSource.Play();
            AudioBegin = true;
        }
        
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
