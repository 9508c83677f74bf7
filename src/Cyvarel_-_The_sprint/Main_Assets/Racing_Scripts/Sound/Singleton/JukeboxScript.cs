using UnityEngine;
using System.Collections;

[System.Serializable]
public class JukeboxScript : MonoBehaviour{
	[System.NonSerialized]
	public static JukeboxScript instance;

	public float MaxBackgroundMusicVolume;
	public AudioSource AudioSourceMenuBackgroundMusic;
	
	/// <returns>
	/// JukeboxScript
	/// </returns>
	public static JukeboxScript  GetInstance (  ){
		return instance;
	}

	public virtual void Awake ()
	{
		if (instance != null && instance != this) 
		{
			Destroy(this.gameObject);
		}
		else
		{
			// Avoid destroying it on load so there is only one instance during the application
			instance = this;
			DontDestroyOnLoad (this.gameObject);
			MaxBackgroundMusicVolume = 0.2f;
		}
	}

	public virtual void Play ()
	{
		if(!AudioSourceMenuBackgroundMusic.isPlaying) AudioSourceMenuBackgroundMusic.Play();
	}

	public virtual void Pause ()
	{
		AudioSourceMenuBackgroundMusic.Pause();
	}

	/// <summary>
	/// ffades in the background music from a while to  the max volume of the background music on its current volume
	/// </summary>
	/// <returns>
	/// The menu background music in.
	/// </returns>
	public virtual IEnumerator  FadeMenuBackgroundMusicIn (  )
	{
		float currentBackgroundMusicVolume = instance.AudioSourceMenuBackgroundMusic.volume;
		float maxVolume = MaxBackgroundMusicVolume;
		float fadeSpeed = 0.001f;
		
		for(float i = currentBackgroundMusicVolume; instance.AudioSourceMenuBackgroundMusic.volume < maxVolume; i+=fadeSpeed)
		{
			instance.AudioSourceMenuBackgroundMusic.volume =i;
			yield return null;
		}
	}

}
