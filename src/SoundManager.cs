/*
 * Keeps a single persistent audio manager that owns five AudioSources and a global sound on/off
 * setting. Awake keeps the first instance across scene loads, destroys later copies, and applies
 * the stored "sound_is" preference: 0 mutes the AudioListener and 1 unmutes it. When no preference
 * exists, it stores 1. Action_Sound_btn flips the setting and saves it. The Play methods either
 * replace the clip on a source or skip the request while that source is busy.
 */
using UnityEngine;


public class SoundManager : MonoBehaviour {


    public bool SoundON;
    public int sound_value_prefs;
    public  static bool IsLoaded;
    


    public AudioSource Vocal_AudioSource;  // assign
    public AudioSource Fx_AudioSource;     // assign
    public AudioSource Button_AudioSource; // assign
    public AudioSource BG_AudioSource;     // assign
    public AudioSource Extra_AudioSource;    
    


    public  AudioClip[] particles;
    public  AudioClip[] appreciationSounds;


	public static SoundManager _Instance;
     public static bool showMoreBtn=false;

    void Awake()
     {
         if(_Instance == null)
         {
             _Instance = this;
            DontDestroyOnLoad(gameObject);
            IsLoaded = true;
         }
     
         
         
         // A later copy destroys its object, but Destroy takes effect at the end of the frame, so
         // the preference code below still runs for it.
         if(_Instance != this)
         {
             Destroy(gameObject);
             
         }
        if (PlayerPrefs.HasKey("sound_is"))
        {

            sound_value_prefs = PlayerPrefs.GetInt("sound_is");
            
                // A stored value other than 0 or 1 leaves SoundON and the listener volume
                // unchanged.
                if (sound_value_prefs.Equals(0))
                {
                    SoundON = false;
                    AudioListener.volume = 0;
                    PlayerPrefs.SetInt("sound_is", 0);
                    PlayerPrefs.Save();

                }
                else if (sound_value_prefs.Equals(1))
                {
                    SoundON = true;
                    AudioListener.volume = 1;
                    PlayerPrefs.SetInt("sound_is", 1);
                    PlayerPrefs.Save();
                }
            
        }
        else
        {
            PlayerPrefs.SetInt("sound_is", 1);
            PlayerPrefs.Save();
            SoundON = true;
            AudioListener.volume = 1;
        }

       
        
     }

	// Use this for initialization
	void Start () 
    {
        
    }
    public void Action_Sound_btn()
        {

            if (SoundON == true)
            {
                SoundON = false;
                AudioListener.volume = 0;
                PlayerPrefs.SetInt("sound_is", 0);
                PlayerPrefs.Save();
            }
            else
            {
                SoundON = true;
                AudioListener.volume = 1;
                PlayerPrefs.SetInt("sound_is", 1);
                PlayerPrefs.Save();
                // Turning sound back on restarts background audio if it had stopped. Muting only
                // zeroes the listener volume and leaves sources playing.
                if (BG_AudioSource.isPlaying == false)
                {
                    BG_AudioSource.Play();
                }
            }
        }

    
   
    
    /// <summary>
    /// The force variants always switch to the new clip and cut off any clip in progress. The
    /// without-force variants drop the request while the source is playing.
    /// </summary>
    public void PlayingFxSoundsWithForce(AudioClip ADClip)
    {
        if (Fx_AudioSource.isPlaying == true)
        {
            Fx_AudioSource.Stop();
            Fx_AudioSource.clip = ADClip;
            Fx_AudioSource.Play();
        }
        else
        {
            Fx_AudioSource.clip = ADClip;
            Fx_AudioSource.Play();
        }
    }
    public void PlayingFxSoundsWithoutForce(AudioClip ADClip)
    {
        if (Fx_AudioSource.isPlaying == false)
        {
            Fx_AudioSource.clip = ADClip;
            Fx_AudioSource.Play();
        }
    }


    public void PlayVocalForceWithForce(AudioClip VocalClip)
    {
        if (Vocal_AudioSource.isPlaying == true)
        {
            Vocal_AudioSource.Stop();
            Vocal_AudioSource.clip = VocalClip;
            Vocal_AudioSource.Play();
        }
        else
        {
            Vocal_AudioSource.clip = VocalClip;
            Vocal_AudioSource.Play();
        }
    }
    public void PlayVocalForceWithoutForce(AudioClip VocalClip)
    {
        if (Vocal_AudioSource.isPlaying == false)
        {
            Vocal_AudioSource.clip = VocalClip;
            Vocal_AudioSource.Play();
        }
    }

    /// <summary>
    /// Always replaces whatever the extra source is playing.
    /// </summary>
    public void PlayExtraSounds(AudioClip ExtraSounds)
    {
        Extra_AudioSource.clip = ExtraSounds;
        Extra_AudioSource.Play();
    }
}
