/*
 * Runs the track-selection screen: arrow buttons cycle through tracks, and Play loads the chosen
 * track's scene if it is unlocked or else switches the info strip to a locked message. Awake must
 * run before OnGUI, because it reads the race mode and chosen track from saved settings and builds
 * the per-track lock list that drawing and Play both index. Each change of track is written back
 * to PlayerPrefs under ChosenTrack.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SelectTrackScript : MonoBehaviour {
	
 private float sw;
 private float sh;
 public GUITexture GUITextureBackgroundImage;
 public Texture TextureHeaderSelectTrackImage;
 public GUIStyle StyleButtonLeftArrow;
 public GUIStyle StyleButtonRightArrow;
 public GUIStyle StyleButtonSelectTrack;
 public GUIStyle StyleButtonBack;
 public GUIStyle StyleButtonPlay;
 
 public AudioSource ClickSoundAudioSource;
  
 public int RaceMode;
 
 private bool LoadingScreenOn = false;
 public Texture TextureLoadingScreen;
 public List<Texture> ListOfTrackTextures = new List<Texture>();
 public int ChosenTrackIndex;
 public List<Texture> ListOfInfoBoardTextures = new List<Texture>();
 /// <summary>
 /// Holds one entry per track, 0 for unlocked and 1 for locked; the value also picks the lock icon
 /// from ListOfLockTextures.
 /// </summary>
 public List<int> ListOfInfoAboutTrackLocked = new List<int>();
 public List<Texture> ListOfLockTextures = new List<Texture>();
 public List<Texture> ListOfInfoTextures = new List<Texture>();
 /// <summary>
 /// A value of 0 shows the default info strip and 1 the locked-track message set by Play; the
 /// arrows reset it to 0.
 /// </summary>
 public int InfoTextureIndex;
 
 void OnGUI () {
  sw = Screen.width;
  sh = Screen.height;
  
  // Stretches the background to the current screen size on every frame.
  Rect BackgroundInset = GUITextureBackgroundImage.pixelInset;  BackgroundInset.width = sw;  BackgroundInset.height = sh;  GUITextureBackgroundImage.pixelInset = BackgroundInset;
  GUI.DrawTexture(new Rect(sw*0.325f, sh*0,sw*0.36f, sh*0.17f), TextureHeaderSelectTrackImage);
  GUI.DrawTexture(new Rect(sw*0.06f, sh*0.15f,sw*0.3f, sh*0.5f), ListOfInfoBoardTextures[RaceMode]);
  GUI.DrawTexture(new Rect(sw*0.39f, sh*0.6f,sw*0.7f, sh*0.07f), ListOfInfoTextures[InfoTextureIndex]);
  GUI.DrawTexture(new Rect(sw*0.615f, sh*0.2f,sw*0.05f, sh*0.085f), ListOfLockTextures[ListOfInfoAboutTrackLocked[ChosenTrackIndex]]);
  GUI.DrawTexture(new Rect(sw*0.55f, sh*0.31f,sw*0.18f, sh*0.28f), ListOfTrackTextures[ChosenTrackIndex]);    
  
  
  float ButtonWidth = 0.25f, ButtonHeight = 0.16f;
  float ArrowButtonWidth = 0.14f, ArrowButtonHeight = 0.16f;
  if (GUI.Button (new Rect(sw*0.05f,sh*0.66f,sw*ButtonWidth,sh*ButtonHeight), "", StyleButtonBack)) {
   if(PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying)  ClickSoundAudioSource.Play();      
    Application.LoadLevel("SingleRace");
  }
  
   if (GUI.Button (new Rect(sw*0.35f,sh*0.36f,sw*ArrowButtonWidth,sh*ArrowButtonHeight), "", StyleButtonLeftArrow)) {
   if(PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying)  ClickSoundAudioSource.Play();           
     InfoTextureIndex = 0;
      
     ShowNextTrackObjectOnTheLeft();
   } 
    
  if (GUI.Button (new Rect(sw*0.8f,sh*0.36f,sw*ArrowButtonWidth,sh*ArrowButtonHeight), "", StyleButtonRightArrow)) {
   if(PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying)  ClickSoundAudioSource.Play(); 
   InfoTextureIndex = 0;     
   ShowNextTrackObjectOnTheRight();
  } 

  
  if (GUI.Button (new Rect(sw*0.69f,sh*0.66f,sw*ButtonWidth,sh*ButtonHeight), "", StyleButtonPlay)) {
   if(PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying)  ClickSoundAudioSource.Play(); 
   // A locked track stays on this screen and only switches the info strip.
   if(ListOfInfoAboutTrackLocked[ChosenTrackIndex] == 0) {
    if (JukeboxScript.instance != null) {  
     JukeboxScript.instance.Pause();            
    } 
    
    LoadingScreenOn = true;
    // Track scenes are named by their index.
    Application.LoadLevel(ChosenTrackIndex.ToString());   
   }else{
    InfoTextureIndex = 1;     
   }   
  }
  if(LoadingScreenOn){
   GUI.depth = -10;                       
   GUI.Box(new Rect((Screen.width - TextureLoadingScreen.width) / 2, (Screen.height - TextureLoadingScreen.height) / 2, 
                     TextureLoadingScreen.width, TextureLoadingScreen.height), TextureLoadingScreen);
  }
  
  if(!Application.isLoadingLevel)  LoadingScreenOn = false;
 }
 
 void Awake() {
  sw = Screen.width;
  sh = Screen.height;
  // RaceMode indexes ListOfInfoBoardTextures, so that list needs an entry for each RaceModeType
  // value in use.
  RaceMode = PlayerPrefs.GetInt("RaceMode", RaceModeType.Normal);//choose in awake
  // Brings a saved index into range: with 4 tracks, a stored 6 becomes 2.
  ChosenTrackIndex = PlayerPrefs.GetInt("ChosenTrack", 0) % ListOfTrackTextures.Count;//SelectLevel holds more tracks
  PlayerPrefs.SetInt("ChosenTrack", ChosenTrackIndex);
  // The first two tracks are always unlocked, and any other track counts as locked (1) when
  // nothing is saved.
  PlayerPrefs.SetInt("Track0Locked", 0);
  PlayerPrefs.SetInt("Track1Locked", 0);
  
  for (int i = 0; i < ListOfTrackTextures.Count; i++)  ListOfInfoAboutTrackLocked.Add(PlayerPrefs.GetInt("Track" + i.ToString() + "Locked", 1));
 }
 
 public virtual void ShowNextTrackObjectOnTheLeft(){
  // Wraps from the first track to the last.
  if(ChosenTrackIndex == 0) ChosenTrackIndex = ListOfTrackTextures.Count - 1;
  else                      ChosenTrackIndex--;
  PlayerPrefs.SetInt("ChosenTrack", ChosenTrackIndex);
 }
 
 public virtual void ShowNextTrackObjectOnTheRight(){
  // Wraps from the last track back to the first.
  if(ChosenTrackIndex == ListOfTrackTextures.Count - 1) ChosenTrackIndex = 0;
  else											          ChosenTrackIndex++;
  PlayerPrefs.SetInt("ChosenTrack", ChosenTrackIndex);
 }
}

/// <summary>
/// Integer values for the saved RaceMode setting, also used as indices into the info board
/// textures.
/// </summary>
[System.Serializable]
public class RaceModeType {
 [System.NonSerialized]
 public static int Normal = 0;
 [System.NonSerialized]
 public static int TimeTrial = 1;
 [System.NonSerialized]
 public static int Elimination = 2;
}
