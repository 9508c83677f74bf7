/*
 * Draws the level-selection screen each frame with immediate-mode GUI: a grid of level thumbnails
 * with star ratings, a back button, an occasional rate prompt and a loading overlay. Awake must
 * run first, because it sets the grid size, level count and slide, loads each level's saved star
 * count and raises the persisted prompt counter. OnGUI then uses saved progress to decide which
 * thumbnails start a scene, and DrawRateWindow fills the prompt that OnGUI opens.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SelectLevelScript : MonoBehaviour {
	
 private float sw;
 private float sh;
 public Texture TextureBackgroundImage;
 public Texture TextureSelectLevelImage;
 public GUIStyle MenuButtonLevelStyle;
 public GUIStyle StyleButtonBack;
 
 private int Rows;
 private int Cols;
 private int HowManyLevelImagesInOneSlide;
 private int HowManySlides;
 private int SlideNumberShown;
 private int AmountOfLevels;
 
 public AudioSource ClickSoundAudioSource;
 
 private bool LoadingScreenOn = false;
 public Texture TextureLoadingScreen;
 
 public List<Texture> ListOfLevelImages = new List<Texture>();
 public List<Texture> ListOfRatingStarsTextures = new List<Texture>();
 public int NumberOfStars;
 /// <summary>
 /// Awake fills this with one saved star count per entry of ListOfLevelImages, and a missing save
 /// counts as 0 stars. Each count is used as an index into ListOfRatingStarsTextures, so that list
 /// needs an entry for every count that can be stored.
 /// </summary>
 public List<int> ListOfNumberOfRatingStarsForLevel = new List<int>();
 
 /// <summary>
 /// Hides the rate prompt only while this component lives, unlike the persisted RateButtonIsPressed
 /// flag.
 /// </summary>
 public bool RateNotNowButtonIsPressed = false;
 public Rect RateWindowRect;
 public GUISkin SkinRateWindow;
 public GUIStyle StyleButtonRateInPopUpMenu;
 public GUIStyle StyleButtonNotNowInPopUpMenu;
 
 void OnGUI () {
  sw = Screen.width;
  sh = Screen.height;
  
  GUI.DrawTexture(new Rect(0,0,sw,sh), TextureBackgroundImage);
  
  GUI.DrawTexture(new Rect(sw*0.325f, sh*0,sw*0.36f, sh*0.17f), TextureSelectLevelImage);
  
  float WidthOfTexture, HeightOfTexture, OffsetHorizontal, OffsetVertical, FirstLevelHorizontalOffset, FirstLevelVerticalOffset;
  int HighestLevelPassed;
  
  Rect RectOfCurrentRatingStars;
  float RatingStarsWidth, RatingStarsHeight, StarsHeightOffset;
  Rect RectOfLevelImage; 
  
  for (int RowNumber = 0; RowNumber < Rows; RowNumber++){ 
   
   for (int ColNumber = 0; ColNumber < Cols; ColNumber++){
          
    // The global level index is the grid position plus the levels on earlier slides: on slide 0 of
    // a 4x4 grid, row 2 column 1 gives 2*4+1 = 9.
    int LevelIndex = RowNumber * Cols + ColNumber + SlideNumberShown * HowManyLevelImagesInOneSlide;
    
    // Ends the current row once the levels run out. With 14 levels, row 3 column 2 gives 14 and
    // stops, and any later row would start even higher, so nothing more is drawn.
    if(LevelIndex >= AmountOfLevels)  break;
    
    WidthOfTexture = 0.095f;
    HeightOfTexture = 0.15f;
    
    OffsetHorizontal = 0.11f; 
    OffsetVertical = 0.16f;  
    
    FirstLevelHorizontalOffset = 0.29f;
    FirstLevelVerticalOffset = 0.165f;
    
    HighestLevelPassed = PlayerPrefs.GetInt("HighestLevelPassed", -1);    
    
    // Positions are fractions of the screen, so the grid scales with resolution; each column
    // shifts right by 11% of the width and each row down by 16% of the height.
    RectOfLevelImage = new Rect(sw*FirstLevelHorizontalOffset+sw*OffsetHorizontal*ColNumber, sh*FirstLevelVerticalOffset+sh*OffsetVertical*RowNumber, sw*WidthOfTexture, sh*HeightOfTexture);
    GUI.DrawTexture(RectOfLevelImage, ListOfLevelImages[LevelIndex]);  
    
    
    
    RatingStarsWidth = 0.1f;
    RatingStarsHeight = 0.06f;
    
    StarsHeightOffset = FirstLevelVerticalOffset + 0.09f; 
    
    RectOfCurrentRatingStars = new Rect(sw*(FirstLevelHorizontalOffset-0.003f) + sw*OffsetHorizontal*ColNumber, sh*StarsHeightOffset + sh*OffsetVertical*RowNumber, sw*RatingStarsWidth, sh*RatingStarsHeight);
    GUI.DrawTexture(RectOfCurrentRatingStars, ListOfRatingStarsTextures[ListOfNumberOfRatingStarsForLevel[LevelIndex]]);  
             
    // The invisible button covers the thumbnail. Before any level is passed (-1), only level 0
    // opens. After that, a level opens if it is at most one past the highest passed, so with
    // HighestLevelPassed = 2, levels 0 to 3 respond.
    if (GUI.Button (RectOfLevelImage, "", MenuButtonLevelStyle)) {
        if (HighestLevelPassed == -1) {
         if (LevelIndex == 0){
          PlayerPrefs.SetInt("ChosenTrack", LevelIndex);
            
          LoadingScreenOn = true;
          Application.LoadLevel(LevelIndex.ToString("F0"));                            
         }
         
        } else if(LevelIndex <= HighestLevelPassed+1) {
         PlayerPrefs.SetInt("ChosenTrack", LevelIndex);
            
         LoadingScreenOn = true;
         Application.LoadLevel(LevelIndex.ToString("F0"));                         
        } 
    }  
   }  
  }  
  
  float ReturnButtonWidth = 0.17f, ReturnButtonHeight = 0.14f;
  if (GUI.Button (new Rect(sw*0.05f,sh*0.66f,sw*ReturnButtonWidth,sh*ReturnButtonHeight), "", StyleButtonBack)) {
   // The click sounds only when sound effects are on in the saved settings and the sound is not
   // already playing.
   if(PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying)  ClickSoundAudioSource.Play();
        
   Application.LoadLevel("SelectCar");                  
  } 
  
  //rate window
  if(MainScript.AskToRate){
   // The prompt shows only while neither button has dismissed it and the visit counter raised in
   // Awake is a nonzero multiple of RatePoppingFrequency: with a frequency of 3, it appears on the
   // 3rd, 6th and 9th visit.
   if(!RateNotNowButtonIsPressed && PlayerPrefs.GetInt("RateButtonIsPressed", 0) == 0)
    if(PlayerPrefs.GetInt("RateMenuShownCounter", 0) % MainScript.RatePoppingFrequency == 0) {
     if(PlayerPrefs.GetInt("RateMenuShownCounter", 0) != 0) {
      RateWindowRect = new Rect(sw/2 - sw*0.21f, sh/2 - sh*0.3f, sw*0.4f, sh*(0.45f+0.07f+0.06f));
      RateWindowRect = GUI.Window(0, RateWindowRect, WindowID => DrawRateWindow(), "", SkinRateWindow.window);
     }
      
   }
        
  } 
  
  if(LoadingScreenOn){ 
   // Lower depth draws the overlay above the menu while a scene loads.
   GUI.depth = -10;                       
   GUI.Box(new Rect((Screen.width - TextureLoadingScreen.width) / 2, (Screen.height - TextureLoadingScreen.height) / 2, 
                     TextureLoadingScreen.width, TextureLoadingScreen.height), TextureLoadingScreen);
  }
  
  if(!Application.isLoadingLevel)  LoadingScreenOn = false;
 }
 
 public void DrawRateWindow(){
  float BaseWidth = 800;
  // Font size scales with screen width against an 800-pixel base, so at 1600 pixels wide the base
  // size doubles.
  float ScreenRatio = Screen.width / BaseWidth;
               
  //set the label properties           
  SkinRateWindow.label.alignment = TextAnchor.UpperCenter; 
  SkinRateWindow.label.padding.top = (int)(RateWindowRect.width * 0.030f);
  SkinRateWindow.label.padding.left = (int)(RateWindowRect.width * 0.1f);
  SkinRateWindow.label.padding.right = (int)(RateWindowRect.width * 0.12f);
  SkinRateWindow.label.fontSize = (int)(MainScript.FontSizeBasePopUpWindow * ScreenRatio);       
  
  string RateText = "If you like the game, show us some support and rate it!";          
  GUI.Label(new Rect(0, RateWindowRect.height*0.08f, RateWindowRect.width, RateWindowRect.height), RateText,  SkinRateWindow.label);  
  
  float RateButtonWidth = 0.35f, RateButtonHeight = 0.22f;
  // Both buttons share size and row and sit mirrored around the window's center, with a gap of 1%
  // of its width on each side.
  if(GUI.Button(new Rect(RateWindowRect.width*0.5f - RateWindowRect.width*RateButtonWidth - RateWindowRect.width*0.01f, RateWindowRect.height*0.65f, RateWindowRect.width*RateButtonWidth, RateWindowRect.height*RateButtonHeight), "", StyleButtonRateInPopUpMenu)) {
   if(PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
   // Persisting this flag stops the prompt for good and stops Awake from counting further visits.
   PlayerPrefs.SetInt("RateButtonIsPressed", 1);                
   Application.OpenURL(MainScript.RateAddress);

   
   
  }//inner if
  if(GUI.Button(new Rect(RateWindowRect.width*0.5f + RateWindowRect.width*0.01f, RateWindowRect.height*0.65f, RateWindowRect.width*RateButtonWidth, RateWindowRect.height*RateButtonHeight), "", StyleButtonNotNowInPopUpMenu)) {
   if(PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
   RateNotNowButtonIsPressed = true;
   
  }//inner if                                        
 }
 
 void Awake () {
  AdMobAndroid.hideBanner(false);
  // Counts loads of this screen until Rate is pressed; OnGUI uses the count to space out the
  // prompt.
  if(PlayerPrefs.GetInt("RateButtonIsPressed", 0) == 0)               
    PlayerPrefs.SetInt("RateMenuShownCounter", PlayerPrefs.GetInt("RateMenuShownCounter", 0) + 1);
  
  
  Rows = 4; Cols = 4;   
  HowManyLevelImagesInOneSlide = Rows * Cols; 
  AmountOfLevels = 14;
  // Rounds the slide count up: 14 levels with 16 per slide give 14 % 16 = 14, so 0 + 1 = 1 slide.
  int ModuloOfLevels = AmountOfLevels % HowManyLevelImagesInOneSlide; 
  if (ModuloOfLevels == 0)
   HowManySlides = AmountOfLevels / HowManyLevelImagesInOneSlide;
  else
   HowManySlides = AmountOfLevels / HowManyLevelImagesInOneSlide + 1;
   
  SlideNumberShown = 0;
  
  for (int i = 0; i < ListOfLevelImages.Count; i++)  ListOfNumberOfRatingStarsForLevel.Add(PlayerPrefs.GetInt("NumberOfStarsAtLevel" + i, 0));
 }
}
