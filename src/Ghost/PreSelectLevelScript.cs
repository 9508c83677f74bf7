/*
 * Draws a menu screen in every GUI pass: background and title art, three buttons that load the
 * level-select, options or main scene, a loading overlay, and a clickable ad tile. The tile takes
 * its image and its address from two lists at the shared MyAdIndex, so their entries pair up by
 * position. OnGUI starts two coroutines behind flags. One steps MyAdIndex on a timer. The other
 * sets RotationAngle, which OnGUI applies to the tile to make it wobble. Awake fills the address
 * list and starts or fades in menu music through the JukeboxScript instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class PreSelectLevelScript : MonoBehaviour {

   private float sw; //shortcut for screen width
   private float sh; //shortcut for screen height

   public Texture TextureBackgroundImage;
   public Texture TextureCarImage;
   public Texture TextureGameNameImage;
   public GUIStyle StyleButtonLevels;
   public GUIStyle StyleButtonOptions;
   public GUIStyle StyleButtonBack;
   public AudioSource ClickSoundAudioSource;

   /// <summary>
   /// Set by the level-select button and cleared in any GUI pass where no level is loading, so the
   /// overlay shows only while that load is pending.
   /// </summary>
   private bool LoadingScreenOn = false;
   public Texture TextureLoadingScreen;

   private bool ShowMyAd = true;
   public GUIStyle StyleButtonEmpty;
   public Texture TextureAdHeaderImage;
   /// <summary>
   /// CalledJiggleMyAd and CalledGetMyAdIndex are true while their coroutine runs. OnGUI runs
   /// several times per frame, so without these flags each pass would start another copy.
   /// </summary>
   public bool CalledJiggleMyAd = false;
   private float RotationAngle = 0f;
   public List<Texture> ListOfMyAdImages = new List<Texture>();
   public List<string> ListOfMyGameAddresses = new List<string>();
   public bool CalledGetMyAdIndex = false;
   public bool CalledGetMyAdIndexFirstTime = false;
   public int MyAdIndex = 0; //last index in ListOfMyAdImages to be shown
   public int myAdChangingFrequency = 4; //how often ad changes in ListOfMyAdImages

    void OnGUI () {
      sw = Screen.width;
      sh = Screen.height;

      GUI.DrawTexture(new Rect(0,0,sw,sh), TextureBackgroundImage);
      GUI.DrawTexture(new Rect(sw*0.08f,sh*0.01f,sw*0.45f,sh*0.4f), TextureGameNameImage);
      GUI.DrawTexture(new Rect(sw*0.12f,sh*0.22f,sw*0.45f,sh*0.70f), TextureCarImage);

      float buttonWidth = 0.15f;
      float buttonHeight = 0.13f;
      float widthShift = 0.555f;

      if (GUI.Button(new Rect(sw*widthShift,sh*0.31f,sw*buttonWidth,sh*buttonHeight),string.Empty,StyleButtonLevels)) 
      {
         // SFX defaults to 1, so the click plays unless the setting was stored as 0. A click that
         // is already sounding is not restarted.
         if (PlayerPrefs.GetInt("SFX",1) != 0 && !ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
         LoadingScreenOn = true;
         Application.LoadLevel("SelectLevel");
      }
      if (GUI.Button(new Rect(sw*widthShift,sh*0.43f,sw*buttonWidth,sh*buttonHeight),string.Empty,StyleButtonOptions)) 
      {
         if (PlayerPrefs.GetInt("SFX",1) != 0 && !ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
         Application.LoadLevel("Options");
      }
      if (GUI.Button(new Rect(sw*widthShift,sh*0.55f,sw*buttonWidth,sh*buttonHeight),string.Empty,StyleButtonBack)) 
      {
         if (PlayerPrefs.GetInt("SFX",1) != 0 && !ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
         Application.LoadLevel("Main");
      }   

      if (LoadingScreenOn) {
         GUI.depth = -10;
         // The overlay is centred in pixels: with an 800 by 480 screen and a 400 by 200 texture it
         // sits at (200, 140).
         GUI.Box(new Rect((Screen.width - TextureLoadingScreen.width)/2, (Screen.height - TextureLoadingScreen.height)/2, TextureLoadingScreen.width, TextureLoadingScreen.height),TextureLoadingScreen);
      }

      if (!Application.isLoadingLevel) LoadingScreenOn = false;

      //ad drawing
      if (ShowMyAd) 
      {
         float textureWidth = sw*0.75f;
         float textureHeight = sh*0.25f;
         float adWidth = sw*0.12f;
         float adHeight = sh*0.21f;

         // The header sits just above and to the left of the ad tile, at 0.73 of the width and
         // 0.12 of the height.
         GUI.DrawTexture(new Rect(textureWidth-sw*0.02f,textureHeight-sh*0.13f,sw*0.16f,sh*0.14f), TextureAdHeaderImage); //DrawTexture needs texture to show

         if (!CalledGetMyAdIndex) StartCoroutine(GetMyAdIndex());
         // An invisible button over the tile opens the address at the same index as the image
         // shown.
         if (GUI.Button(new Rect(textureWidth,textureHeight,adWidth,adHeight),string.Empty,StyleButtonEmpty))
            Application.OpenURL(ListOfMyGameAddresses[MyAdIndex]);

         Vector2 textureCenter = new Vector2(textureWidth+sw*0.12f/2.0f, textureHeight+sh*0.21f/2.0f);
         if (!CalledJiggleMyAd) StartCoroutine(JiggleMyAd());

         // The pivot is the tile's centre, at 0.81 of the width and 0.355 of the height. The ad
         // image is drawn last, so only it is turned.
         GUIUtility.RotateAroundPivot(RotationAngle, textureCenter);
         GUI.DrawTexture(new Rect(textureWidth,textureHeight,adWidth,adHeight),ListOfMyAdImages[MyAdIndex],ScaleMode.ScaleToFit,true);
      }
      //end of ad drawing
   }

   /// <summary>
   /// On the first run it picks a random start in 0 to Count-1. After that it steps forward with
   /// wraparound, so with three images index 2 goes to 0. The flag is cleared after the wait, so
   /// the next GUI pass starts a new run and the image changes about every myAdChangingFrequency
   /// seconds.
   /// </summary>
   IEnumerator GetMyAdIndex() 
   {
      CalledGetMyAdIndex = true;
      if (!CalledGetMyAdIndexFirstTime) 
      {
         CalledGetMyAdIndexFirstTime = true;
         MyAdIndex = Random.Range(0,ListOfMyAdImages.Count);  
      }
      else 
      {
         MyAdIndex = MyAdIndex+1;
         if (MyAdIndex > ListOfMyAdImages.Count-1) MyAdIndex = 0;
      }
      yield return new WaitForSeconds(myAdChangingFrequency);
      CalledGetMyAdIndex = false;
   }

   //fast jiggle every few seconds
   IEnumerator JiggleMyAd() 
   {
      float rotationValue = 1.7f;
      float yieldTime = 0.125f;

      CalledJiggleMyAd = true;

      RotationAngle = 0;
      yield return new WaitForSeconds(yieldTime*5);
      RotationAngle = rotationValue;
      yield return new WaitForSeconds(yieldTime);

      RotationAngle = -rotationValue;
      yield return new WaitForSeconds(yieldTime);

      RotationAngle = rotationValue;
      yield return new WaitForSeconds(yieldTime);

      RotationAngle = -rotationValue;
      yield return new WaitForSeconds(yieldTime);

      RotationAngle = rotationValue;

      CalledJiggleMyAd = false;
   }

   void Awake()  
   {
      // Order matters: the address at each position opens when the ad image at the same position
      // is shown.
      ListOfMyGameAddresses.Add("market://details?id=com.telnevo.motorcyclechallenge");
      ListOfMyGameAddresses.Add("market://details?id=com.telnevo.rallycross");
      ListOfMyGameAddresses.Add("market://details?id=com.telnevo.racingrc");

      if (PlayerPrefs.GetInt("MusicOn",1) != 0 && JukeboxScript.instance != null)
      {
         // Music that is already playing is faded up only if it is below the jukebox's maximum
         // volume.
         if (JukeboxScript.instance.AudioSourceMenuBackgroundMusic.isPlaying) 
         {
            float myMaxBackgroundMusicVolume = JukeboxScript.instance.MaxBackgroundMusicVolume;
            if (JukeboxScript.instance.AudioSourceMenuBackgroundMusic.volume < myMaxBackgroundMusicVolume)
               StartCoroutine (JukeboxScript.instance.FadeMenuBackgroundMusicIn());
         }

         if (JukeboxScript.instance.AudioSourceMenuBackgroundMusic.isPlaying == false) 
         {
            // Stopped music is restarted at volume 0 so that the fade begins from silence.
            JukeboxScript.instance.Play();
            JukeboxScript.instance.AudioSourceMenuBackgroundMusic.volume = 0;
            StartCoroutine(JukeboxScript.instance.FadeMenuBackgroundMusicIn());
         }
      }   
   }

}
