/*
 * Runs the single-race menu screen. Awake loads saved progress from PlayerPrefs: the chosen car,
 * per-car lock flags, race mode and money. OnGUI then redraws the whole layout on every GUI event,
 * with sizes given as fractions of the screen. Buttons change shared fields such as ChosenCarIndex
 * and InfoTextureIndex, and the next OnGUI pass reads them back to pick the price, lock and info
 * images. Race mode, chosen car, unlocks and money are written straight to PlayerPrefs so other
 * scenes see them. A rate prompt shows on some visits; Awake counts the visits and OnGUI checks
 * the count.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SingleRaceScript : MonoBehaviour 
{

	/// <summary>
	/// Cached screen width and height in pixels; every rectangle in OnGUI is built as a fraction of
	/// these.
	/// </summary>
	private float sw;
	private float sh;
	
	public
	UnityEngine.GUITexture GUITextureBackgroundImage;
	public 
	UnityEngine.Texture TextureHeaderSingleRaceImage;
	public 
	UnityEngine.GUIStyle StyleButtonLeftArrow;
	
	public 
	UnityEngine.GUIStyle StyleButtonRightArrow;
	
	public 
	UnityEngine.GUIStyle StyleButtonSelectTrack;
	
	public 
	UnityEngine.GUIStyle StyleButtonBack;
	
	public 
	UnityEngine.GUIStyle StyleButtonBuy;
	
	public 
	UnityEngine.GUIStyle StyleButtonUpgradeCar;
	
	public 
	UnityEngine.GUIStyle StyleButtonNormal;
	
	public 
	UnityEngine.GUIStyle StyleButtonTimeTrial;
	
	public 
	UnityEngine.GUIStyle StyleButtonElimination;
	
	public 
	UnityEngine.Texture TextureNormalOn;
	
	public 
	UnityEngine.Texture TextureNormalOff;
	
	public 
	UnityEngine.Texture TextureTimeTrialOn;
	
	public 
	UnityEngine.Texture TextureTimeTrialOff;
	
	public 
	UnityEngine.Texture TextureEliminationOn;
	
	public 
	UnityEngine.Texture TextureEliminationOff;

	public 
	UnityEngine.Texture TextureRaceMode;

	public 
	UnityEngine.Texture TextureMoney;

	public 
	UnityEngine.AudioSource ClickSoundAudioSource;
	
	/// <summary>
	/// When true, OnGUI draws TextureLoadingScreen centred over the menu; it is cleared once no
	/// level is loading.
	/// </summary>
	private 
	bool LoadingScreenOn;
	
	public 
	UnityEngine.Texture TextureLoadingScreen;

	public 
	UnityEngine.GameObject[] ArrayOfCars;
	
	/// <summary>
	/// Index into ArrayOfCars and into every per-car array and list; kept in step with the single
	/// active car object and the "ChosenCar" key.
	/// </summary>
	public 
	int ChosenCarIndex;

	public 
	System.Collections.Generic.List<UnityEngine.Texture2D> ListOfCarPriceTextures = new System.Collections.Generic.List<UnityEngine.Texture2D>();

	/// <summary>
	/// Per-car flag, 1 locked and 0 unlocked, also used directly as the index into
	/// ListOfLockTextures.
	/// </summary>
	public 
	int[] ArrayOfInfoAboutCarLocked;

	public 
	System.Collections.Generic.List<UnityEngine.Texture2D> ListOfLockTextures = new System.Collections.Generic.List<UnityEngine.Texture2D>();

	public 
	System.Collections.Generic.List<UnityEngine.Texture2D> ListOfNumberTextures = new System.Collections.Generic.List<UnityEngine.Texture2D>();

	/// <summary>
	/// Money split into decimal digits, most significant first, so each digit selects a texture
	/// from ListOfNumberTextures; for example 8900 gives length 4 and digits 8, 9, 0, 0.
	/// </summary>
	public 
	int NumberOfDigitsInMoneyNow;
	
	public 
	int[] ArrayOfDigitsInMoneyNow;

	public 
	int Money;
	
	public 
	int[] ArrayOfCarPrices;
	
	public 
	System.Collections.Generic.List<UnityEngine.Texture2D> ListOfInfoTextures = new System.Collections.Generic.List<UnityEngine.Texture2D>();
	/// <summary>
	/// Set to 0 when the car changes, 1 when buying a locked car without enough money, 2 when
	/// racing or upgrading a locked car, 3 when buying an owned car, and 4 after a purchase.
	/// </summary>
	public 
	int InfoTextureIndex;
	
	/// <summary>
	/// Dismissal for this session only; unlike the saved "RateButtonIsPressed" key, it lets the
	/// prompt return on a later visit.
	/// </summary>
	public 
	bool RateNotNowButtonIsPressed;
	
	public 
	UnityEngine.Rect RateWindowRect;
	
	public 
	UnityEngine.GUISkin SkinRateWindow;
	
	public 
	float FontSizeBase_MoldPapa;
	
	public 
	UnityEngine.GUIStyle StyleButtonRateInPopUpMenu;
	
	public 
	UnityEngine.GUIStyle StyleButtonNotNowInPopUpMenu;
	
	/// <summary>
	/// The prompt shows when the saved visit counter is a nonzero multiple of this; it must not be
	/// zero, since OnGUI takes the counter modulo it.
	/// </summary>
	public 
	int RatePoppingFrequency;

	public virtual void OnGUI()
	{
		// The background is stretched to the full screen on every pass, so a size change is picked
		// up; pixelInset is a struct, so it is copied, edited and assigned back.
		sw = Screen.width;
		sh = Screen.height;
		Rect backgroundInset = GUITextureBackgroundImage.pixelInset;
		backgroundInset.width = sw;
		GUITextureBackgroundImage.pixelInset = backgroundInset;
		backgroundInset = GUITextureBackgroundImage.pixelInset;
		backgroundInset.height = sh;
		GUITextureBackgroundImage.pixelInset = backgroundInset;
		UnityEngine.GUI.DrawTexture(new Rect(sw * 0.325f, sh * 0, sw * 0.36f, sh * 0.17f), TextureHeaderSingleRaceImage);
		UnityEngine.GUI.DrawTexture(new Rect(sw * 0.07f, sh * 0.11f, sw * 0.32f, sh * 0.07f), TextureRaceMode);
		UnityEngine.GUI.DrawTexture(new Rect(sw * 0.7f, sh * 0.11f, sw * 0.32f, sh * 0.07f), TextureMoney);
		// Each digit sits 0.014 of the screen width right of the previous one, starting at 0.8;
		// the third digit (i = 2) lands at 0.828.
		for(int i = 0; i < NumberOfDigitsInMoneyNow; i++)
			UnityEngine.GUI.DrawTexture(new Rect(sw * (0.8f + i * 0.014f), sh * 0.115f, sw * 0.03f, sh * 0.06f), ListOfNumberTextures[ArrayOfDigitsInMoneyNow[i]]);
		// Both lists are indexed by shared state, so they need an entry for every car and for
		// every InfoTextureIndex value set below.
		UnityEngine.GUI.DrawTexture(new Rect(sw * 0.385f, sh * 0.70f, sw * 0.32f, sh * 0.07f), ListOfCarPriceTextures[ChosenCarIndex]);
		UnityEngine.GUI.DrawTexture(new Rect(sw * 0.391f, sh * 0.6f, sw * 0.7f, sh * 0.07f), ListOfInfoTextures[InfoTextureIndex]);
		float buttonWidth = 0.25f;
		float buttonHeight = 0.16f;
		if(UnityEngine.GUI.Button(new Rect(sw * 0.05f, sh * 0.15f, sw * buttonWidth, sh * buttonHeight), "", StyleButtonNormal))
		{
			if(PlayerPrefs.GetInt("SFX", 1) != 0 && ClickSoundAudioSource.isPlaying == false)
				ClickSoundAudioSource.Play();
			// Clicking the mode already on does nothing; otherwise all three styles switch so only
			// this one shows its On texture, and the mode is saved. A background matching neither
			// texture is left alone.
			if(StyleButtonNormal.normal.background == TextureNormalOn){}
			else if(StyleButtonNormal.normal.background == TextureNormalOff)
			{
				StyleButtonTimeTrial.normal.background = (Texture2D)TextureTimeTrialOff;
				StyleButtonElimination.normal.background = (Texture2D)TextureEliminationOff;
				StyleButtonNormal.normal.background = (Texture2D)TextureNormalOn;
				PlayerPrefs.SetInt("RaceMode", RaceModeType.Normal);
			}
		}
		// Same toggle pattern as the Normal button, for time trial.
		if(UnityEngine.GUI.Button(new Rect(sw * 0.05f, sh * 0.26f, sw * buttonWidth, sh * buttonHeight), "", StyleButtonTimeTrial))
		{
			if(PlayerPrefs.GetInt("SFX", 1) != 0 && ClickSoundAudioSource.isPlaying == false)
				ClickSoundAudioSource.Play();
			if(StyleButtonTimeTrial.normal.background == TextureTimeTrialOn){}
			else if(StyleButtonTimeTrial.normal.background == TextureTimeTrialOff)
			{
				StyleButtonNormal.normal.background = (Texture2D)TextureNormalOff;
				StyleButtonElimination.normal.background = (Texture2D)TextureEliminationOff;
				StyleButtonTimeTrial.normal.background = (Texture2D)TextureTimeTrialOn;
				PlayerPrefs.SetInt("RaceMode", RaceModeType.TimeTrial);
			}
		}
		// Same toggle pattern, for elimination.
		if(UnityEngine.GUI.Button(new Rect(sw * 0.05f, sh * 0.37f, sw * buttonWidth, sh * buttonHeight), "", StyleButtonElimination))
		{
			if(PlayerPrefs.GetInt("SFX", 1) != 0 && ClickSoundAudioSource.isPlaying == false)
				ClickSoundAudioSource.Play();
			if(StyleButtonElimination.normal.background == TextureEliminationOn){}
			else if(StyleButtonElimination.normal.background == TextureEliminationOff)
			{
				StyleButtonNormal.normal.background = (Texture2D)TextureNormalOff;
				StyleButtonTimeTrial.normal.background = (Texture2D)TextureTimeTrialOff;
				StyleButtonElimination.normal.background = (Texture2D)TextureEliminationOn;
				PlayerPrefs.SetInt("RaceMode", RaceModeType.Elimination);
			}
		}
		
		UnityEngine.GUI.DrawTexture(new Rect(sw * 0.615f, sh * 0.2f, sw * 0.05f, sh * 0.085f), ListOfLockTextures[ArrayOfInfoAboutCarLocked[ChosenCarIndex]]);
		if(UnityEngine.GUI.Button(new Rect(sw * 0.05f, sh * 0.53f, sw * buttonWidth, sh * buttonHeight), "", StyleButtonSelectTrack))
		{
			if(PlayerPrefs.GetInt("SFX", 1) != 0 && ClickSoundAudioSource.isPlaying == false)
				ClickSoundAudioSource.Play();
			// A locked car cannot race; message 2 is shown instead of loading the next scene.
			if(ArrayOfInfoAboutCarLocked[ChosenCarIndex] == 1)
				InfoTextureIndex = 2;
			else
				Application.LoadLevel("SelectTrack");
		}
		if(UnityEngine.GUI.Button(new Rect(sw * 0.05f, sh * 0.66f, sw * buttonWidth, sh * buttonHeight), "", StyleButtonBack))
		{
			if(PlayerPrefs.GetInt("SFX", 1) != 0 && ClickSoundAudioSource.isPlaying == false)
				ClickSoundAudioSource.Play();
			Application.LoadLevel("SelectRaceType");
		}
		float arrowButtonWidth = 0.14f;
		float arrowButtonHeight = 0.16f;
		if(UnityEngine.GUI.Button(new Rect(sw * 0.35f, sh * 0.36f, sw * arrowButtonWidth, sh * arrowButtonHeight), "", StyleButtonLeftArrow))
		{
			if(PlayerPrefs.GetInt("SFX", 1) != 0 && ClickSoundAudioSource.isPlaying == false)
				ClickSoundAudioSource.Play();
			// The message is cleared before switching cars so text about the previous car does not
			// linger.
			InfoTextureIndex = 0;
			ShowNextCarObjectOnTheLeft();
		}
		if(UnityEngine.GUI.Button(new Rect(sw * 0.8f, sh * 0.36f, sw * arrowButtonWidth, sh * arrowButtonHeight), "", StyleButtonRightArrow))
		{
			if(PlayerPrefs.GetInt("SFX", 1) != 0 && ClickSoundAudioSource.isPlaying == false)
				ClickSoundAudioSource.Play();
			InfoTextureIndex = 0;
			ShowNextCarObjectOnTheRight();
		}
		if(UnityEngine.GUI.Button(new Rect(sw * 0.63f, sh * 0.66f, sw * 0.17f, sh * 0.15f), "", StyleButtonUpgradeCar))
		{
			if(PlayerPrefs.GetInt("SFX", 1) != 0 && ClickSoundAudioSource.isPlaying == false)
				ClickSoundAudioSource.Play();
			if(ArrayOfInfoAboutCarLocked[ChosenCarIndex] == 1)
				InfoTextureIndex = 2;
			else if(ArrayOfInfoAboutCarLocked[ChosenCarIndex] == 0)
				Application.LoadLevel("Upgrades");
			
		}
		if(UnityEngine.GUI.Button(new Rect(sw * 0.8f, sh * 0.66f, sw * 0.15f, sh * 0.15f), "", StyleButtonBuy))
		{
			if(PlayerPrefs.GetInt("SFX", 1) != 0 && ClickSoundAudioSource.isPlaying == false)
				ClickSoundAudioSource.Play();
			// Buy outcomes depend on lock state and money; with money equal to the price, the
			// purchase goes through.
			if(ArrayOfInfoAboutCarLocked[ChosenCarIndex] == 0)
				InfoTextureIndex = 3;
			else if(ArrayOfInfoAboutCarLocked[ChosenCarIndex] == 1 && Money < ArrayOfCarPrices[ChosenCarIndex])
				InfoTextureIndex = 1;
			else if(ArrayOfInfoAboutCarLocked[ChosenCarIndex] == 1 && Money >= ArrayOfCarPrices[ChosenCarIndex])
			{
				// Unlocks the car in memory and under the same per-car key Awake reads, such as
				// "Car2Locked".
				ArrayOfInfoAboutCarLocked[ChosenCarIndex] = 0;
				PlayerPrefs.SetInt("Car" + ChosenCarIndex.ToString() + "Locked", 0);
				// The price is subtracted from the saved money, not the Money field; 10000 buying
				// car 1 at 8900 leaves 1100.
				int money = PlayerPrefs.GetInt("Money", 0);
				money -= ArrayOfCarPrices[ChosenCarIndex];
				Money = money;
				PlayerPrefs.SetInt("Money", Money);
				// The digits are re-split for the display; 1100 gives length 4 and digits 1, 1, 0,
				// 0.
				NumberOfDigitsInMoneyNow = money.ToString().Length;
				ArrayOfDigitsInMoneyNow = new int[NumberOfDigitsInMoneyNow];
				for(int i = (NumberOfDigitsInMoneyNow - 1); i >= 0; i--)
				{
					ArrayOfDigitsInMoneyNow[i] = money % 10;
					money /= 10;
				}
				InfoTextureIndex = 4;
			}
			
		}
		
		// Shows the prompt only if it was not dismissed this session, rating was never pressed,
		// and the counter is a multiple of RatePoppingFrequency.
		if(RateNotNowButtonIsPressed == false && PlayerPrefs.GetInt("RateButtonIsPressed", 0) == 0 && PlayerPrefs.GetInt("SingleRaceMenuShownCounter", 0) % RatePoppingFrequency == 0)
		{
			// A counter of 0 passes the modulo test, so it is excluded here.
			if(PlayerPrefs.GetInt("SingleRaceMenuShownCounter", 0) != 0)
			{
				RateWindowRect = new Rect(sw/2 - sw * 0.21f, sh/2 - sh * 0.3f, sw * 0.4f, sh * 0.58f);
				RateWindowRect = UnityEngine.GUI.Window(0, RateWindowRect, windowId => DrawRateWindow(), "", SkinRateWindow.window);
			}
		}
		
		if(LoadingScreenOn)
		{
			UnityEngine.GUI.depth = -10;
			UnityEngine.GUI.Box(new Rect((Screen.width-TextureLoadingScreen.width)/2,(Screen.height-TextureLoadingScreen.height)/2,TextureLoadingScreen.width, TextureLoadingScreen.height), TextureLoadingScreen);
		}
		// Drops the loading overlay once no level load is in progress.
		if(! Application.isLoadingLevel)
			LoadingScreenOn = false;
	}
	
	public virtual void DrawRateWindow()
	{
		// The font scales with screen width against an 800-pixel reference; at 1600 pixels, the
		// base size 20 set in Awake becomes 40.
		float originalScreenSize = 800;
		float screenRatio = Screen.width/originalScreenSize;
		SkinRateWindow.label.alignment = TextAnchor.UpperCenter;
		// Padding comes from the window width so the text wraps inside it; these edits change the
		// shared skin's label style.
		SkinRateWindow.label.padding.top = (int)(RateWindowRect.width * 0.03f);
		SkinRateWindow.label.padding.left = (int)(RateWindowRect.width * 0.1f);
		SkinRateWindow.label.padding.right = (int)(RateWindowRect.width * 0.12f);
		SkinRateWindow.label.fontSize = (int)(FontSizeBase_MoldPapa * screenRatio);
		string rateText = "If you like the game, show us some support and rate it!";
		UnityEngine.GUI.Label(new Rect(0, RateWindowRect.height * 0.08f, RateWindowRect.width, RateWindowRect.height), rateText, SkinRateWindow.label);
		// The two buttons are each 0.35 of the window width, with a 0.01 gap either side of the
		// centre: the left one ends at 0.49 and the right one starts at 0.51.
		if(UnityEngine.GUI.Button(new Rect(RateWindowRect.width * 0.5f - RateWindowRect.width * 0.35f - RateWindowRect.width * 0.01f, RateWindowRect.height * 0.65f, RateWindowRect.width * 0.35f, RateWindowRect.height * 0.25f), "", StyleButtonRateInPopUpMenu))
		{
			if(PlayerPrefs.GetInt("SFX", 1) != 0 && ClickSoundAudioSource.isPlaying == false)
				ClickSoundAudioSource.Play();
			// The saved flag hides the prompt for good and stops Awake from counting visits.
			PlayerPrefs.SetInt("RateButtonIsPressed", 1);
			Application.OpenURL(MainScript.RateAddress);
		}
		if(UnityEngine.GUI.Button(new Rect(RateWindowRect.width * 0.5f + RateWindowRect.width * 0.01f, RateWindowRect.height * 0.65f, RateWindowRect.width * 0.35f, RateWindowRect.height * 0.25f), "", StyleButtonNotNowInPopUpMenu))
		{
			if(PlayerPrefs.GetInt("SFX", 1) != 0 && ClickSoundAudioSource.isPlaying == false)
				ClickSoundAudioSource.Play();
			RateNotNowButtonIsPressed = true;
		}
	}

	public virtual void Awake()
	{
		// With 12, the prompt is due on the 12th, 24th, 36th visit, and so on.
		RatePoppingFrequency = 12;
		if(PlayerPrefs.GetInt("RateButtonIsPressed", 0) == 0)
		{
			// Counts visits only while rating was never pressed.
			PlayerPrefs.SetInt("SingleRaceMenuShownCounter", PlayerPrefs.GetInt("SingleRaceMenuShownCounter", 0)+1);
		}
		
		sw = Screen.width;
		sh = Screen.height;
		Rect backgroundInset = GUITextureBackgroundImage.pixelInset;
		backgroundInset.width = sw;
		GUITextureBackgroundImage.pixelInset = backgroundInset;
		backgroundInset = GUITextureBackgroundImage.pixelInset;
		backgroundInset.height = sh;
		GUITextureBackgroundImage.pixelInset = backgroundInset;
		
		FontSizeBase_MoldPapa = 20.0f;
		
		// Prices for four cars, indexed by ChosenCarIndex.
		ArrayOfCarPrices = new int[4];
		ArrayOfCarPrices[0] = 7200;
		ArrayOfCarPrices[1] = 8900;
		ArrayOfCarPrices[2] = 10300;
		ArrayOfCarPrices[3] = 11700;
		
		// A saved index that is out of range is wrapped, so 4 with four cars becomes 0; the result
		// is then saved back.
		ChosenCarIndex = PlayerPrefs.GetInt("ChosenCar", 0) % ArrayOfCars.Length; //SelectCar holds one car more
		PlayerPrefs.SetInt("ChosenCar", ChosenCarIndex);
		// Only the chosen car is activated; the arrow methods find the shown car by scanning for
		// the first active one.
		ArrayOfCars[ChosenCarIndex].SetActive(true);
		// Car 0 is forced unlocked before the flags are read.
		PlayerPrefs.SetInt("Car0Locked", 0);
		
		// A car with no saved flag defaults to 1, locked.
		ArrayOfInfoAboutCarLocked = new int[ArrayOfCars.Length];
		for(int i = 0; i < ArrayOfCars.Length; i++)
			ArrayOfInfoAboutCarLocked[i] = PlayerPrefs.GetInt("Car" + i.ToString() + "Locked", 1);
		
		// A saved mode matching none of the three leaves the backgrounds as they were assigned in
		// the Inspector.
		int raceMode = PlayerPrefs.GetInt("RaceMode", RaceModeType.Normal);
		if(raceMode == RaceModeType.Normal)
		{
			StyleButtonNormal.normal.background = (Texture2D)TextureNormalOn;
			StyleButtonTimeTrial.normal.background = (Texture2D)TextureTimeTrialOff;
			StyleButtonElimination.normal.background = (Texture2D)TextureEliminationOff;
		}
		else if(raceMode == RaceModeType.TimeTrial)
		{
			StyleButtonNormal.normal.background = (Texture2D)TextureNormalOff;
			StyleButtonTimeTrial.normal.background = (Texture2D)TextureTimeTrialOn;
			StyleButtonElimination.normal.background = (Texture2D)TextureEliminationOff;
		}
		else if(raceMode == RaceModeType.Elimination)
		{
			StyleButtonNormal.normal.background = (Texture2D)TextureNormalOff;
			StyleButtonTimeTrial.normal.background = (Texture2D)TextureTimeTrialOff;
			StyleButtonElimination.normal.background = (Texture2D)TextureEliminationOn;
		}
		
		int money = PlayerPrefs.GetInt("Money", 0);
		Money = money;
		
		NumberOfDigitsInMoneyNow = money.ToString().Length;
		ArrayOfDigitsInMoneyNow = new int[NumberOfDigitsInMoneyNow];
		for(int i = (NumberOfDigitsInMoneyNow - 1); i >= 0; i--)
		{
			ArrayOfDigitsInMoneyNow[i] = money % 10;
			money /= 10;
		}
		
		// When music is enabled, the jukebox is started and faded in only if it is playing below
		// its maximum volume.
		if(PlayerPrefs.GetInt("MusicOn", 1) != 0)
		{
			if(JukeboxScript.instance != null)
			{
				JukeboxScript.instance.Play();
				if(JukeboxScript.instance.AudioSourceMenuBackgroundMusic.isPlaying)
				{
					float currentVolume = JukeboxScript.instance.AudioSourceMenuBackgroundMusic.volume;
					float maxVolume = JukeboxScript.instance.MaxBackgroundMusicVolume;
					if(currentVolume < maxVolume)
						StartCoroutine(JukeboxScript.instance.FadeMenuBackgroundMusicIn());
				}
			}
		}
	}
	
	/// <summary>
	/// Hides the first active car and shows the previous one, wrapping from 0 to the last. If no
	/// car is active, activeIndex stays 0, so the last car is shown. The new index is saved and
	/// becomes ChosenCarIndex.
	/// </summary>
	public virtual void ShowNextCarObjectOnTheLeft()
	{
		int activeIndex = 0;
		for(int i = 0; i < ArrayOfCars.Length; i++)
			if(ArrayOfCars[i].activeInHierarchy)
			{
				activeIndex = i;
				ArrayOfCars[activeIndex].SetActive(false);
				break;
			}
		
		if(activeIndex == 0)
		{
			activeIndex = (ArrayOfCars.Length - 1);
			ArrayOfCars[activeIndex].SetActive(true);
		}
		else
		{
			activeIndex--;
			ArrayOfCars[activeIndex].SetActive(true);
		}

		PlayerPrefs.SetInt("ChosenCar", activeIndex);
		ChosenCarIndex = activeIndex;
	}

	/// <summary>
	/// Mirror of the left arrow: it wraps from the last car to 0. With four cars and car 3 shown,
	/// car 0 appears; if none is active, car 1 appears.
	/// </summary>
	public virtual void ShowNextCarObjectOnTheRight()
	{
		int activeIndex = 0;
		for(int i = 0; i < ArrayOfCars.Length; i++)
			if(ArrayOfCars[i].activeInHierarchy)
			{
				activeIndex = i;
				ArrayOfCars[activeIndex].SetActive(false);
				break;
			}
		
		if(activeIndex == (ArrayOfCars.Length - 1))
		{
			activeIndex = 0;
			ArrayOfCars[activeIndex].SetActive(true);
		}
		else
		{
			activeIndex++;
			ArrayOfCars[activeIndex].SetActive(true);
		}
		
		PlayerPrefs.SetInt("ChosenCar", activeIndex);
		ChosenCarIndex = activeIndex;
	}
}
