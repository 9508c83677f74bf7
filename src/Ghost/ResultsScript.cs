/*
 * Shows the result of a finished race and records its outcome. Awake does all the work once. It
 * reads the static race data in LapTimeManagerScript and sets the track's target time. It stores a
 * new best time and writes the ghost marks file, splits the target and race times into digits,
 * grades stars, result and money, updates saved progress, and adds the money to the total. OnGUI
 * then draws these values with digit textures and offers two buttons: one reloads the track's
 * scene and one returns to level select. Saved data lives in PlayerPrefs keys and in one binary
 * file per track and car.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

[System.Serializable]
public class ResultsScript : MonoBehaviour 
{
   private float sw; //shortcut for screen width
   private float sh; //shortcut for screen height

   public Texture TextureBackgroundImage;
   public Texture TextureHeaderResultsImage;
   public GUIStyle StyleButtonBack;
   public GUIStyle StyleButtonAgain;
   public AudioSource ClickSoundAudioSource;

   private bool LoadingScreenOn = false;
   public Texture TextureLoadingScreen;

   /// <summary>
   /// Entries 0 to 9 are drawn as digits and entry 10 as the separator between minutes, seconds and
   /// tenths, so the list needs at least 11 textures.
   /// </summary>
   public List<Texture2D> ListOfNumberTextures = new List<Texture2D>();
   public Texture TextureRating;
   public Texture TextureTargetTime;
   public Texture TextureRaceTime;
   public Texture TextureTargetReached;
   public Texture TextureMoneyEarned;
   public Texture TextureMoneyNow;

	private float RaceTimeFloat;
	private int Minutes  = 0;
	private int Seconds  = 0;
	private int TensOfSeconds  = 0;
	private int OnesOfSeconds  = 0;
	private int OneTenthOfSeconds  = 0;
   private float TargetTimeFloat;
	private int TargetMinutes  = 0;
	private int TargetSeconds  = 0;
	private int TargetTensOfSeconds  = 0;
	private int TargetOnesOfSeconds  = 0;
	private int TargetOneTenthOfSeconds  = 0;
   
   public int MoneyEarned = 0;
   public int NumberOfDigitsInMoneyEarned = 0;
   /// <summary>
   /// Filled in Awake with the most significant digit first. NumberOfDigitsInMoneyEarned is its
   /// length.
   /// </summary>
   public int[] ArrayOfDigitsInMoneyEarned;
   public int MoneyNow = 0;
   public int NumberOfDigitsInMoneyNow = 0;
   public int[] ArrayOfDigitsInMoneyNow;

   /// <summary>
   /// Indexed by NumberOfStars, which Awake sets to 0 through 3, so four textures are needed.
   /// </summary>
   public List<Texture2D> ListOfRankingStarsTextures = new List<Texture2D>();
   public int NumberOfStars = 0; //holds how many stars are won in this level

   /// <summary>
   /// Set per track in Awake. A track number outside 0 to 13 leaves it at 0.
   /// </summary>
   public float LowestTimeAcceptedForLevelFloat  = 0f;

   /// <summary>
   /// ResultIndex picks 0 for a failed race and 1 for a passed one.
   /// </summary>
   public List<Texture2D> ListOfResultTextures = new List<Texture2D>();
   public int ResultIndex = 0;

   public string FileName;

	/// <summary>
	/// All figures drawn here are fixed in Awake. OnGUI itself only handles the two buttons and the
	/// loading overlay. Positions and sizes are fractions of the screen width and height.
	/// </summary>
	void OnGUI () 
   {
      sw = Screen.width;
      sh = Screen.height;

      GUI.DrawTexture(new Rect(0,0,sw,sh), TextureBackgroundImage);
   
      float myXOffset = 0.26f;

      float myRankingTextYOffset = 0.22f;
      // The star and time rows start slightly below the top of their label images.
      float myRankingStarsTextureYOffset = myRankingTextYOffset + 0.005f;
      float myResultHeaderTextureYOffset = 0f;
      float myTargetTextYOffset = 0.30f;
      float myTargetTimeYOffset = myTargetTextYOffset + 0.0065f;
		float myTimeTextYOffset = 0.38f;
      float myTimeYOffset = myTimeTextYOffset + 0.0065f;
      float myResultTextYShift = 0.46f;
      float myEarnedTextYshift = 0.54f;
      float myTextureWidth = 0.40f;
      float myTextureHeight = 0.08f;

      float myNumberWidth = 0.04f;
      float myNumberHeight = 0.07f;

      GUI.DrawTexture(new Rect(sw*0.325f,sh*myResultHeaderTextureYOffset,sw*0.36f,sh*0.17f), TextureHeaderResultsImage); //DrawTexture needs texture to show
      GUI.DrawTexture(new Rect(sw*myXOffset,sh*myRankingTextYOffset,sw*myTextureWidth,sh*myTextureHeight), TextureRating); //DrawTexture needs texture to show
      GUI.DrawTexture(new Rect(sw*0.55f,sh*myRankingStarsTextureYOffset,sw*0.14f,sh*0.07f), ListOfRankingStarsTextures[NumberOfStars]); //DrawTexture needs texture to show

      GUI.DrawTexture(new Rect(sw*myXOffset,sh*myTargetTextYOffset,sw*myTextureWidth,sh*myTextureHeight), TextureTargetTime); //DrawTexture needs texture to show
      // The target time is drawn in M:SS:T form, and each digit slot sits 0.019 of the screen
      // width to the right of the previous one.
      GUI.DrawTexture(new Rect(sw*0.55f,sh*myTargetTimeYOffset,sw*myNumberWidth,sh*myNumberHeight), ListOfNumberTextures[TargetMinutes]);
      GUI.DrawTexture(new Rect(sw*0.569f,sh*myTargetTimeYOffset,sw*myNumberWidth,sh*myNumberHeight), ListOfNumberTextures[10]);
      GUI.DrawTexture(new Rect(sw*0.588f,sh*myTargetTimeYOffset,sw*myNumberWidth,sh*myNumberHeight), ListOfNumberTextures[TargetTensOfSeconds]);
      GUI.DrawTexture(new Rect(sw*0.607f,sh*myTargetTimeYOffset,sw*myNumberWidth,sh*myNumberHeight), ListOfNumberTextures[TargetOnesOfSeconds]);
      GUI.DrawTexture(new Rect(sw*0.626f,sh*myTargetTimeYOffset,sw*myNumberWidth,sh*myNumberHeight), ListOfNumberTextures[10]);
      GUI.DrawTexture(new Rect(sw*0.645f,sh*myTargetTimeYOffset,sw*myNumberWidth,sh*myNumberHeight), ListOfNumberTextures[TargetOneTenthOfSeconds]);

      GUI.DrawTexture(new Rect(sw*myXOffset,sh*myTimeTextYOffset,sw*myTextureWidth,sh*myTextureHeight), TextureRaceTime); //DrawTexture needs texture to show
      // The modulo keeps the index in 0 to 9, so a 12 minute race shows 2.
      GUI.DrawTexture(new Rect(sw*0.55f,sh*myTimeYOffset,sw*myNumberWidth,sh*myNumberHeight), ListOfNumberTextures[Minutes % 10]); //one minute digit
      GUI.DrawTexture(new Rect(sw*0.569f,sh*myTimeYOffset,sw*myNumberWidth,sh*myNumberHeight), ListOfNumberTextures[10]);
      GUI.DrawTexture(new Rect(sw*0.588f,sh*myTimeYOffset,sw*myNumberWidth,sh*myNumberHeight), ListOfNumberTextures[TensOfSeconds]);
      GUI.DrawTexture(new Rect(sw*0.607f,sh*myTimeYOffset,sw*myNumberWidth,sh*myNumberHeight), ListOfNumberTextures[OnesOfSeconds]);
      GUI.DrawTexture(new Rect(sw*0.626f,sh*myTimeYOffset,sw*myNumberWidth,sh*myNumberHeight), ListOfNumberTextures[10]);
      GUI.DrawTexture(new Rect(sw*0.645f,sh*myTimeYOffset,sw*myNumberWidth,sh*myNumberHeight), ListOfNumberTextures[OneTenthOfSeconds]);

      GUI.DrawTexture(new Rect(sw*myXOffset,sh*myResultTextYShift,sw*myTextureWidth,sh*myTextureHeight), TextureTargetReached); //DrawTexture needs texture to show
      GUI.DrawTexture(new Rect(sw*0.546f,sh*myResultTextYShift,sw*0.4f,sh*0.08f), ListOfResultTextures[ResultIndex]); //DrawTexture needs texture to show

      GUI.DrawTexture(new Rect(sw*myXOffset,sh*myEarnedTextYshift,sw*myTextureWidth,sh*myTextureHeight), TextureMoneyEarned); //DrawTexture needs texture to show

      // Money digits run left to right from 0.551 of the width, spaced like the time digits.
      for (int numberColumnAlignment=0; numberColumnAlignment<NumberOfDigitsInMoneyEarned; numberColumnAlignment++)
      {
         GUI.DrawTexture(new Rect(sw*(0.551f+numberColumnAlignment*0.019f),sh*(myEarnedTextYshift+0.01f),sw*myNumberWidth,sh*myNumberHeight), ListOfNumberTextures[ArrayOfDigitsInMoneyEarned[numberColumnAlignment]]);
      }

      float buttonWidth = 0.15f;
      float buttonHeight = 0.13f;

      if (GUI.Button(new Rect(sw*0.22f,sh*0.66f,sw*buttonWidth,sh*buttonHeight),string.Empty,StyleButtonAgain)) 
      {
         if (PlayerPrefs.GetInt("SFX",1) != 0 && !ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
         LoadingScreenOn = true;
         // The retry button loads the scene named by the track number, so track 4 loads scene "4".
         Application.LoadLevel(LapTimeManagerScript.ChosenTrackNumber.ToString());   
      }
      if (GUI.Button(new Rect(sw*0.62f,sh*0.66f,sw*buttonWidth,sh*buttonHeight),string.Empty,StyleButtonBack)) 
      {
         if (PlayerPrefs.GetInt("SFX",1) != 0 && !ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
         AdMobAndroid.hideBanner(false);
         Application.LoadLevel("SelectLevel");   
      }

      // This is the same centred overlay as on the menu screen. It shows from the retry press
      // until the new level stops loading.
      if (LoadingScreenOn) {
         GUI.depth = -10;
         GUI.Box(new Rect((Screen.width - TextureLoadingScreen.width)/2, (Screen.height - TextureLoadingScreen.height)/2, TextureLoadingScreen.width, TextureLoadingScreen.height),TextureLoadingScreen);
      }

      if (!Application.isLoadingLevel) LoadingScreenOn = false;

   }

   void Awake()  
   {
      AdMobAndroid.hideBanner(false);
      // With track 3 and car 1 the path ends in ghostTrack3Car1.dat. SaveMarkEntries writes to
      // this path, so it must be set before the best time check below.
      FileName = Application.persistentDataPath + "/ghostTrack" + LapTimeManagerScript.ChosenTrackNumber + "Car" + LapTimeManagerScript.ChosenCarNumber + ".dat"; //filename header + track number + car number + file extension

      // Same music handling as the menu screen: a playing track is faded up if it is below the
      // maximum, and a stopped one restarts at 0 and fades in.
      if (PlayerPrefs.GetInt("MusicOn",1) != 0 && JukeboxScript.instance != null)
      {
         if (JukeboxScript.instance.AudioSourceMenuBackgroundMusic.isPlaying) 
         {
            float myMaxBackgroundMusicVolume = JukeboxScript.instance.MaxBackgroundMusicVolume;
            if (JukeboxScript.instance.AudioSourceMenuBackgroundMusic.volume < myMaxBackgroundMusicVolume)
               StartCoroutine (JukeboxScript.instance.FadeMenuBackgroundMusicIn());
         }

         if (JukeboxScript.instance.AudioSourceMenuBackgroundMusic.isPlaying == false) 
         {
            JukeboxScript.instance.Play();
            JukeboxScript.instance.AudioSourceMenuBackgroundMusic.volume = 0;
            StartCoroutine(JukeboxScript.instance.FadeMenuBackgroundMusicIn());
         }
      }

      //setting time to be achieved to get perfect result
      if (LapTimeManagerScript.ChosenTrackNumber == 0) LowestTimeAcceptedForLevelFloat = 34.5f;
      else if (LapTimeManagerScript.ChosenTrackNumber == 1) LowestTimeAcceptedForLevelFloat = 37.5f;
      else if (LapTimeManagerScript.ChosenTrackNumber == 2) LowestTimeAcceptedForLevelFloat = 45.5f;
      else if (LapTimeManagerScript.ChosenTrackNumber == 3) LowestTimeAcceptedForLevelFloat = 45.7f;
      else if (LapTimeManagerScript.ChosenTrackNumber == 4) LowestTimeAcceptedForLevelFloat = 42.6f;
      else if (LapTimeManagerScript.ChosenTrackNumber == 5) LowestTimeAcceptedForLevelFloat = 41.8f;
      else if (LapTimeManagerScript.ChosenTrackNumber == 6) LowestTimeAcceptedForLevelFloat = 40.0f;
      else if (LapTimeManagerScript.ChosenTrackNumber == 7) LowestTimeAcceptedForLevelFloat = 42.6f;
      else if (LapTimeManagerScript.ChosenTrackNumber == 8) LowestTimeAcceptedForLevelFloat = 48.2f;
      else if (LapTimeManagerScript.ChosenTrackNumber == 9) LowestTimeAcceptedForLevelFloat = 43f;
      else if (LapTimeManagerScript.ChosenTrackNumber == 10) LowestTimeAcceptedForLevelFloat = 43.7f;
      else if (LapTimeManagerScript.ChosenTrackNumber == 11) LowestTimeAcceptedForLevelFloat = 47.5f;
      else if (LapTimeManagerScript.ChosenTrackNumber == 12) LowestTimeAcceptedForLevelFloat = 38.8f;
      else if (LapTimeManagerScript.ChosenTrackNumber == 13) LowestTimeAcceptedForLevelFloat = 44.0f;
      //end od setting time

      if (LapTimeManagerScript.RaceFinishedForPlayer) 
      {
         // The key joins the track and car numbers, so track 1 with car 2 reads "FastestTime12". A
         // value of -1 means no time is stored yet.
         float myFastestTimeForCarFloat = PlayerPrefs.GetFloat("FastestTime" + LapTimeManagerScript.ChosenTrackNumber + LapTimeManagerScript.ChosenCarNumber,-1);
		
         // A stored 0 changes nothing. When no time is stored, or this race beat the stored time,
         // an intact car's time is saved and the ghost marks file is rewritten, so the file
         // follows each new best.
         if (myFastestTimeForCarFloat == 0) 
         {
            
         } 
         else if (myFastestTimeForCarFloat == -1) 
         {
            if (LapTimeManagerScript.CarDestroyed) {}
            else if (!LapTimeManagerScript.CarDestroyed)
            {
               PlayerPrefs.SetFloat("FastestTime" + LapTimeManagerScript.ChosenTrackNumber + LapTimeManagerScript.ChosenCarNumber, LapTimeManagerScript.RaceTimeForCar);
               SaveMarkEntries();
            }
         } 
         else if (LapTimeManagerScript.RaceTimeForCar < myFastestTimeForCarFloat) 
         {
            if (LapTimeManagerScript.CarDestroyed) {}
            else if (!LapTimeManagerScript.CarDestroyed) 
            {
               PlayerPrefs.SetFloat("FastestTime" + LapTimeManagerScript.ChosenTrackNumber + LapTimeManagerScript.ChosenCarNumber, LapTimeManagerScript.RaceTimeForCar);
               SaveMarkEntries();
            }
         }
      }

      //convert TargetTimeFloat to minute:seconds:1tenthsecond values
      TargetTimeFloat = LowestTimeAcceptedForLevelFloat;
      // Worked example for 34.5: minutes 0, seconds 34, tens 3, ones 4, and tenths from 345 % 10 =
      // 5.
      TargetMinutes = (int) (TargetTimeFloat / 60);
      TargetSeconds = (int) (TargetTimeFloat % 60);

      TargetTensOfSeconds = TargetSeconds/10;
      TargetOnesOfSeconds = TargetSeconds % 10;
      
      float targetTenthsOfSeconds = TargetTimeFloat*10;
      TargetOneTenthOfSeconds = (int) targetTenthsOfSeconds;
      TargetOneTenthOfSeconds %= 10;
      //end of conversion

      //convert RaceTimeFloat to minute:seconds:1tenthsecond values
      RaceTimeFloat = LapTimeManagerScript.RaceTimeForCar;
      // Same split for the race time: 83.5 gives minutes 1, seconds 23, tens 2, ones 3 and tenths
      // 835 % 10 = 5.
      Minutes = (int) (RaceTimeFloat / 60);
      Seconds = (int) (RaceTimeFloat % 60);

      TensOfSeconds = Seconds/10;
      OnesOfSeconds = Seconds % 10;
      
      float tenthsOfSeconds = RaceTimeFloat*10;
      OneTenthOfSeconds = (int) tenthsOfSeconds;
      OneTenthOfSeconds %= 10;
      //end of conversion

      //changing RaceTimeFloat to an easy to compare float (minutes*60 + seconds + tenths/10) -> to it we will later compare targetFinishTimes
      RaceTimeFloat = Minutes*60 + Seconds + (OneTenthOfSeconds/10f);

      if (LapTimeManagerScript.RaceFinishedForPlayer) 
      {
         // Both times are scaled to tenths, so a 34.5 target becomes 345 and the thresholds below
         // are in tenths.
         RaceTimeFloat = RaceTimeFloat*10;
         LowestTimeAcceptedForLevelFloat = LowestTimeAcceptedForLevelFloat*10;

         float highestLevelPassedFloat = 0;
         // Positive when the race beat the target.
         float myTimeDif = LowestTimeAcceptedForLevelFloat - RaceTimeFloat;

         // A destroyed car or a time slower than the target gives 0 stars and a failed result.
         // With a 345 target, 3% is 10.35 and 5% is 17.25. A 338 race (margin 7) gets 1 star, 330
         // (margin 15) gets 2 and 320 (margin 25) gets 3.
         if (LapTimeManagerScript.CarDestroyed) 
         {
            NumberOfStars = 0;
            ResultIndex = 0;
         }
         else if (RaceTimeFloat > LowestTimeAcceptedForLevelFloat) 
         {
            NumberOfStars = 0;
            ResultIndex = 0;
         }
         else if ((myTimeDif >= 0) && (myTimeDif <= (LowestTimeAcceptedForLevelFloat*0.03f))) 
         {
            NumberOfStars = 1;
            ResultIndex = 1;

            //Now highest level passed is saved
            highestLevelPassedFloat = PlayerPrefs.GetInt("HighestLevelPassed", -1);
            // HighestLevelPassed defaults to -1, so passing track 0 for the first time still
            // stores it. The value is written only when the track number is higher.
            if (LapTimeManagerScript.ChosenTrackNumber > highestLevelPassedFloat) PlayerPrefs.SetInt("HighestLevelPassed", LapTimeManagerScript.ChosenTrackNumber);
            //end of highest level passed save
         }
         else if ((myTimeDif > (LowestTimeAcceptedForLevelFloat*0.03f)) && (myTimeDif <= (LowestTimeAcceptedForLevelFloat*0.05f))) 
         {
            NumberOfStars = 2;
            ResultIndex = 1;

            //Now highest level passed is saved
            highestLevelPassedFloat = PlayerPrefs.GetInt("HighestLevelPassed", -1);
            if (LapTimeManagerScript.ChosenTrackNumber > highestLevelPassedFloat) PlayerPrefs.SetInt("HighestLevelPassed", LapTimeManagerScript.ChosenTrackNumber);
            //end of highest level passed save
         }
         else if (myTimeDif > (LowestTimeAcceptedForLevelFloat*0.05f)) 
         {
            NumberOfStars = 3;
            ResultIndex = 1;

            //Now highest level passed is saved
            highestLevelPassedFloat = PlayerPrefs.GetInt("HighestLevelPassed", -1);
            if (LapTimeManagerScript.ChosenTrackNumber > highestLevelPassedFloat) PlayerPrefs.SetInt("HighestLevelPassed", LapTimeManagerScript.ChosenTrackNumber);
            //end of highest level passed save
         }

         int ChosenLevelInt = LapTimeManagerScript.ChosenTrackNumber;
         int NumberOfStarsInt = PlayerPrefs.GetInt("NumberOfStarsAtLevel" + ChosenLevelInt, 0);

         // Stars for a level are saved only when this race beat the saved count.
         if (NumberOfStars > NumberOfStarsInt) 
         {
            PlayerPrefs.SetInt("NumberOfStarsAtLevel" + ChosenLevelInt, NumberOfStars); //saving acquired stars for this level
         }

         //counting number of money
         int myMoneyForWinningLevelInt = 150;

         // The arithmetic is in tenths. A destroyed car gives 0 and a time slower than the target
         // gives 150. A margin of 15 tenths gives 150 + 1.5 * 150 = 375, and the cast drops any
         // fraction. When the race was not finished, MoneyEarned stays 0.
         if (LapTimeManagerScript.CarDestroyed) MoneyEarned = 0;
         else if (RaceTimeFloat > LowestTimeAcceptedForLevelFloat) MoneyEarned = myMoneyForWinningLevelInt;
         else 
         {
            float myTimeDifference = LowestTimeAcceptedForLevelFloat - RaceTimeFloat; //time difference between lowest accepted time and actual time
            MoneyEarned = (int) (myMoneyForWinningLevelInt + (myTimeDifference/10)*myMoneyForWinningLevelInt);
         }

         //career progress: the newest career level with its goal met opens the next one
         int myCareerLevelIndex = PlayerPrefs.GetInt("CareerLevelIndex", 0);
         // In time trial mode the unscaled race time is compared with CareerGoalTime, which
         // defaults to 0. Other modes compare place 1 with CareerGoalPosition, which defaults to
         // 1.
         bool myCareerGoalMet = (PlayerPrefs.GetInt("RaceMode", RaceModeType.Normal) == RaceModeType.TimeTrial) ? (LapTimeManagerScript.RaceTimeForCar <= PlayerPrefs.GetFloat("CareerGoalTime", 0)) : (1 <= PlayerPrefs.GetInt("CareerGoalPosition", 1)); //the player is the only car, so first
         // The career index moves on only for a career race with an intact car, played at the
         // current career level rather than an earlier one, with the goal met and the index below
         // CareerLevelIndexMax. For example, index 2 with a max of 5 becomes 3.
         if (PlayerPrefs.GetString("RaceType", "SingleRace") == "Career" && !LapTimeManagerScript.CarDestroyed && PlayerPrefs.GetInt("ChosenCareerLevelIndex", 0) == myCareerLevelIndex && myCareerGoalMet && myCareerLevelIndex < PlayerPrefs.GetInt("CareerLevelIndexMax", 0))
            PlayerPrefs.SetInt("CareerLevelIndex", myCareerLevelIndex + 1);
         //end of career progress
      }
      // end of money count

      //prepare drawing of numbers for money earned
      NumberOfDigitsInMoneyEarned = MoneyEarned.ToString().Length; //save how many digits of money earned there are
      // The digit count comes from the decimal string, and the digits fill from the right. 375
      // gives [3, 7, 5], and 0 gives [0], drawn as a single zero.
      ArrayOfDigitsInMoneyEarned = new int[NumberOfDigitsInMoneyEarned]; //array of all digit prepared for printing onscreen

      int myLeftOverOfMoney = MoneyEarned;
      for (int i = NumberOfDigitsInMoneyEarned-1 ; i >=0; i--) 
      {
         ArrayOfDigitsInMoneyEarned[i] = myLeftOverOfMoney % 10;
         myLeftOverOfMoney = myLeftOverOfMoney/10;
      }
      //end of prepare drawing of numbers for money earned

      int moneyNowInt = PlayerPrefs.GetInt("Money",0);
      // The earned amount is added to the saved total each time this scene's Awake runs.
      moneyNowInt = moneyNowInt + MoneyEarned;
      PlayerPrefs.SetInt("Money",moneyNowInt);

      MoneyNow = moneyNowInt;

   }

   /// <summary>
   /// Serializes CarScript.MarkEntries with BinaryFormatter to FileName. File.Create replaces any
   /// existing file for this track and car.
   /// </summary>
   public void SaveMarkEntries()
   { 
      BinaryFormatter myBF = new BinaryFormatter();
      FileStream myFile = File.Create(FileName);
      myBF.Serialize(myFile, CarScript.MarkEntries);
      myFile.Close();
   }

}
