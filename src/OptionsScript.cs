/*
 * Draws the options screen: music and sound toggles, and a back button to the PreSelectLevel
 * scene. Each toggle's background texture doubles as its on/off state. Awake sets each toggle's
 * texture from PlayerPrefs and resumes the menu-music fade. On each click, OnGUI flips the texture
 * and the stored value together; for music it also pauses or plays the shared jukebox.
 */
using System;
using UnityEngine;

[Serializable]
public class OptionsScript : MonoBehaviour
{

	private float sw;
	private float sh;
	
	public Texture TextureBackgroundImage;
	
	public Texture TextureOptionsImage;
	public Texture TextureOnImage;
	public Texture TextureOffImage;
	public Texture TextureMusic;
	public Texture TextureSound;
	public Texture TextureTiltOn;
	public Texture TextureTiltOff;
	public Texture TextureWheelOn;
	public Texture TextureWheelOff;
	
	public GUIStyle StyleButtonBack;
	public GUIStyle StyleButtonMusic;
	public GUIStyle StyleButtonSound;
	
	public AudioSource ClickSoundAudioSource;
	
	private bool LoadingScreenOn;
	public Texture TextureLoadingScreen;
	
	public void OnGUI()
	{
		
		// SCREEN INIT SECTION
		
		sw = Screen.width;
		sh = Screen.height;
	
		// BACKGROUND SECTION
		
		// background texture
		GUI.DrawTexture (new Rect (0, 0, sw, sh), TextureBackgroundImage);
		
		// options title texture
		GUI.DrawTexture (new Rect (sw*0.325f, sh*0, sw*0.36f, sh*0.17f), TextureOptionsImage);
		
		// variables for precent texture size
		float musicTextLocationX = 0.23f;
		float optionsTextWidth = 0.20f;
		float optionsTextHeight = 0.1f;
		
		// background texture for music text
		GUI.DrawTexture (new Rect (sw*musicTextLocationX, sh*0.22f, sw*optionsTextWidth, sh*optionsTextHeight), TextureMusic); // title texture
		
		// background texture for sound text
		GUI.DrawTexture (new Rect (sw*musicTextLocationX, sh*0.35f, sw*optionsTextWidth, sh*optionsTextHeight), TextureSound); // title texture
		
		// music switch button
		if(GUI.Button(new Rect(sw*(musicTextLocationX+0.19f), sh*0.20f, sw*0.07f, sh*0.14f), string.Empty, StyleButtonMusic))
		{
			
			if(PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
			
			// The current background texture is the toggle's state; if it matches neither the On
			// nor the Off texture, a click only plays the sound.
			if(StyleButtonMusic.normal.background == TextureOnImage)
			{
				
				StyleButtonMusic.normal.background = (Texture2D)TextureOffImage;
				// Storing 0 makes MainScript and this screen's Awake skip resuming music on later
				// loads.
				PlayerPrefs.SetInt("MusicOn", 0);
				
				if(JukeboxScript.instance != null) JukeboxScript.instance.Pause();
				
			}
			
			else if(StyleButtonMusic.normal.background == TextureOffImage)
			{
				
				StyleButtonMusic.normal.background = (Texture2D)TextureOnImage;
				PlayerPrefs.SetInt("MusicOn", 1);	
				
				if(JukeboxScript.instance != null) JukeboxScript.instance.Play();
				
			}
			
		}
		
		// sound switch button
		if(GUI.Button(new Rect(sw*(musicTextLocationX+0.19f), sh*0.33f, sw*0.07f, sh*0.14f), string.Empty, StyleButtonSound))
		{
			
			if(PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
			
			if(StyleButtonSound.normal.background == TextureOnImage)
			{
				
				StyleButtonSound.normal.background = (Texture2D)TextureOffImage;
				// SFX 0 silences every click sound guarded by the SFX check, including this
				// screen's own.
				PlayerPrefs.SetInt("SFX", 0);	
				
			}
			
			else if(StyleButtonSound.normal.background == TextureOffImage)
			{
				
				StyleButtonSound.normal.background = (Texture2D)TextureOnImage;
				PlayerPrefs.SetInt("SFX", 1);	
				
			}
			
		}
		
		// back button
		if(GUI.Button(new Rect(sw*0.60f, sh*0.62f, sw*0.15f, sh*0.13f), string.Empty, StyleButtonBack))
		{
			
			if(PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
			
			// LOAD PRESELECTLEVEL SCREEN
			Application.LoadLevel("PreSelectLevel");
			
		}
		
		// LOADING SCREEN SECTION
		
		if(LoadingScreenOn)
		{
		
			GUI.depth = -10;
			
			// Centred at the texture's native pixel size using integer arithmetic.
			GUI.Box(new Rect((Screen.width - TextureLoadingScreen.width)/2,(Screen.height - TextureLoadingScreen.height)/2,TextureLoadingScreen.width, TextureLoadingScreen.height), TextureLoadingScreen);
		
		}
		
		// Cleared on any pass where no level is loading, so the overlay shows only during a load.
		if(!Application.isLoadingLevel)	LoadingScreenOn = false;
		
	}
	
	public void Awake()
	{
		
		// MUSIC SECTION
		
		if(PlayerPrefs.GetInt("MusicOn", 1) != 0 && JukeboxScript.instance != null)
			if(JukeboxScript.instance.AudioSourceMenuBackgroundMusic.isPlaying == true)
			{
			
				float maxBackgroundMusicVolume = JukeboxScript.instance.MaxBackgroundMusicVolume;
			
				// The fade starts only when music is on, the jukebox exists, its menu track is
				// playing and its volume is below the maximum.
				if( !(JukeboxScript.instance.AudioSourceMenuBackgroundMusic.volume >= maxBackgroundMusicVolume) ) StartCoroutine(JukeboxScript.instance.FadeMenuBackgroundMusicIn());
		
			}
		
		// Sets the starting texture so the equality tests in OnGUI match one of their two
		// branches.
		if(PlayerPrefs.GetInt("MusicOn", 1) != 0) StyleButtonMusic.normal.background = (Texture2D)TextureOnImage;
		else if(PlayerPrefs.GetInt("MusicOn", 1) == 0) StyleButtonMusic.normal.background = (Texture2D)TextureOffImage;
		
		// SOUND SECTION
		
		if(PlayerPrefs.GetInt("SFX", 1) != 0) StyleButtonSound.normal.background = (Texture2D)TextureOnImage;
		else StyleButtonSound.normal.background = (Texture2D)TextureOffImage;
		
	}
	
} // END my class
