/*
 * Runs the race scene's HUD and end-of-race flow for the player's car. Awake reads the chosen
 * track and car from PlayerPrefs, activates that car and its ghost, then builds the digit-sprite
 * HUD in a fixed order: load textures, find the digit objects, scale them, position them. Each
 * frame, Update rebuilds the race clock from level time and mirrors the car's health as one
 * visible GUITexture per digit position. Public static flags are the state shared with other
 * scripts. Once RaceFinishedForPlayer is set, the clock freezes, time slows, and coroutines show a
 * game-over label and then load the Results scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LapTimeManagerScript : MonoBehaviour
{
	/// <summary>
	/// Although public, the camera and touch references are replaced in Awake by looking up objects
	/// by name, so values set in the inspector are overwritten.
	/// </summary>
	public CameraScript ScriptForCamera;
	
	public TouchInputScript TouchInput;
	
	/// <summary>
	/// Awake assigns this from the chosen car object; UpdateHealthDigits reads its HealthCurrent
	/// every frame to drive the health display.
	/// </summary>
	public  CarScript ScriptForCar;
	
	public  GUITexture GUITextureHolderGameOverLabel;
	
	public  GUITexture GUITextureHolderHealthLabel;
	
	public  GUITexture GUITextureHolderTargetTimeLabel;
	
	public  GUITexture GUITextureHolderTargetTimeValueLabel;
	
	public  GameObject GUITextureHolderRaceTimeDigitsGameObject;
	
	public  GameObject GUITextureHolderHealthDigitsGameObject;
	
	/// <summary>
	/// Holds the leading "1" of a 100% health reading; InitializeHealthDigits gives it a fixed
	/// texture, and it is only shown while health equals 100.
	/// </summary>
	public  GUITexture GUITextureHolderHundreds;
	
	public  GUITexture GUITextureHolderTens;
	
	public  GUITexture GUITextureHolderOnes;
	
	public  GUITexture GUITextureHolderPercent;
	
	/// <summary>
	/// Index N holds the GUITexture that draws digit N, because InitializeHealthDigits appends the
	/// objects named 0 to 9 in that order; the list must start empty for that mapping to hold.
	/// </summary>
	public  System.Collections.Generic.List<UnityEngine.GUITexture> ListOfTens = new System.Collections.Generic.List<UnityEngine.GUITexture>();
	
	public  System.Collections.Generic.List<UnityEngine.GUITexture> ListOfOnes = new System.Collections.Generic.List<UnityEngine.GUITexture>();
	
	private int Hundreds = 0;
	
	private int Tens = 0;
	
	private int Ones = 0;
	
	/// <summary>
	/// The digit each health position currently shows. These start at 0, matching the Tens[0] and
	/// Ones[0] objects that Awake turns on, so the first change compares against what is really
	/// visible.
	/// </summary>
	private int PreviousHundreds = 0;
	
	private int PreviousTens = 0;
	
	private int PreviousOnes = 0;
	
	/// <summary>
	/// The object currently active for each position. UpdateHealthDigits turns this one off before
	/// turning on the new digit, which keeps at most one digit per position visible.
	/// </summary>
	private GameObject PreviousActiveHundredsGameObject;
	
	private GameObject PreviousActiveTensGameObject;
	
	private GameObject PreviousActiveOnesGameObject;
	
	public  GUITexture GUITextureRHolderMinutes;
	
	public  GUITexture GUITextureRHolderDoublePointFirst;
	
	public  GUITexture GUITextureRHolderDoublePointSecond;
	
	public  GUITexture GUITextureRHolderOnesOfSeconds;
	
	public  GUITexture GUITextureRHolderTensOfSeconds;
	
	public  GUITexture GUITextureRHolderOneTenthOfSeconds;
	
	/// <summary>
	/// Race-clock digit objects, indexed by digit value the same way as ListOfTens. The
	/// tens-of-seconds list has only six entries (0 to 5) because seconds never reach 60.
	/// </summary>
	public  System.Collections.Generic.List<UnityEngine.GUITexture> ListOfRMinutes = new System.Collections.Generic.List<UnityEngine.GUITexture>();
	
	public  System.Collections.Generic.List<UnityEngine.GUITexture> ListOfROnesOfSeconds = new System.Collections.Generic.List<UnityEngine.GUITexture>();
	
	public  System.Collections.Generic.List<UnityEngine.GUITexture> ListOfRTensOfSeconds = new System.Collections.Generic.List<UnityEngine.GUITexture>();
	
	public  System.Collections.Generic.List<UnityEngine.GUITexture> ListOfROneTenthOfSeconds = new System.Collections.Generic.List<UnityEngine.GUITexture>();
	
	/// <summary>
	/// Recomputed from RaceTimeForCar on every call to UpdateRaceTimeDigits; only the Previous
	/// fields below carry state between frames.
	/// </summary>
	private int RMinutes = 0;
	
	private int RSeconds = 0;
	
	private int RTensOfSeconds = 0;
	
	private int ROnesOfSeconds = 0;
	
	private int ROneTenthOfSeconds = 0;
	
	/// <summary>
	/// Last digit shown per clock position. They start at 0 to match the "0" objects Awake
	/// activates, so a digit object is only swapped when the computed value differs.
	/// </summary>
	private int RPreviousMinutes = 0;
	
	private int RPreviousSeconds = 0;
	
	private int RPreviousTensOfSeconds = 0;
	
	private int RPreviousOnesOfSeconds = 0;
	
	private int RPreviousOneTenthOfSeconds = 0;
	
	/// <summary>
	/// Currently visible object per clock position, turned off when that position's digit changes.
	/// </summary>
	private GameObject RPreviousActiveMinutesGameObject;
	
	private GameObject RPreviousActiveTensOfSecondsGameObject;
	
	private GameObject RPreviousActiveOnesOfSecondsGameObject;
	
	private GameObject RPreviousActiveOneTenthOfSecondsGameObject;
	
	/// <summary>
	/// The static flags are shared scene state that other scripts can read and write. Awake resets
	/// them because static values outlive a scene load and would otherwise carry over from the
	/// previous race.
	/// </summary>
	[NonSerialized]
	public static bool RaceFinishedForPlayer = false;
	
	[NonSerialized]
	public static bool RaceStartedForPlayer = false;
	
	[NonSerialized]
	public static bool LoadResultsSceneCalled = false;
	
	[NonSerialized]
	public static bool PlayBackgroundMusic = false;
	
	[NonSerialized]
	public static bool CarDestroyed = false;
	
	[NonSerialized]
	public static int ChosenTrackNumber = 0;
	
	[NonSerialized]
	public static int ChosenCarNumber = 0;
	
	/// <summary>
	/// Elapsed race time in seconds. It keeps its last value once UpdateRaceTimeDigits stops
	/// running at the finish.
	/// </summary>
	[NonSerialized]
	public static float RaceTimeForCar = 0;
	
	/// <summary>
	/// Delay before the Results scene loads. Awake sets it to 6, and LoadResultsScene waits this
	/// long in scaled time.
	/// </summary>
	[NonSerialized]
	public static int SecondsToWaitAfterRaceFinished;
	
	/// <summary>
	/// Digit textures 0 to 9, indexed by digit value. This list must be filled by
	/// InitListOfNumberTextures before either Initialize*Digits method runs, because both index
	/// into it.
	/// </summary>
	private System.Collections.Generic.List<UnityEngine.Texture2D> ListOfNumberTextures = new System.Collections.Generic.List<UnityEngine.Texture2D>();
	
	public AudioSource AudiosSourceRaceBackgroundMusic;
	
	/// <summary>
	/// Level time at which the race clock reads zero; UpdateRaceTimeDigits subtracts it from
	/// Time.timeSinceLevelLoad.
	/// </summary>
	public float StartTimeForTimer;
	
	/// <summary>
	/// Parallel arrays: the same ChosenCarNumber picks both the player car and its ghost, so both
	/// need an entry at every selectable car index.
	/// </summary>
	public GameObject[] ArrayOfPlayerCarGameObjects;
	
	public GameObject[] ArrayOfCarGhostGameObjects;
	
	public GameObject ChosenCarObject;
	
	public GameObject ChosenCarGhostObject;
	
	public  GUIText ApuTeksti;
	/// <summary>
	/// Keeps the screen awake while this component is enabled, and hands control back to the system
	/// setting when it is disabled.
	/// </summary>
	public void OnEnable() => Screen.sleepTimeout = SleepTimeout.NeverSleep;
	public void OnDisable() => Screen.sleepTimeout = SleepTimeout.SystemSetting;
	/// <summary>
	/// Builds the scene state once. The order matters: number textures before digit setup, the
	/// track number before InitializeOtherGUITextures, scaling before positioning (positions use
	/// scaled widths), and deactivation of every digit before re-enabling the "0" of each position.
	/// </summary>
	public void Awake()
	{
		// Hides any banner ad and requests the interstitial that LoadResultsScene displays before
		// switching to the Results scene.
		AdMobAndroid.hideBanner(true);
		AdMobAndroid.requestInterstital(MainScript.IdInterstitial);
		Application.targetFrameRate = 36;
		ScriptForCamera = ((CameraScript) GameObject.Find("Main Camera").GetComponent(typeof(CameraScript)));
		TouchInput = ((TouchInputScript) GameObject.Find("TouchInput").GetComponent(typeof(TouchInputScript)));
		RaceFinishedForPlayer = false;
		RaceStartedForPlayer = false;
		LoadResultsSceneCalled = false;
		PlayBackgroundMusic = false;
		CarDestroyed = false;
		ChosenTrackNumber = 0;
		ChosenCarNumber = 0;
		RaceTimeForCar = 0;
		SecondsToWaitAfterRaceFinished = 6;
		// Time.timeScale is global and survives scene loads, so it is reset here to undo the
		// slowdown applied at the end of a previous race.
		Time.timeScale = 1f;
		// PlayerPrefs falls back to 0 when no choice is stored, which selects the first track and
		// the first car.
		ChosenTrackNumber = PlayerPrefs.GetInt("ChosenTrack", 0);
		ChosenCarNumber = PlayerPrefs.GetInt("ChosenCar", 0);
		// ChosenCarNumber indexes the array directly, so a stored value outside either array's
		// range throws here.
		ChosenCarObject = ArrayOfPlayerCarGameObjects[ChosenCarNumber];
		ChosenCarObject.SetActive(true);
		ChosenCarGhostObject = ArrayOfCarGhostGameObjects[ChosenCarNumber];
		ChosenCarGhostObject.SetActive(true);
		ScriptForCamera.Target = ChosenCarObject.transform;
		ScriptForCar = ((CarScript) ChosenCarObject.GetComponent("CarScript"));
		// These values on the chosen car's CarScript overwrite whatever the component held, so
		// every car starts the race with the same damage settings.
		ScriptForCar.DamageMax = 100;
		ScriptForCar.DamageDustLimit = 20;
		ScriptForCar.FrontWheelsDestroyLimit = 30;
		ScriptForCar.RearWheelsDestroyLimit = 30;
		// Must come first, because InitializeRaceTimeDigits and InitializeHealthDigits copy
		// textures out of ListOfNumberTextures by index.
		InitListOfNumberTextures();
		InitializeRaceTimeDigits();
		InitializeHealthDigits();
		InitializeOtherGUITextures();
		ScaleGUITextures();
		GUITextureHolderRaceTimeDigitsGameObject.gameObject.SetActive(true);
		// Runs after ScaleGUITextures because it measures the already scaled width of
		// ListOfRMinutes[0].
		SetRaceTimeDigitGUITexturesPosition();
		// Every clock digit was deactivated during initialization; turning on index 0 of each
		// position shows 0:00:0, and recording those objects as previous gives
		// UpdateRaceTimeDigits something to switch off later.
		ListOfRMinutes[0].gameObject.SetActive(true);
		ListOfRTensOfSeconds[0].gameObject.SetActive(true);
		ListOfROnesOfSeconds[0].gameObject.SetActive(true);
		ListOfROneTenthOfSeconds[0].gameObject.SetActive(true);
		RPreviousActiveMinutesGameObject = ListOfRMinutes[0].gameObject;
		RPreviousActiveTensOfSecondsGameObject = ListOfRTensOfSeconds[0].gameObject;
		RPreviousActiveOnesOfSecondsGameObject = ListOfROnesOfSeconds[0].gameObject;
		RPreviousActiveOneTenthOfSecondsGameObject = ListOfROneTenthOfSeconds[0].gameObject;
		GUITextureHolderHealthDigitsGameObject.gameObject.SetActive(true);
		GUITextureHolderHealthLabel.gameObject.SetActive(true);
		SetHealthDigitGUITexturesPosition();
		// Health starts out displayed as 100%, with the Hundreds "1" plus the "0" tens and "0"
		// ones objects visible.
		GUITextureHolderHundreds.gameObject.SetActive(true);
		ListOfTens[0].gameObject.SetActive(true);
		ListOfOnes[0].gameObject.SetActive(true);
		GUITextureHolderPercent.gameObject.SetActive(true);
		PreviousActiveHundredsGameObject = GUITextureHolderHundreds.gameObject;
		PreviousActiveTensGameObject = ListOfTens[0].gameObject;
		PreviousActiveOnesGameObject = ListOfOnes[0].gameObject;
	}
	
	/// <summary>
	/// Before the finish, this starts the music once it is allowed and, after the race starts,
	/// refreshes the clock and health digits. After the finish, only health keeps updating while
	/// time slows and the end-of-race coroutines start once.
	/// </summary>
	public void Update()
	{
		if (RaceFinishedForPlayer == false)
		{
			// The isPlaying check stops the clip being restarted every frame. "MusicOn" defaults
			// to 1, so music plays unless it was explicitly turned off. If the clip stops while
			// the flag is still true, it is replayed and faded in again.
			if (PlayBackgroundMusic == true && PlayerPrefs.GetInt("MusicOn", 1) != 0 && AudiosSourceRaceBackgroundMusic != null && AudiosSourceRaceBackgroundMusic.isPlaying == false)
			{
				AudiosSourceRaceBackgroundMusic.Play();
				StartCoroutine_Auto(FadeBackgroundMusicIn());
			}
			if (RaceStartedForPlayer == true)
			{
				UpdateRaceTimeDigits();
				UpdateHealthDigits();
			}
		}
		// From the finish on, the clock is no longer updated, so RaceTimeForCar holds the
		// finishing time. Health digits keep updating because the car can still take damage while
		// time slows.
		if (RaceFinishedForPlayer == true)
		{
			UpdateHealthDigits();
			// Eases timeScale toward 0.8. At the 36 fps target, deltaTime is about 0.028 at normal
			// speed, so each frame closes about 2.8% of the remaining gap. Because deltaTime
			// itself shrinks with timeScale, the approach slows as it goes.
			Time.timeScale = Mathf.Lerp(Time.timeScale, 0.8f, Time.deltaTime);
			// This guard makes both coroutines start exactly once, on the first frame the race is
			// finished.
			if (LoadResultsSceneCalled == false)
			{
				LoadResultsSceneCalled = true;
				StartCoroutine_Auto(LoadResultsScene());
				StartCoroutine_Auto(LoadRaceOverTexture());
			}
		}
	}
	
	/// <summary>
	/// Turns HealthCurrent into per-digit sprite swaps. A digit object changes only when its value
	/// differs from the one recorded last time. Example: going from 100 to 99 hides the Hundreds
	/// "1", gives CurrentTens 9 and CurrentOnes 9 (both differ from the recorded 0), so Tens[0] is
	/// swapped for Tens[9] and Ones[0] for Ones[9].
	/// </summary>
	public virtual void UpdateHealthDigits()
	{
		int CurrentHundreds = ScriptForCar.HealthCurrent / 100;
		// Plain integer division: 47 gives 4 tens and 47 - 40 leaves 7 ones. At 100 this gives 10,
		// which the 100 branch never uses as an index.
		int CurrentTens = ScriptForCar.HealthCurrent / 10;
		int CurrentOnes = ScriptForCar.HealthCurrent - CurrentTens * 10;
		// At exactly 100, the three objects that spell "100" are switched on directly, without
		// updating the Previous fields.
		if (ScriptForCar.HealthCurrent == 100)
		{
			GUITextureHolderHundreds.gameObject.SetActive(true);
			ListOfTens[0].gameObject.SetActive(true);
			ListOfOnes[0].gameObject.SetActive(true);
		}
		else if (ScriptForCar.HealthCurrent < 100)
		{
			GUITextureHolderHundreds.gameObject.SetActive(false);
			if (CurrentTens != PreviousTens)
			{
				PreviousActiveTensGameObject.SetActive(false);
				ListOfTens[CurrentTens].gameObject.SetActive(true);
				PreviousActiveTensGameObject = ListOfTens[CurrentTens].gameObject;
				PreviousTens = CurrentTens;
			}
			if (CurrentOnes != PreviousOnes)
			{
				PreviousActiveOnesGameObject.SetActive(false);
				ListOfOnes[CurrentOnes].gameObject.SetActive(true);
				PreviousActiveOnesGameObject = ListOfOnes[CurrentOnes].gameObject;
				PreviousOnes = CurrentOnes;
			}
			// Hides the leading zero below 10 health. Example: 7 selects Tens[0] and then switches
			// it off, leaving "7%". The Previous fields still point at Tens[0], so a later rise
			// back to 10 or more swaps it out normally.
			if (CurrentTens == 0)
			{
				ListOfTens[CurrentTens].gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Splits elapsed level time into the m:ss:t clock. Example: 83.47 s gives minutes (int)(1.39)
	/// % 10 = 1, seconds 23 (tens 2, ones 3), and tenths (int)(834.7) % 10 = 4, so the HUD reads
	/// 1:23:4. Each position swaps its visible digit object only when its value changes.
	/// </summary>
	public virtual void UpdateRaceTimeDigits()
	{
		RaceTimeForCar = Time.timeSinceLevelLoad - StartTimeForTimer;
		// Only one minute position exists, so the % 10 wraps the display: 10 minutes shows as 0.
		RMinutes = (int) (RaceTimeForCar / 60) % 10; // the HUD has one minute digit
		RSeconds = (int) (RaceTimeForCar % 60);
		RTensOfSeconds = RSeconds / 10;
		ROnesOfSeconds = RSeconds % 10;
		// Scaling by 10 before truncating, then taking % 10, isolates the first decimal digit of
		// the total time.
		ROneTenthOfSeconds = (int) (RaceTimeForCar * 10);
		ROneTenthOfSeconds %= 10;
		if (RMinutes != RPreviousMinutes)
		{
			RPreviousActiveMinutesGameObject.SetActive(false);
			ListOfRMinutes[RMinutes].gameObject.SetActive(true);
			RPreviousActiveMinutesGameObject = ListOfRMinutes[RMinutes].gameObject;
			RPreviousMinutes = RMinutes;
		}
		if (RTensOfSeconds != RPreviousTensOfSeconds)
		{
			RPreviousActiveTensOfSecondsGameObject.SetActive(false);
			ListOfRTensOfSeconds[RTensOfSeconds].gameObject.SetActive(true);
			RPreviousActiveTensOfSecondsGameObject = ListOfRTensOfSeconds[RTensOfSeconds].gameObject;
			RPreviousTensOfSeconds = RTensOfSeconds;
		}
		if (ROnesOfSeconds != RPreviousOnesOfSeconds)
		{
			RPreviousActiveOnesOfSecondsGameObject.SetActive(false);
			ListOfROnesOfSeconds[ROnesOfSeconds].gameObject.SetActive(true);
			RPreviousActiveOnesOfSecondsGameObject = ListOfROnesOfSeconds[ROnesOfSeconds].gameObject;
			RPreviousOnesOfSeconds = ROnesOfSeconds;
		}
		if (ROneTenthOfSeconds != RPreviousOneTenthOfSeconds)
		{
			RPreviousActiveOneTenthOfSecondsGameObject.SetActive(false);
			ListOfROneTenthOfSeconds[ROneTenthOfSeconds].gameObject.SetActive(true);
			RPreviousActiveOneTenthOfSecondsGameObject = ListOfROneTenthOfSeconds[ROneTenthOfSeconds].gameObject;
			RPreviousOneTenthOfSeconds = ROneTenthOfSeconds;
		}
	}
	
	/// <summary>
	/// Raises the volume by a fixed 0.001 per frame until it reaches 0.2. That takes about 200
	/// frames, roughly 5.5 s at the 36 fps target, so the fade length depends on frame rate rather
	/// than time. If the source's volume is already at or above 0.2, the loop never runs and the
	/// music keeps that volume.
	/// </summary>
	public virtual IEnumerator FadeBackgroundMusicIn()
	{
		float maxVolume = 0.2f;
		float fadeSpeed = 0.001f;
		float i = 0;
		while (AudiosSourceRaceBackgroundMusic.volume < maxVolume)
		{
			AudiosSourceRaceBackgroundMusic.volume = i;
			yield return null;
			i += fadeSpeed;
		}
	}
	
	public virtual IEnumerator LoadResultsScene()
	{
		// WaitForSeconds counts scaled time, and timeScale is below 1 after the finish, so the
		// real delay is somewhat longer than SecondsToWaitAfterRaceFinished.
		yield return new WaitForSeconds(SecondsToWaitAfterRaceFinished);
		AdMobAndroid.displayInterstital();
		Application.LoadLevel("Results");
	}
	
	public virtual IEnumerator LoadRaceOverTexture()
	{
		// Starts in the same frame as LoadResultsScene, so the game-over label appears about 2
		// scaled seconds after the finish, well before the scene changes.
		yield return new WaitForSeconds(2);
		GUITextureHolderGameOverLabel.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// In-place Fisher-Yates shuffle. Random.Range with int arguments excludes its maximum, so
	/// iterate + 1 lets an element stay where it is. Example: for length 3, the last slot swaps
	/// with any of indices 0 to 2, then slot 1 swaps with 0 or 1. Arrays of length 0 or 1 are left
	/// unchanged.
	/// </summary>
	public virtual void RandomizeBuiltinIntArray(int[] arr)
	{
		int iterate = arr.Length - 1;
		while (iterate > 0)
		{
			int index = UnityEngine.Random.Range(0, iterate + 1);
			int swapValue = arr[iterate];
			arr[iterate] = arr[index];
			arr[index] = swapValue;
			iterate--;
		}
	}
	
	/// <summary>
	/// The same in-place shuffle as RandomizeBuiltinIntArray, applied to float elements.
	/// </summary>
	public virtual void RandomizeBuiltinFloatArray(float[] arr)
	{
		int iterate = arr.Length - 1;
		while (iterate > 0)
		{
			int index = UnityEngine.Random.Range(0, iterate + 1);
			float swapValue = arr[iterate];
			arr[iterate] = arr[index];
			arr[index] = swapValue;
			iterate--;
		}
	}
	
	/// <summary>
	/// Loads Numbers/0 through Numbers/9 in order, so each list index equals the digit its texture
	/// draws. Resources.Load returns null for a missing asset, which would leave a null entry at
	/// that index.
	/// </summary>
	public virtual void InitListOfNumberTextures()
	{
		int iterate = 0;
		while (iterate < 10)
		{
			ListOfNumberTextures.Add((Texture2D) Resources.Load("Numbers/" + iterate.ToString(), typeof(Texture2D)));
			iterate++;
		}
	}
	
	/// <summary>
	/// Finds the health digit objects by hierarchy path, hides every digit, then textures list
	/// entry N with digit N. All lookups must happen before the objects are deactivated, because
	/// GameObject.Find does not return inactive objects.
	/// </summary>
	public virtual void InitializeHealthDigits()
	{
		GUITextureHolderHundreds = ((GUITexture) GameObject.Find("GUITextures/HealthDigits/Hundreds").GetComponent(typeof(GUITexture)));
		GUITextureHolderTens = ((GUITexture) GameObject.Find("GUITextures/HealthDigits/Tens").GetComponent(typeof(GUITexture)));
		GUITextureHolderOnes = ((GUITexture) GameObject.Find("GUITextures/HealthDigits/Ones").GetComponent(typeof(GUITexture)));
		GUITextureHolderPercent = ((GUITexture) GameObject.Find("GUITextures/HealthDigits/Percent").GetComponent(typeof(GUITexture)));
		ListOfTens.Add((GUITexture) GameObject.Find("GUITextures/HealthDigits/Tens/0").GetComponent(typeof(GUITexture)));
		ListOfTens.Add((GUITexture) GameObject.Find("GUITextures/HealthDigits/Tens/1").GetComponent(typeof(GUITexture)));
		ListOfTens.Add((GUITexture) GameObject.Find("GUITextures/HealthDigits/Tens/2").GetComponent(typeof(GUITexture)));
		ListOfTens.Add((GUITexture) GameObject.Find("GUITextures/HealthDigits/Tens/3").GetComponent(typeof(GUITexture)));
		ListOfTens.Add((GUITexture) GameObject.Find("GUITextures/HealthDigits/Tens/4").GetComponent(typeof(GUITexture)));
		ListOfTens.Add((GUITexture) GameObject.Find("GUITextures/HealthDigits/Tens/5").GetComponent(typeof(GUITexture)));
		ListOfTens.Add((GUITexture) GameObject.Find("GUITextures/HealthDigits/Tens/6").GetComponent(typeof(GUITexture)));
		ListOfTens.Add((GUITexture) GameObject.Find("GUITextures/HealthDigits/Tens/7").GetComponent(typeof(GUITexture)));
		ListOfTens.Add((GUITexture) GameObject.Find("GUITextures/HealthDigits/Tens/8").GetComponent(typeof(GUITexture)));
		ListOfTens.Add((GUITexture) GameObject.Find("GUITextures/HealthDigits/Tens/9").GetComponent(typeof(GUITexture)));
		ListOfTens[0].gameObject.SetActive(false);
		ListOfTens[1].gameObject.SetActive(false);
		ListOfTens[2].gameObject.SetActive(false);
		ListOfTens[3].gameObject.SetActive(false);
		ListOfTens[4].gameObject.SetActive(false);
		ListOfTens[5].gameObject.SetActive(false);
		ListOfTens[6].gameObject.SetActive(false);
		ListOfTens[7].gameObject.SetActive(false);
		ListOfTens[8].gameObject.SetActive(false);
		ListOfTens[9].gameObject.SetActive(false);
		ListOfOnes.Add((GUITexture) GameObject.Find("GUITextures/HealthDigits/Ones/0").GetComponent(typeof(GUITexture)));
		ListOfOnes.Add((GUITexture) GameObject.Find("GUITextures/HealthDigits/Ones/1").GetComponent(typeof(GUITexture)));
		ListOfOnes.Add((GUITexture) GameObject.Find("GUITextures/HealthDigits/Ones/2").GetComponent(typeof(GUITexture)));
		ListOfOnes.Add((GUITexture) GameObject.Find("GUITextures/HealthDigits/Ones/3").GetComponent(typeof(GUITexture)));
		ListOfOnes.Add((GUITexture) GameObject.Find("GUITextures/HealthDigits/Ones/4").GetComponent(typeof(GUITexture)));
		ListOfOnes.Add((GUITexture) GameObject.Find("GUITextures/HealthDigits/Ones/5").GetComponent(typeof(GUITexture)));
		ListOfOnes.Add((GUITexture) GameObject.Find("GUITextures/HealthDigits/Ones/6").GetComponent(typeof(GUITexture)));
		ListOfOnes.Add((GUITexture) GameObject.Find("GUITextures/HealthDigits/Ones/7").GetComponent(typeof(GUITexture)));
		ListOfOnes.Add((GUITexture) GameObject.Find("GUITextures/HealthDigits/Ones/8").GetComponent(typeof(GUITexture)));
		ListOfOnes.Add((GUITexture) GameObject.Find("GUITextures/HealthDigits/Ones/9").GetComponent(typeof(GUITexture)));
		ListOfOnes[0].gameObject.SetActive(false);
		ListOfOnes[1].gameObject.SetActive(false);
		ListOfOnes[2].gameObject.SetActive(false);
		ListOfOnes[3].gameObject.SetActive(false);
		ListOfOnes[4].gameObject.SetActive(false);
		ListOfOnes[5].gameObject.SetActive(false);
		ListOfOnes[6].gameObject.SetActive(false);
		ListOfOnes[7].gameObject.SetActive(false);
		ListOfOnes[8].gameObject.SetActive(false);
		ListOfOnes[9].gameObject.SetActive(false);
		// The hundreds position only ever shows the "1" of 100%, so it gets a fixed texture
		// instead of one from ListOfTens.
		GUITextureHolderHundreds.guiTexture.texture = (Texture2D) Resources.Load("Numbers/1", typeof(Texture2D));
		// The counter walks in step with the list, so the Nth digit object receives
		// ListOfNumberTextures[N]; this needs at least as many textures as list entries.
		int iterate = 0;
		{
			System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(ListOfTens);
			while (enumerator.MoveNext())
			{
				GUITexture GUITextureElement;
				GUITextureElement = (GUITexture) enumerator.Current;
				GUITextureElement.guiTexture.texture = ListOfNumberTextures[iterate];
				UnityScript.Lang.UnityRuntimeServices.Update(enumerator, GUITextureElement);
				iterate++;
			}
		}
		iterate = 0;
		{
			System.Collections.IEnumerator enumerator2 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(ListOfOnes);
			while (enumerator2.MoveNext())
			{
				GUITexture GUITextureElement2;
				GUITextureElement2 = (GUITexture) enumerator2.Current;
				GUITextureElement2.guiTexture.texture = ListOfNumberTextures[iterate];
				UnityScript.Lang.UnityRuntimeServices.Update(enumerator2, GUITextureElement2);
				iterate++;
			}
		}
		GUITextureHolderPercent.guiTexture.texture = (Texture2D) Resources.Load("Numbers/Percent", typeof(Texture2D));
	}
	
	/// <summary>
	/// Builds the race clock the same way as the health digits: find each position's ten (or, for
	/// tens of seconds, six) digit objects by path, hide them all, and texture entry N with digit
	/// N. Both colon separators share one loaded texture.
	/// </summary>
	public virtual void InitializeRaceTimeDigits()
	{
		GUITextureRHolderMinutes = ((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/Minutes").GetComponent(typeof(GUITexture)));
		GUITextureRHolderDoublePointFirst = ((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/DoublePointFirst").GetComponent(typeof(GUITexture)));
		GUITextureRHolderDoublePointSecond = ((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/DoublePointSecond").GetComponent(typeof(GUITexture)));
		GUITextureRHolderOnesOfSeconds = ((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OnesOfSeconds").GetComponent(typeof(GUITexture)));
		GUITextureRHolderTensOfSeconds = ((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/TensOfSeconds").GetComponent(typeof(GUITexture)));
		GUITextureRHolderOneTenthOfSeconds = ((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OneTenthOfSeconds").GetComponent(typeof(GUITexture)));
		GUITextureRHolderDoublePointFirst.guiTexture.texture = (Texture2D) Resources.Load("Numbers/DoublePoint", typeof(Texture2D));
		GUITextureRHolderDoublePointSecond.guiTexture.texture = (Texture2D) Resources.Load("Numbers/DoublePoint", typeof(Texture2D));
		ListOfRMinutes.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/Minutes/0").GetComponent(typeof(GUITexture)));
		ListOfRMinutes.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/Minutes/1").GetComponent(typeof(GUITexture)));
		ListOfRMinutes.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/Minutes/2").GetComponent(typeof(GUITexture)));
		ListOfRMinutes.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/Minutes/3").GetComponent(typeof(GUITexture)));
		ListOfRMinutes.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/Minutes/4").GetComponent(typeof(GUITexture)));
		ListOfRMinutes.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/Minutes/5").GetComponent(typeof(GUITexture)));
		ListOfRMinutes.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/Minutes/6").GetComponent(typeof(GUITexture)));
		ListOfRMinutes.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/Minutes/7").GetComponent(typeof(GUITexture)));
		ListOfRMinutes.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/Minutes/8").GetComponent(typeof(GUITexture)));
		ListOfRMinutes.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/Minutes/9").GetComponent(typeof(GUITexture)));
		ListOfRMinutes[0].gameObject.SetActive(false);
		ListOfRMinutes[1].gameObject.SetActive(false);
		ListOfRMinutes[2].gameObject.SetActive(false);
		ListOfRMinutes[3].gameObject.SetActive(false);
		ListOfRMinutes[4].gameObject.SetActive(false);
		ListOfRMinutes[5].gameObject.SetActive(false);
		ListOfRMinutes[6].gameObject.SetActive(false);
		ListOfRMinutes[7].gameObject.SetActive(false);
		ListOfRMinutes[8].gameObject.SetActive(false);
		ListOfRMinutes[9].gameObject.SetActive(false);
		ListOfROnesOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OnesOfSeconds/0").GetComponent(typeof(GUITexture)));
		ListOfROnesOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OnesOfSeconds/1").GetComponent(typeof(GUITexture)));
		ListOfROnesOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OnesOfSeconds/2").GetComponent(typeof(GUITexture)));
		ListOfROnesOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OnesOfSeconds/3").GetComponent(typeof(GUITexture)));
		ListOfROnesOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OnesOfSeconds/4").GetComponent(typeof(GUITexture)));
		ListOfROnesOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OnesOfSeconds/5").GetComponent(typeof(GUITexture)));
		ListOfROnesOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OnesOfSeconds/6").GetComponent(typeof(GUITexture)));
		ListOfROnesOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OnesOfSeconds/7").GetComponent(typeof(GUITexture)));
		ListOfROnesOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OnesOfSeconds/8").GetComponent(typeof(GUITexture)));
		ListOfROnesOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OnesOfSeconds/9").GetComponent(typeof(GUITexture)));
		ListOfROnesOfSeconds[0].gameObject.SetActive(false);
		ListOfROnesOfSeconds[1].gameObject.SetActive(false);
		ListOfROnesOfSeconds[2].gameObject.SetActive(false);
		ListOfROnesOfSeconds[3].gameObject.SetActive(false);
		ListOfROnesOfSeconds[4].gameObject.SetActive(false);
		ListOfROnesOfSeconds[5].gameObject.SetActive(false);
		ListOfROnesOfSeconds[6].gameObject.SetActive(false);
		ListOfROnesOfSeconds[7].gameObject.SetActive(false);
		ListOfROnesOfSeconds[8].gameObject.SetActive(false);
		ListOfROnesOfSeconds[9].gameObject.SetActive(false);
		ListOfROneTenthOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OneTenthOfSeconds/0").GetComponent(typeof(GUITexture)));
		ListOfROneTenthOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OneTenthOfSeconds/1").GetComponent(typeof(GUITexture)));
		ListOfROneTenthOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OneTenthOfSeconds/2").GetComponent(typeof(GUITexture)));
		ListOfROneTenthOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OneTenthOfSeconds/3").GetComponent(typeof(GUITexture)));
		ListOfROneTenthOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OneTenthOfSeconds/4").GetComponent(typeof(GUITexture)));
		ListOfROneTenthOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OneTenthOfSeconds/5").GetComponent(typeof(GUITexture)));
		ListOfROneTenthOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OneTenthOfSeconds/6").GetComponent(typeof(GUITexture)));
		ListOfROneTenthOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OneTenthOfSeconds/7").GetComponent(typeof(GUITexture)));
		ListOfROneTenthOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OneTenthOfSeconds/8").GetComponent(typeof(GUITexture)));
		ListOfROneTenthOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OneTenthOfSeconds/9").GetComponent(typeof(GUITexture)));
		ListOfROneTenthOfSeconds[0].gameObject.SetActive(false);
		ListOfROneTenthOfSeconds[1].gameObject.SetActive(false);
		ListOfROneTenthOfSeconds[2].gameObject.SetActive(false);
		ListOfROneTenthOfSeconds[3].gameObject.SetActive(false);
		ListOfROneTenthOfSeconds[4].gameObject.SetActive(false);
		ListOfROneTenthOfSeconds[5].gameObject.SetActive(false);
		ListOfROneTenthOfSeconds[6].gameObject.SetActive(false);
		ListOfROneTenthOfSeconds[7].gameObject.SetActive(false);
		ListOfROneTenthOfSeconds[8].gameObject.SetActive(false);
		ListOfROneTenthOfSeconds[9].gameObject.SetActive(false);
		// Only digits 0 to 5 exist for tens of seconds, which matches the largest value
		// UpdateRaceTimeDigits can produce (59 seconds gives 5).
		ListOfRTensOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/TensOfSeconds/0").GetComponent(typeof(GUITexture)));
		ListOfRTensOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/TensOfSeconds/1").GetComponent(typeof(GUITexture)));
		ListOfRTensOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/TensOfSeconds/2").GetComponent(typeof(GUITexture)));
		ListOfRTensOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/TensOfSeconds/3").GetComponent(typeof(GUITexture)));
		ListOfRTensOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/TensOfSeconds/4").GetComponent(typeof(GUITexture)));
		ListOfRTensOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/TensOfSeconds/5").GetComponent(typeof(GUITexture)));
		ListOfRTensOfSeconds[0].gameObject.SetActive(false);
		ListOfRTensOfSeconds[1].gameObject.SetActive(false);
		ListOfRTensOfSeconds[2].gameObject.SetActive(false);
		ListOfRTensOfSeconds[3].gameObject.SetActive(false);
		ListOfRTensOfSeconds[4].gameObject.SetActive(false);
		ListOfRTensOfSeconds[5].gameObject.SetActive(false);
		int iterate = 0;
		{
			System.Collections.IEnumerator enumerator3 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(ListOfRMinutes);
			while (enumerator3.MoveNext())
			{
				GUITexture GUITextureElement3;
				GUITextureElement3 = (GUITexture) enumerator3.Current;
				GUITextureElement3.guiTexture.texture = ListOfNumberTextures[iterate];
				UnityScript.Lang.UnityRuntimeServices.Update(enumerator3, GUITextureElement3);
				iterate++;
			}
		}
		iterate = 0;
		{
			System.Collections.IEnumerator enumerator4 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(ListOfROnesOfSeconds);
			while (enumerator4.MoveNext())
			{
				GUITexture GUITextureElement4;
				GUITextureElement4 = (GUITexture) enumerator4.Current;
				GUITextureElement4.guiTexture.texture = ListOfNumberTextures[iterate];
				UnityScript.Lang.UnityRuntimeServices.Update(enumerator4, GUITextureElement4);
				iterate++;
			}
		}
		iterate = 0;
		{
			System.Collections.IEnumerator enumerator5 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(ListOfROneTenthOfSeconds);
			while (enumerator5.MoveNext())
			{
				GUITexture GUITextureElement5;
				GUITextureElement5 = (GUITexture) enumerator5.Current;
				GUITextureElement5.guiTexture.texture = ListOfNumberTextures[iterate];
				UnityScript.Lang.UnityRuntimeServices.Update(enumerator5, GUITextureElement5);
				iterate++;
			}
		}
		// Walks just the six tens-of-seconds entries, so they receive textures 0 to 5.
		iterate = 0;
		{
			System.Collections.IEnumerator enumerator6 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(ListOfRTensOfSeconds);
			while (enumerator6.MoveNext())
			{
				GUITexture GUITextureElement6;
				GUITextureElement6 = (GUITexture) enumerator6.Current;
				GUITextureElement6.guiTexture.texture = ListOfNumberTextures[iterate];
				UnityScript.Lang.UnityRuntimeServices.Update(enumerator6, GUITextureElement6);
				iterate++;
			}
		}
	}
	
	/// <summary>
	/// Finds the HUD group objects and labels by name and loads their textures. It reads
	/// ChosenTrackNumber, so it must run after Awake has read it from PlayerPrefs; for example,
	/// track 2 loads "TextureTargetTimeValue2".
	/// </summary>
	public virtual void InitializeOtherGUITextures()
	{
		GUITextureHolderRaceTimeDigitsGameObject = GameObject.Find("RaceTimeDigits").gameObject;
		GUITextureHolderHealthDigitsGameObject = GameObject.Find("HealthDigits").gameObject;
		GUITextureHolderGameOverLabel = ((GUITexture) GameObject.Find("LabelGameOver").GetComponent(typeof(GUITexture)));
		GUITextureHolderGameOverLabel.guiTexture.texture = (Texture) Resources.Load("GameOver");
		// Hidden until LoadRaceOverTexture switches it on after the finish.
		GUITextureHolderGameOverLabel.gameObject.SetActive(false);
		GUITextureHolderHealthLabel = ((GUITexture) GameObject.Find("LabelHealth").GetComponent(typeof(GUITexture)));
		GUITextureHolderHealthLabel.guiTexture.texture = (Texture) Resources.Load("TextureHealth");
		GUITextureHolderTargetTimeLabel = ((GUITexture) GameObject.Find("LabelTargetTime").GetComponent(typeof(GUITexture)));
		GUITextureHolderTargetTimeLabel.guiTexture.texture = (Texture) Resources.Load("TextureTargetTime");
		GUITextureHolderTargetTimeValueLabel = ((GUITexture) GameObject.Find("LabelTargetTimeValue").GetComponent(typeof(GUITexture)));
		GUITextureHolderTargetTimeValueLabel.guiTexture.texture = (Texture) Resources.Load("TextureTargetTimeValue" + ChosenTrackNumber.ToString());
	}
	
	/// <summary>
	/// Scales the pixel inset of each HUD texture by Screen.width / 800, multiplying both width and
	/// height by the same factor so the shapes keep their proportions. Example: on a
	/// 1280-pixel-wide screen the factor is 1.6, so a 40 x 50 inset becomes 64 x 80. The inset's x
	/// and y stay untouched. Each call multiplies again, so it must run only once per scene.
	/// </summary>
	public virtual void ScaleGUITextures()
	{
		float wantedWidth = 800;
		float scalingWidth = Screen.width / wantedWidth;
		GUITexture GUITextureElement;
		System.Collections.IEnumerator enumerator;
		GUITexture GUITextureElement2;
		System.Collections.IEnumerator enumerator2;
		GUITexture GUITextureElement3;
		System.Collections.IEnumerator enumerator3;
		GUITexture GUITextureElement4;
		System.Collections.IEnumerator enumerator4;
		GUITexture GUITextureElement5;
		System.Collections.IEnumerator enumerator5;
		GUITexture GUITextureElement6;
		System.Collections.IEnumerator enumerator6;
		// Rect is a struct and pixelInset returns a copy, so the change only takes effect when a
		// new Rect is assigned back. Width and height are updated in two separate assignments.
		GUITextureHolderGameOverLabel.pixelInset = new Rect(GUITextureHolderGameOverLabel.pixelInset.x, GUITextureHolderGameOverLabel.pixelInset.y, GUITextureHolderGameOverLabel.pixelInset.width * scalingWidth, GUITextureHolderGameOverLabel.pixelInset.height);
		GUITextureHolderGameOverLabel.pixelInset = new Rect(GUITextureHolderGameOverLabel.pixelInset.x, GUITextureHolderGameOverLabel.pixelInset.y, GUITextureHolderGameOverLabel.pixelInset.width, GUITextureHolderGameOverLabel.pixelInset.height * scalingWidth);
		GUITextureHolderHealthLabel.pixelInset = new Rect(GUITextureHolderHealthLabel.pixelInset.x, GUITextureHolderHealthLabel.pixelInset.y, GUITextureHolderHealthLabel.pixelInset.width * scalingWidth, GUITextureHolderHealthLabel.pixelInset.height);
		GUITextureHolderHealthLabel.pixelInset = new Rect(GUITextureHolderHealthLabel.pixelInset.x, GUITextureHolderHealthLabel.pixelInset.y, GUITextureHolderHealthLabel.pixelInset.width, GUITextureHolderHealthLabel.pixelInset.height * scalingWidth);
		GUITextureHolderTargetTimeLabel.pixelInset = new Rect(GUITextureHolderTargetTimeLabel.pixelInset.x, GUITextureHolderTargetTimeLabel.pixelInset.y, GUITextureHolderTargetTimeLabel.pixelInset.width * scalingWidth, GUITextureHolderTargetTimeLabel.pixelInset.height);
		GUITextureHolderTargetTimeLabel.pixelInset = new Rect(GUITextureHolderTargetTimeLabel.pixelInset.x, GUITextureHolderTargetTimeLabel.pixelInset.y, GUITextureHolderTargetTimeLabel.pixelInset.width, GUITextureHolderTargetTimeLabel.pixelInset.height * scalingWidth);
		GUITextureHolderTargetTimeValueLabel.pixelInset = new Rect(GUITextureHolderTargetTimeValueLabel.pixelInset.x, GUITextureHolderTargetTimeValueLabel.pixelInset.y, GUITextureHolderTargetTimeValueLabel.pixelInset.width * scalingWidth, GUITextureHolderTargetTimeValueLabel.pixelInset.height);
		GUITextureHolderTargetTimeValueLabel.pixelInset = new Rect(GUITextureHolderTargetTimeValueLabel.pixelInset.x, GUITextureHolderTargetTimeValueLabel.pixelInset.y, GUITextureHolderTargetTimeValueLabel.pixelInset.width, GUITextureHolderTargetTimeValueLabel.pixelInset.height * scalingWidth);
		GUITextureHolderHundreds.pixelInset = new Rect(GUITextureHolderHundreds.pixelInset.x, GUITextureHolderHundreds.pixelInset.y, GUITextureHolderHundreds.pixelInset.width * scalingWidth, GUITextureHolderHundreds.pixelInset.height);
		GUITextureHolderHundreds.pixelInset = new Rect(GUITextureHolderHundreds.pixelInset.x, GUITextureHolderHundreds.pixelInset.y, GUITextureHolderHundreds.pixelInset.width, GUITextureHolderHundreds.pixelInset.height * scalingWidth);
		enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(ListOfTens);
		while (enumerator.MoveNext())
		{
			GUITextureElement = (GUITexture) enumerator.Current;
			GUITextureElement.pixelInset = new Rect(GUITextureElement.pixelInset.x, GUITextureElement.pixelInset.y, GUITextureElement.pixelInset.width * scalingWidth, GUITextureElement.pixelInset.height);
			UnityScript.Lang.UnityRuntimeServices.Update(enumerator, GUITextureElement);
			GUITextureElement.pixelInset = new Rect(GUITextureElement.pixelInset.x, GUITextureElement.pixelInset.y, GUITextureElement.pixelInset.width, GUITextureElement.pixelInset.height * scalingWidth);
			UnityScript.Lang.UnityRuntimeServices.Update(enumerator, GUITextureElement);
		}
		enumerator2 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(ListOfOnes);
		while (enumerator2.MoveNext())
		{
			GUITextureElement2 = (GUITexture) enumerator2.Current;
			GUITextureElement2.pixelInset = new Rect(GUITextureElement2.pixelInset.x, GUITextureElement2.pixelInset.y, GUITextureElement2.pixelInset.width * scalingWidth, GUITextureElement2.pixelInset.height);
			UnityScript.Lang.UnityRuntimeServices.Update(enumerator2, GUITextureElement2);
			GUITextureElement2.pixelInset = new Rect(GUITextureElement2.pixelInset.x, GUITextureElement2.pixelInset.y, GUITextureElement2.pixelInset.width, GUITextureElement2.pixelInset.height * scalingWidth);
			UnityScript.Lang.UnityRuntimeServices.Update(enumerator2, GUITextureElement2);
		}
		GUITextureHolderPercent.pixelInset = new Rect(GUITextureHolderPercent.pixelInset.x, GUITextureHolderPercent.pixelInset.y, GUITextureHolderPercent.pixelInset.width * scalingWidth, GUITextureHolderPercent.pixelInset.height);
		GUITextureHolderPercent.pixelInset = new Rect(GUITextureHolderPercent.pixelInset.x, GUITextureHolderPercent.pixelInset.y, GUITextureHolderPercent.pixelInset.width, GUITextureHolderPercent.pixelInset.height * scalingWidth);
		enumerator3 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(ListOfRMinutes);
		while (enumerator3.MoveNext())
		{
			GUITextureElement3 = (GUITexture) enumerator3.Current;
			GUITextureElement3.pixelInset = new Rect(GUITextureElement3.pixelInset.x, GUITextureElement3.pixelInset.y, GUITextureElement3.pixelInset.width * scalingWidth, GUITextureElement3.pixelInset.height);
			UnityScript.Lang.UnityRuntimeServices.Update(enumerator3, GUITextureElement3);
			GUITextureElement3.pixelInset = new Rect(GUITextureElement3.pixelInset.x, GUITextureElement3.pixelInset.y, GUITextureElement3.pixelInset.width, GUITextureElement3.pixelInset.height * scalingWidth);
			UnityScript.Lang.UnityRuntimeServices.Update(enumerator3, GUITextureElement3);
		}
		GUITextureRHolderDoublePointFirst.pixelInset = new Rect(GUITextureRHolderDoublePointFirst.pixelInset.x, GUITextureRHolderDoublePointFirst.pixelInset.y, GUITextureRHolderDoublePointFirst.pixelInset.width * scalingWidth, GUITextureRHolderDoublePointFirst.pixelInset.height);
		GUITextureRHolderDoublePointFirst.pixelInset = new Rect(GUITextureRHolderDoublePointFirst.pixelInset.x, GUITextureRHolderDoublePointFirst.pixelInset.y, GUITextureRHolderDoublePointFirst.pixelInset.width, GUITextureRHolderDoublePointFirst.pixelInset.height * scalingWidth);
		enumerator4 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(ListOfRTensOfSeconds);
		while (enumerator4.MoveNext())
		{
			GUITextureElement4 = (GUITexture) enumerator4.Current;
			GUITextureElement4.pixelInset = new Rect(GUITextureElement4.pixelInset.x, GUITextureElement4.pixelInset.y, GUITextureElement4.pixelInset.width * scalingWidth, GUITextureElement4.pixelInset.height);
			UnityScript.Lang.UnityRuntimeServices.Update(enumerator4, GUITextureElement4);
			GUITextureElement4.pixelInset = new Rect(GUITextureElement4.pixelInset.x, GUITextureElement4.pixelInset.y, GUITextureElement4.pixelInset.width, GUITextureElement4.pixelInset.height * scalingWidth);
			UnityScript.Lang.UnityRuntimeServices.Update(enumerator4, GUITextureElement4);
		}
		enumerator5 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(ListOfROnesOfSeconds);
		while (enumerator5.MoveNext())
		{
			GUITextureElement5 = (GUITexture) enumerator5.Current;
			GUITextureElement5.pixelInset = new Rect(GUITextureElement5.pixelInset.x, GUITextureElement5.pixelInset.y, GUITextureElement5.pixelInset.width * scalingWidth, GUITextureElement5.pixelInset.height);
			UnityScript.Lang.UnityRuntimeServices.Update(enumerator5, GUITextureElement5);
			GUITextureElement5.pixelInset = new Rect(GUITextureElement5.pixelInset.x, GUITextureElement5.pixelInset.y, GUITextureElement5.pixelInset.width, GUITextureElement5.pixelInset.height * scalingWidth);
			UnityScript.Lang.UnityRuntimeServices.Update(enumerator5, GUITextureElement5);
		}
		enumerator6 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(ListOfROneTenthOfSeconds);
		while (enumerator6.MoveNext())
		{
			GUITextureElement6 = (GUITexture) enumerator6.Current;
			GUITextureElement6.pixelInset = new Rect(GUITextureElement6.pixelInset.x, GUITextureElement6.pixelInset.y, GUITextureElement6.pixelInset.width * scalingWidth, GUITextureElement6.pixelInset.height);
			UnityScript.Lang.UnityRuntimeServices.Update(enumerator6, GUITextureElement6);
			GUITextureElement6.pixelInset = new Rect(GUITextureElement6.pixelInset.x, GUITextureElement6.pixelInset.y, GUITextureElement6.pixelInset.width, GUITextureElement6.pixelInset.height * scalingWidth);
			UnityScript.Lang.UnityRuntimeServices.Update(enumerator6, GUITextureElement6);
		}
		GUITextureRHolderDoublePointSecond.pixelInset = new Rect(GUITextureRHolderDoublePointSecond.pixelInset.x, GUITextureRHolderDoublePointSecond.pixelInset.y, GUITextureRHolderDoublePointSecond.pixelInset.width * scalingWidth, GUITextureRHolderDoublePointSecond.pixelInset.height);
		GUITextureRHolderDoublePointSecond.pixelInset = new Rect(GUITextureRHolderDoublePointSecond.pixelInset.x, GUITextureRHolderDoublePointSecond.pixelInset.y, GUITextureRHolderDoublePointSecond.pixelInset.width, GUITextureRHolderDoublePointSecond.pixelInset.height * scalingWidth);
	}
	
	/// <summary>
	/// Places the health readout in viewport coordinates (0 to 1). Each element starts at the
	/// previous element's x plus one digit width, pulled left by a small fixed overlap, and copies
	/// the previous y. The digit width is measured from the already scaled ListOfRMinutes[0], so
	/// this must run after ScaleGUITextures and InitializeRaceTimeDigits.
	/// </summary>
	public virtual void SetHealthDigitGUITexturesPosition()
	{
		float posLeft = default(float);
		float posDown = default(float);
		float TextureWidthPixels = ListOfRMinutes[0].pixelInset.width;
		float TextureHeightPixels = ListOfRMinutes[0].pixelInset.height;
		// After scaling, width / Screen.width equals original width / 800, so the spacing is the
		// same fraction of the screen on any resolution. Example: a 40-pixel texture gives 0.05.
		float TextureWidthPercent = TextureWidthPixels / Screen.width;
		float TextureHeightPercent = TextureHeightPixels / Screen.height;
		posLeft = 0.36f;
		posDown = 0.02f;
		// Hundreds goes at x 0.50, y 0.02. With a 0.05 digit width the layout continues as tens at
		// 0.53, ones at 0.561 and the percent sign at 0.599.
		float startPoint = posLeft + 0.14f;
		Vector3 _Vector = GUITextureHolderHundreds.transform.position;
		float _y;
		Vector3 _CachedVector;
		float _x;
		Vector3 _Vector2;
		float _y2;
		Vector3 _CachedVector2;
		float _x2;
		Vector3 _Vector3;
		float _y3;
		Vector3 _CachedVector3;
		float _x3;
		Vector3 _Vector4;
		float _y4;
		Vector3 _CachedVector4;
		_Vector.x = startPoint;
		GUITextureHolderHundreds.transform.position = _Vector;
		_y = posDown;
		_CachedVector = GUITextureHolderHundreds.transform.position;
		_CachedVector.y = _y;
		GUITextureHolderHundreds.transform.position = _CachedVector;
		_x = GUITextureHolderHundreds.transform.position.x + TextureWidthPercent - 0.02f;
		_Vector2 = GUITextureHolderTens.transform.position;
		_Vector2.x = _x;
		GUITextureHolderTens.transform.position = _Vector2;
		_y2 = GUITextureHolderHundreds.transform.position.y;
		_CachedVector2 = GUITextureHolderTens.transform.position;
		_CachedVector2.y = _y2;
		GUITextureHolderTens.transform.position = _CachedVector2;
		_x2 = GUITextureHolderTens.transform.position.x + TextureWidthPercent - 0.019f;
		_Vector3 = GUITextureHolderOnes.transform.position;
		_Vector3.x = _x2;
		GUITextureHolderOnes.transform.position = _Vector3;
		_y3 = GUITextureHolderTens.transform.position.y;
		_CachedVector3 = GUITextureHolderOnes.transform.position;
		_CachedVector3.y = _y3;
		GUITextureHolderOnes.transform.position = _CachedVector3;
		_x3 = GUITextureHolderOnes.transform.position.x + TextureWidthPercent - 0.012f;
		_Vector4 = GUITextureHolderPercent.transform.position;
		_Vector4.x = _x3;
		GUITextureHolderPercent.transform.position = _Vector4;
		_y4 = GUITextureHolderOnes.transform.position.y;
		_CachedVector4 = GUITextureHolderPercent.transform.position;
		_CachedVector4.y = _y4;
		GUITextureHolderPercent.transform.position = _CachedVector4;
	}
	
	/// <summary>
	/// Lays out the clock left to right along y 0.93, copying y from the minutes holder. The colons
	/// sit a fixed 0.016 to the right of the digit before them, and each digit sits one digit width
	/// minus a small overlap to the right of the previous element. Example with a 0.05 width:
	/// minutes 0.44, first colon 0.456, tens 0.486, ones 0.52, second colon 0.536, tenths 0.568.
	/// </summary>
	public virtual void SetRaceTimeDigitGUITexturesPosition()
	{
		float posLeft = default(float);
		float posDown = default(float);
		float TextureWidthPixels = ListOfRMinutes[0].pixelInset.width;
		float TextureHeightPixels = ListOfRMinutes[0].pixelInset.height;
		float TextureWidthPercent = TextureWidthPixels / Screen.width;
		float TextureHeightPercent = TextureHeightPixels / Screen.height;
		posLeft = 0.3f;
		posDown = 0.93f;
		float startPoint = posLeft + 0.14f;
		Vector3 _Vector = GUITextureRHolderMinutes.transform.position;
		float _x;
		Vector3 _CachedVector;
		float _y;
		Vector3 _CachedVector2;
		float _x2;
		Vector3 _Vector2;
		float _y2;
		Vector3 _CachedVector3;
		float _x3;
		Vector3 _Vector3;
		float _y3;
		Vector3 _CachedVector4;
		float _x4;
		Vector3 _Vector4;
		float _y4;
		Vector3 _CachedVector5;
		float _x5;
		Vector3 _Vector5;
		float _y5;
		Vector3 _CachedVector6;
		Vector3 _Vector6;
		float _y6;
		_Vector.x = startPoint;
		GUITextureRHolderMinutes.transform.position = _Vector;
		_y = posDown;
		_CachedVector = GUITextureRHolderMinutes.transform.position;
		_CachedVector.y = _y;
		GUITextureRHolderMinutes.transform.position = _CachedVector;
		_x = GUITextureRHolderMinutes.transform.position.x + 0.016f;
		_Vector2 = GUITextureRHolderDoublePointFirst.transform.position;
		_Vector2.x = _x;
		GUITextureRHolderDoublePointFirst.transform.position = _Vector2;
		_y2 = GUITextureRHolderMinutes.transform.position.y;
		_CachedVector2 = GUITextureRHolderDoublePointFirst.transform.position;
		_CachedVector2.y = _y2;
		GUITextureRHolderDoublePointFirst.transform.position = _CachedVector2;
		_x2 = GUITextureRHolderDoublePointFirst.transform.position.x + TextureWidthPercent - 0.02f;
		_Vector3 = GUITextureRHolderTensOfSeconds.transform.position;
		_Vector3.x = _x2;
		GUITextureRHolderTensOfSeconds.transform.position = _Vector3;
		_y3 = GUITextureRHolderMinutes.transform.position.y;
		_CachedVector3 = GUITextureRHolderTensOfSeconds.transform.position;
		_CachedVector3.y = _y3;
		GUITextureRHolderTensOfSeconds.transform.position = _CachedVector3;
		_x3 = GUITextureRHolderTensOfSeconds.transform.position.x + TextureWidthPercent - 0.016f;
		_Vector4 = GUITextureRHolderOnesOfSeconds.transform.position;
		_Vector4.x = _x3;
		GUITextureRHolderOnesOfSeconds.transform.position = _Vector4;
		_y4 = GUITextureRHolderMinutes.transform.position.y;
		_CachedVector4 = GUITextureRHolderOnesOfSeconds.transform.position;
		_CachedVector4.y = _y4;
		GUITextureRHolderOnesOfSeconds.transform.position = _CachedVector4;
		_x4 = GUITextureRHolderOnesOfSeconds.transform.position.x + 0.016f;
		_Vector5 = GUITextureRHolderDoublePointSecond.transform.position;
		_Vector5.x = _x4;
		GUITextureRHolderDoublePointSecond.transform.position = _Vector5;
		_y5 = GUITextureRHolderMinutes.transform.position.y;
		_CachedVector5 = GUITextureRHolderDoublePointSecond.transform.position;
		_CachedVector5.y = _y5;
		GUITextureRHolderDoublePointSecond.transform.position = _CachedVector5;
		_x5 = GUITextureRHolderDoublePointSecond.transform.position.x + TextureWidthPercent - 0.018f;
		_Vector6 = GUITextureRHolderOneTenthOfSeconds.transform.position;
		_Vector6.x = _x5;
		GUITextureRHolderOneTenthOfSeconds.transform.position = _Vector6;
		_y6 = GUITextureRHolderMinutes.transform.position.y;
		_CachedVector6 = GUITextureRHolderOneTenthOfSeconds.transform.position;
		_CachedVector6.y = _y6;
		GUITextureRHolderOneTenthOfSeconds.transform.position = _CachedVector6;
	}
	}
