/*
 * Shows the race-type menu, whose four buttons lead to single race, career, options or back to the
 * main scene. The first two also save the chosen mode under RaceType and raise a loading overlay.
 * On wake, the menu shows an interstitial at most once per run, guarded by a static flag on
 * MainScript, and makes sure menu music is playing and fading in when music is enabled.
 */
using UnityEngine;

[System.Serializable]
public class SelectRaceTypeScript : MonoBehaviour {

 private float sw;
 private float sh;
 public Texture TextureBackgroundImage;
 public Texture TextureCarImage;
 public Texture TextureGameNameImage;
 public GUIStyle StyleButtonSingleRace;
 public GUIStyle StyleButtonCareer;
 public GUIStyle StyleButtonOptions;
 public GUIStyle StyleButtonBack;
 
 public AudioSource ClickSoundAudioSource;
 
 private bool LoadingScreenOn = false;
 public Texture TextureLoadingScreen;
 
 void OnGUI () {
  sw = Screen.width;
  sh = Screen.height;
  
  GUI.DrawTexture(new Rect(0,0,sw,sh), TextureBackgroundImage);
  GUI.DrawTexture(new Rect(sw*0.12f, sh*0,sw*0.45f, sh*0.45f), TextureGameNameImage);
  GUI.DrawTexture(new Rect(sw*0.08f, sh*0.19f,sw*0.45f, sh*0.7f), TextureCarImage);
  
  
  // Sizes are fractions of the screen, and the four buttons share one column spaced 14% of the
  // height apart.
  float ButtonWidth = 0.25f, ButtonHeight = 0.16f;
  //button 1
  if (GUI.Button (new Rect(sw*0.6f,sh*0.2f,sw*ButtonWidth,sh*ButtonHeight), "", StyleButtonSingleRace)) {
   if(PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying)  ClickSoundAudioSource.Play();
      PlayerPrefs.SetString("RaceType", "SingleRace");
      
   LoadingScreenOn = true;
   Application.LoadLevel("SingleRace");   
  }  
  
  //button 2
  if (GUI.Button (new Rect(sw*0.6f,sh*0.34f,sw*ButtonWidth,sh*ButtonHeight), "", StyleButtonCareer)) {
   if(PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying)  ClickSoundAudioSource.Play();      
      PlayerPrefs.SetString("RaceType", "Career");
      
      LoadingScreenOn = true;
      Application.LoadLevel("Career");
   
  } 
  
  //button 3
  if (GUI.Button (new Rect(sw*0.6f,sh*0.48f,sw*ButtonWidth,sh*ButtonHeight), "", StyleButtonOptions)) {
   if(PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying)  ClickSoundAudioSource.Play();
   Application.LoadLevel("Options");   
  } 
  
  //button 4
  if (GUI.Button (new Rect(sw*0.6f,sh*0.62f,sw*ButtonWidth,sh*ButtonHeight), "", StyleButtonBack)) {
   if(PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying)  ClickSoundAudioSource.Play();
    
   Application.LoadLevel("Main");          
  } 
  
  // The overlay sits above the other GUI through its lower depth until no scene load is in
  // progress.
  if(LoadingScreenOn){
   GUI.depth = -10;                       
   GUI.Box(new Rect((Screen.width - TextureLoadingScreen.width) / 2, (Screen.height - TextureLoadingScreen.height) / 2, 
                     TextureLoadingScreen.width, TextureLoadingScreen.height), TextureLoadingScreen);
  }
  
  if(!Application.isLoadingLevel)  LoadingScreenOn = false;
 }
 
 void Awake() {
  if(!MainScript.InterstitialShownInSelectRaceType){
   MainScript.InterstitialShownInSelectRaceType = true;
   
   if(AdMobAndroid.isInterstitalReady())
    AdMobAndroid.displayInterstital();
  }
  
  // A stopped track starts at volume 0 and then fades in, so it does not start loudly. A track
  // that is already playing is faded only while it is below the jukebox's maximum volume.
  if(PlayerPrefs.GetInt("MusicOn", 1) != 0){
   if (JukeboxScript.instance != null){
    if (JukeboxScript.instance.AudioSourceMenuBackgroundMusic.isPlaying) {  
     float MaxVolume = JukeboxScript.instance.MaxBackgroundMusicVolume;               
     if(JukeboxScript.instance.AudioSourceMenuBackgroundMusic.volume < MaxVolume)  StartCoroutine(JukeboxScript.instance.FadeMenuBackgroundMusicIn());                        
        
    } else if(!JukeboxScript.instance.AudioSourceMenuBackgroundMusic.isPlaying){
     JukeboxScript.instance.Play();
     JukeboxScript.instance.AudioSourceMenuBackgroundMusic.volume = 0;
     StartCoroutine(JukeboxScript.instance.FadeMenuBackgroundMusicIn());
    }
    
        
   }
  }
 }
}
