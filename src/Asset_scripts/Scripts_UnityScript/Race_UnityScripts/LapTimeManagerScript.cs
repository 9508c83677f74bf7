using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LapTimeManagerScript : MonoBehaviour
{
	public CameraScript ScriptForCamera;
	
	public TouchInputScript TouchInput;
	
	public  CarScript ScriptForCar;
	
	public  GUITexture GUITextureHolderGameOverLabel;
	
	public  GUITexture GUITextureHolderHealthLabel;
	
	public  GUITexture GUITextureHolderTargetTimeLabel;
	
	public  GUITexture GUITextureHolderTargetTimeValueLabel;
	
	public  GameObject GUITextureHolderRaceTimeDigitsGameObject;
	
	public  GameObject GUITextureHolderHealthDigitsGameObject;
	
	public  GUITexture GUITextureHolderHundreds;
	
	public  GUITexture GUITextureHolderTens;
	
	public  GUITexture GUITextureHolderOnes;
	
	public  GUITexture GUITextureHolderPercent;
	
	public  System.Collections.Generic.List<UnityEngine.GUITexture> ListOfTens = new System.Collections.Generic.List<UnityEngine.GUITexture>();
	
	public  System.Collections.Generic.List<UnityEngine.GUITexture> ListOfOnes = new System.Collections.Generic.List<UnityEngine.GUITexture>();
	
	private int Hundreds = 0;
	
	private int Tens = 0;
	
	private int Ones = 0;
	
	private int PreviousHundreds = 0;
	
	private int PreviousTens = 0;
	
	private int PreviousOnes = 0;
	
	private GameObject PreviousActiveHundredsGameObject;
	
	private GameObject PreviousActiveTensGameObject;
	
	private GameObject PreviousActiveOnesGameObject;
	
	public  GUITexture GUITextureRHolderMinutes;
	
	public  GUITexture GUITextureRHolderDoublePointFirst;
	
	public  GUITexture GUITextureRHolderDoublePointSecond;
	
	public  GUITexture GUITextureRHolderOnesOfSeconds;
	
	public  GUITexture GUITextureRHolderTensOfSeconds;
	
	public  GUITexture GUITextureRHolderOneTenthOfSeconds;
	
	public  System.Collections.Generic.List<UnityEngine.GUITexture> ListOfRMinutes = new System.Collections.Generic.List<UnityEngine.GUITexture>();
	
	public  System.Collections.Generic.List<UnityEngine.GUITexture> ListOfROnesOfSeconds = new System.Collections.Generic.List<UnityEngine.GUITexture>();
	
	public  System.Collections.Generic.List<UnityEngine.GUITexture> ListOfRTensOfSeconds = new System.Collections.Generic.List<UnityEngine.GUITexture>();
	
	public  System.Collections.Generic.List<UnityEngine.GUITexture> ListOfROneTenthOfSeconds = new System.Collections.Generic.List<UnityEngine.GUITexture>();
	
	private int RMinutes = 0;
	
	private int RSeconds = 0;
	
	private int RTensOfSeconds = 0;
	
	private int ROnesOfSeconds = 0;
	
	private int ROneTenthOfSeconds = 0;
	
	private int RPreviousMinutes = 0;
	
	private int RPreviousSeconds = 0;
	
	private int RPreviousTensOfSeconds = 0;
	
	private int RPreviousOnesOfSeconds = 0;
	
	private int RPreviousOneTenthOfSeconds = 0;
	
	private GameObject RPreviousActiveMinutesGameObject;
	
	private GameObject RPreviousActiveTensOfSecondsGameObject;
	
	private GameObject RPreviousActiveOnesOfSecondsGameObject;
	
	private GameObject RPreviousActiveOneTenthOfSecondsGameObject;
	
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
	
	[NonSerialized]
	public static float RaceTimeForCar = 0;
	
	[NonSerialized]
	public static int SecondsToWaitAfterRaceFinished;
	
	private System.Collections.Generic.List<UnityEngine.Texture2D> ListOfNumberTextures = new System.Collections.Generic.List<UnityEngine.Texture2D>();
	
	public AudioSource AudiosSourceRaceBackgroundMusic;
	
	public float StartTimeForTimer;
	
	public GameObject[] ArrayOfPlayerCarGameObjects;
	
	public GameObject[] ArrayOfCarGhostGameObjects;
	
	public GameObject ChosenCarObject;
	
	public GameObject ChosenCarGhostObject;
	
	public  GUIText ApuTeksti;
	public void OnEnable() => Screen.sleepTimeout = (int) -1;
	public void OnDisable() => Screen.sleepTimeout = (int) -2;
	public void Awake()
	{
		AdMobAndroid.hideBanner(true);
		AdMobAndroid.requestInterstital(MainScript.IdInterstitial);
		Application.targetFrameRate = (int) 36;
		ScriptForCamera = ((CameraScript) GameObject.Find("Main Camera").GetComponent(typeof(CameraScript)));
		TouchInput = ((TouchInputScript) GameObject.Find("TouchInput").GetComponent(typeof(TouchInputScript)));
		RaceFinishedForPlayer = false;
		RaceStartedForPlayer = false;
		LoadResultsSceneCalled = false;
		PlayBackgroundMusic = false;
		CarDestroyed = false;
		ChosenTrackNumber = 0;
		ChosenCarNumber = 0;
		RaceTimeForCar = (int) 0;
		SecondsToWaitAfterRaceFinished = (int) 6;
		Time.timeScale = 1f;
		ChosenTrackNumber = PlayerPrefs.GetInt("ChosenTrack", (int) 0);
		ChosenCarNumber = PlayerPrefs.GetInt("ChosenCar", (int) 0);
		ChosenCarObject = ArrayOfPlayerCarGameObjects[ChosenCarNumber];
		ChosenCarObject.SetActive((bool) true);
		ChosenCarGhostObject = ArrayOfCarGhostGameObjects[ChosenCarNumber];
		ChosenCarGhostObject.SetActive((bool) true);
		ScriptForCamera.Target = ChosenCarObject.transform;
		ScriptForCar = ((CarScript) ChosenCarObject.GetComponent("CarScript"));
		ScriptForCar.DamageMax = (int) 100;
		ScriptForCar.DamageDustLimit = (int) 20;
		ScriptForCar.FrontWheelsDestroyLimit = (int) 30;
		ScriptForCar.RearWheelsDestroyLimit = (int) 30;
		InitListOfNumberTextures();
		InitializeRaceTimeDigits();
		InitializeHealthDigits();
		InitializeOtherGUITextures();
		ScaleGUITextures();
		GUITextureHolderRaceTimeDigitsGameObject.gameObject.SetActive((bool) true);
		SetRaceTimeDigitGUITexturesPosition();
		ListOfRMinutes[(int) 0].gameObject.SetActive((bool) true);
		ListOfRTensOfSeconds[(int) 0].gameObject.SetActive((bool) true);
		ListOfROnesOfSeconds[(int) 0].gameObject.SetActive((bool) true);
		ListOfROneTenthOfSeconds[(int) 0].gameObject.SetActive((bool) true);
		RPreviousActiveMinutesGameObject = ListOfRMinutes[(int) 0].gameObject;
		RPreviousActiveTensOfSecondsGameObject = ListOfRTensOfSeconds[(int) 0].gameObject;
		RPreviousActiveOnesOfSecondsGameObject = ListOfROnesOfSeconds[(int) 0].gameObject;
		RPreviousActiveOneTenthOfSecondsGameObject = ListOfROneTenthOfSeconds[(int) 0].gameObject;
		GUITextureHolderHealthDigitsGameObject.gameObject.SetActive((bool) true);
		GUITextureHolderHealthLabel.gameObject.SetActive((bool) true);
		SetHealthDigitGUITexturesPosition();
		GUITextureHolderHundreds.gameObject.SetActive((bool) true);
		ListOfTens[(int) 0].gameObject.SetActive((bool) true);
		ListOfOnes[(int) 0].gameObject.SetActive((bool) true);
		GUITextureHolderPercent.gameObject.SetActive((bool) true);
		PreviousActiveHundredsGameObject = GUITextureHolderHundreds.gameObject;
		PreviousActiveTensGameObject = ListOfTens[(int) 0].gameObject;
		PreviousActiveOnesGameObject = ListOfOnes[(int) 0].gameObject;
	}
	
	public void Update()
	{
		if (RaceFinishedForPlayer == (bool) false)
		{
			if (PlayBackgroundMusic == true && PlayerPrefs.GetInt("MusicOn", (int) 1) != (int) 0 && AudiosSourceRaceBackgroundMusic != null && AudiosSourceRaceBackgroundMusic.isPlaying == (bool) false)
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
		if (RaceFinishedForPlayer == true)
		{
			UpdateHealthDigits();
			Time.timeScale = Mathf.Lerp(Time.timeScale, 0.8f, Time.deltaTime);
			if (LoadResultsSceneCalled == (bool) false)
			{
				LoadResultsSceneCalled = true;
				StartCoroutine_Auto(LoadResultsScene());
				StartCoroutine_Auto(LoadRaceOverTexture());
			}
		}
	}
	
	public virtual void UpdateHealthDigits()
	{
		int CurrentHundreds = ScriptForCar.HealthCurrent / 100;
		int CurrentTens = ScriptForCar.HealthCurrent / 10;
		int CurrentOnes = ScriptForCar.HealthCurrent - CurrentTens * 10;
		if (ScriptForCar.HealthCurrent == (int) 100)
		{
			GUITextureHolderHundreds.gameObject.SetActive((bool) true);
			ListOfTens[(int) 0].gameObject.SetActive((bool) true);
			ListOfOnes[(int) 0].gameObject.SetActive((bool) true);
		}
		else if (ScriptForCar.HealthCurrent < (int) 100)
		{
			GUITextureHolderHundreds.gameObject.SetActive((bool) false);
			if (CurrentTens != PreviousTens)
			{
				PreviousActiveTensGameObject.SetActive((bool) false);
				ListOfTens[CurrentTens].gameObject.SetActive((bool) true);
				PreviousActiveTensGameObject = ListOfTens[CurrentTens].gameObject;
				PreviousTens = CurrentTens;
			}
			if (CurrentOnes != PreviousOnes)
			{
				PreviousActiveOnesGameObject.SetActive((bool) false);
				ListOfOnes[CurrentOnes].gameObject.SetActive((bool) true);
				PreviousActiveOnesGameObject = ListOfOnes[CurrentOnes].gameObject;
				PreviousOnes = CurrentOnes;
			}
			if (CurrentTens == (int) 0)
			{
				ListOfTens[CurrentTens].gameObject.SetActive((bool) false);
			}
		}
	}
	
	public virtual void UpdateRaceTimeDigits()
	{
		RaceTimeForCar = Time.timeSinceLevelLoad - StartTimeForTimer;
		RMinutes = (int) (RaceTimeForCar / 60) % 10; // the HUD has one minute digit
		RSeconds = (int) (RaceTimeForCar % 60);
		RTensOfSeconds = RSeconds / 10;
		ROnesOfSeconds = RSeconds % 10;
		ROneTenthOfSeconds = (int) (RaceTimeForCar * 10);
		ROneTenthOfSeconds %= 10;
		if (RMinutes != RPreviousMinutes)
		{
			RPreviousActiveMinutesGameObject.SetActive((bool) false);
			ListOfRMinutes[RMinutes].gameObject.SetActive((bool) true);
			RPreviousActiveMinutesGameObject = ListOfRMinutes[RMinutes].gameObject;
			RPreviousMinutes = RMinutes;
		}
		if (RTensOfSeconds != RPreviousTensOfSeconds)
		{
			RPreviousActiveTensOfSecondsGameObject.SetActive((bool) false);
			ListOfRTensOfSeconds[RTensOfSeconds].gameObject.SetActive((bool) true);
			RPreviousActiveTensOfSecondsGameObject = ListOfRTensOfSeconds[RTensOfSeconds].gameObject;
			RPreviousTensOfSeconds = RTensOfSeconds;
		}
		if (ROnesOfSeconds != RPreviousOnesOfSeconds)
		{
			RPreviousActiveOnesOfSecondsGameObject.SetActive((bool) false);
			ListOfROnesOfSeconds[ROnesOfSeconds].gameObject.SetActive((bool) true);
			RPreviousActiveOnesOfSecondsGameObject = ListOfROnesOfSeconds[ROnesOfSeconds].gameObject;
			RPreviousOnesOfSeconds = ROnesOfSeconds;
		}
		if (ROneTenthOfSeconds != RPreviousOneTenthOfSeconds)
		{
			RPreviousActiveOneTenthOfSecondsGameObject.SetActive((bool) false);
			ListOfROneTenthOfSeconds[ROneTenthOfSeconds].gameObject.SetActive((bool) true);
			RPreviousActiveOneTenthOfSecondsGameObject = ListOfROneTenthOfSeconds[ROneTenthOfSeconds].gameObject;
			RPreviousOneTenthOfSeconds = ROneTenthOfSeconds;
		}
	}
	
	public virtual IEnumerator FadeBackgroundMusicIn()
	{
		float maxVolume = (float) 0.2;
		float fadeSpeed = 0.001f;
		float i = (int) 0;
		while (AudiosSourceRaceBackgroundMusic.volume < maxVolume)
		{
			AudiosSourceRaceBackgroundMusic.volume = i;
			yield return null;
			i += fadeSpeed;
		}
	}
	
	public virtual IEnumerator LoadResultsScene()
	{
		yield return new WaitForSeconds((float) SecondsToWaitAfterRaceFinished);
		AdMobAndroid.displayInterstital();
		Application.LoadLevel("Results");
	}
	
	public virtual IEnumerator LoadRaceOverTexture()
	{
		yield return new WaitForSeconds((float) 2);
		GUITextureHolderGameOverLabel.gameObject.SetActive((bool) true);
	}
	
	public virtual void RandomizeBuiltinIntArray(int[] arr)
	{
		int iterate = arr.Length - 1;
		while (iterate > (int) 0)
		{
			int index = UnityEngine.Random.Range(0, iterate + 1);
			int index2 = arr[iterate];
			arr[iterate] = arr[index];
			arr[index] = index2;
			iterate--;
		}
	}
	
	public virtual void RandomizeBuiltinFloatArray(float[] arr)
	{
		int iterate = arr.Length - 1;
		while (iterate > (int) 0)
		{
			int index = UnityEngine.Random.Range(0, iterate + 1);
			float index2 = arr[iterate];
			arr[iterate] = arr[index];
			arr[index] = index2;
			iterate--;
		}
	}
	
	public virtual void InitListOfNumberTextures()
	{
		int iterate = (int) 0;
		while (iterate < (int) 10)
		{
			ListOfNumberTextures.Add((Texture2D) Resources.Load("Numbers/" + iterate.ToString(), typeof(Texture2D)));
			iterate++;
		}
	}
	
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
		ListOfTens[(int) 0].gameObject.SetActive((bool) false);
		ListOfTens[(int) 1].gameObject.SetActive((bool) false);
		ListOfTens[(int) 2].gameObject.SetActive((bool) false);
		ListOfTens[(int) 3].gameObject.SetActive((bool) false);
		ListOfTens[(int) 4].gameObject.SetActive((bool) false);
		ListOfTens[(int) 5].gameObject.SetActive((bool) false);
		ListOfTens[(int) 6].gameObject.SetActive((bool) false);
		ListOfTens[(int) 7].gameObject.SetActive((bool) false);
		ListOfTens[(int) 8].gameObject.SetActive((bool) false);
		ListOfTens[(int) 9].gameObject.SetActive((bool) false);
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
		ListOfOnes[(int) 0].gameObject.SetActive((bool) false);
		ListOfOnes[(int) 1].gameObject.SetActive((bool) false);
		ListOfOnes[(int) 2].gameObject.SetActive((bool) false);
		ListOfOnes[(int) 3].gameObject.SetActive((bool) false);
		ListOfOnes[(int) 4].gameObject.SetActive((bool) false);
		ListOfOnes[(int) 5].gameObject.SetActive((bool) false);
		ListOfOnes[(int) 6].gameObject.SetActive((bool) false);
		ListOfOnes[(int) 7].gameObject.SetActive((bool) false);
		ListOfOnes[(int) 8].gameObject.SetActive((bool) false);
		ListOfOnes[(int) 9].gameObject.SetActive((bool) false);
		GUITextureHolderHundreds.guiTexture.texture = (Texture) ((Texture2D) Resources.Load("Numbers/1", typeof(Texture2D)));
		int iterate = (int) 0;
		{
			System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(ListOfTens);
			while (enumerator.MoveNext())
			{
				GUITexture GUITextureElement;
				GUITextureElement = (GUITexture) enumerator.Current;
				GUITextureElement.guiTexture.texture = (Texture) ListOfNumberTextures[iterate];
				UnityScript.Lang.UnityRuntimeServices.Update(enumerator, GUITextureElement);
				iterate++;
			}
		}
		iterate = (int) 0;
		{
			System.Collections.IEnumerator enumerator2 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(ListOfOnes);
			while (enumerator2.MoveNext())
			{
				GUITexture GUITextureElement2;
				GUITextureElement2 = (GUITexture) enumerator2.Current;
				GUITextureElement2.guiTexture.texture = (Texture) ListOfNumberTextures[iterate];
				UnityScript.Lang.UnityRuntimeServices.Update(enumerator2, GUITextureElement2);
				iterate++;
			}
		}
		GUITextureHolderPercent.guiTexture.texture = (Texture) ((Texture2D) Resources.Load("Numbers/Percent", typeof(Texture2D)));
	}
	
	public virtual void InitializeRaceTimeDigits()
	{
		GUITextureRHolderMinutes = ((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/Minutes").GetComponent(typeof(GUITexture)));
		GUITextureRHolderDoublePointFirst = ((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/DoublePointFirst").GetComponent(typeof(GUITexture)));
		GUITextureRHolderDoublePointSecond = ((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/DoublePointSecond").GetComponent(typeof(GUITexture)));
		GUITextureRHolderOnesOfSeconds = ((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OnesOfSeconds").GetComponent(typeof(GUITexture)));
		GUITextureRHolderTensOfSeconds = ((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/TensOfSeconds").GetComponent(typeof(GUITexture)));
		GUITextureRHolderOneTenthOfSeconds = ((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/OneTenthOfSeconds").GetComponent(typeof(GUITexture)));
		GUITextureRHolderDoublePointFirst.guiTexture.texture = (Texture) ((Texture2D) Resources.Load("Numbers/DoublePoint", typeof(Texture2D)));
		GUITextureRHolderDoublePointSecond.guiTexture.texture = (Texture) ((Texture2D) Resources.Load("Numbers/DoublePoint", typeof(Texture2D)));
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
		ListOfRMinutes[(int) 0].gameObject.SetActive((bool) false);
		ListOfRMinutes[(int) 1].gameObject.SetActive((bool) false);
		ListOfRMinutes[(int) 2].gameObject.SetActive((bool) false);
		ListOfRMinutes[(int) 3].gameObject.SetActive((bool) false);
		ListOfRMinutes[(int) 4].gameObject.SetActive((bool) false);
		ListOfRMinutes[(int) 5].gameObject.SetActive((bool) false);
		ListOfRMinutes[(int) 6].gameObject.SetActive((bool) false);
		ListOfRMinutes[(int) 7].gameObject.SetActive((bool) false);
		ListOfRMinutes[(int) 8].gameObject.SetActive((bool) false);
		ListOfRMinutes[(int) 9].gameObject.SetActive((bool) false);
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
		ListOfROnesOfSeconds[(int) 0].gameObject.SetActive((bool) false);
		ListOfROnesOfSeconds[(int) 1].gameObject.SetActive((bool) false);
		ListOfROnesOfSeconds[(int) 2].gameObject.SetActive((bool) false);
		ListOfROnesOfSeconds[(int) 3].gameObject.SetActive((bool) false);
		ListOfROnesOfSeconds[(int) 4].gameObject.SetActive((bool) false);
		ListOfROnesOfSeconds[(int) 5].gameObject.SetActive((bool) false);
		ListOfROnesOfSeconds[(int) 6].gameObject.SetActive((bool) false);
		ListOfROnesOfSeconds[(int) 7].gameObject.SetActive((bool) false);
		ListOfROnesOfSeconds[(int) 8].gameObject.SetActive((bool) false);
		ListOfROnesOfSeconds[(int) 9].gameObject.SetActive((bool) false);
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
		ListOfROneTenthOfSeconds[(int) 0].gameObject.SetActive((bool) false);
		ListOfROneTenthOfSeconds[(int) 1].gameObject.SetActive((bool) false);
		ListOfROneTenthOfSeconds[(int) 2].gameObject.SetActive((bool) false);
		ListOfROneTenthOfSeconds[(int) 3].gameObject.SetActive((bool) false);
		ListOfROneTenthOfSeconds[(int) 4].gameObject.SetActive((bool) false);
		ListOfROneTenthOfSeconds[(int) 5].gameObject.SetActive((bool) false);
		ListOfROneTenthOfSeconds[(int) 6].gameObject.SetActive((bool) false);
		ListOfROneTenthOfSeconds[(int) 7].gameObject.SetActive((bool) false);
		ListOfROneTenthOfSeconds[(int) 8].gameObject.SetActive((bool) false);
		ListOfROneTenthOfSeconds[(int) 9].gameObject.SetActive((bool) false);
		ListOfRTensOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/TensOfSeconds/0").GetComponent(typeof(GUITexture)));
		ListOfRTensOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/TensOfSeconds/1").GetComponent(typeof(GUITexture)));
		ListOfRTensOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/TensOfSeconds/2").GetComponent(typeof(GUITexture)));
		ListOfRTensOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/TensOfSeconds/3").GetComponent(typeof(GUITexture)));
		ListOfRTensOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/TensOfSeconds/4").GetComponent(typeof(GUITexture)));
		ListOfRTensOfSeconds.Add((GUITexture) GameObject.Find("GUITextures/RaceTimeDigits/TensOfSeconds/5").GetComponent(typeof(GUITexture)));
		ListOfRTensOfSeconds[(int) 0].gameObject.SetActive((bool) false);
		ListOfRTensOfSeconds[(int) 1].gameObject.SetActive((bool) false);
		ListOfRTensOfSeconds[(int) 2].gameObject.SetActive((bool) false);
		ListOfRTensOfSeconds[(int) 3].gameObject.SetActive((bool) false);
		ListOfRTensOfSeconds[(int) 4].gameObject.SetActive((bool) false);
		ListOfRTensOfSeconds[(int) 5].gameObject.SetActive((bool) false);
		int iterate = (int) 0;
		{
			System.Collections.IEnumerator enumerator3 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(ListOfRMinutes);
			while (enumerator3.MoveNext())
			{
				GUITexture GUITextureElement3;
				GUITextureElement3 = (GUITexture) enumerator3.Current;
				GUITextureElement3.guiTexture.texture = (Texture) ListOfNumberTextures[iterate];
				UnityScript.Lang.UnityRuntimeServices.Update(enumerator3, GUITextureElement3);
				iterate++;
			}
		}
		iterate = (int) 0;
		{
			System.Collections.IEnumerator enumerator4 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(ListOfROnesOfSeconds);
			while (enumerator4.MoveNext())
			{
				GUITexture GUITextureElement4;
				GUITextureElement4 = (GUITexture) enumerator4.Current;
				GUITextureElement4.guiTexture.texture = (Texture) ListOfNumberTextures[iterate];
				UnityScript.Lang.UnityRuntimeServices.Update(enumerator4, GUITextureElement4);
				iterate++;
			}
		}
		iterate = (int) 0;
		{
			System.Collections.IEnumerator enumerator5 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(ListOfROneTenthOfSeconds);
			while (enumerator5.MoveNext())
			{
				GUITexture GUITextureElement5;
				GUITextureElement5 = (GUITexture) enumerator5.Current;
				GUITextureElement5.guiTexture.texture = (Texture) ListOfNumberTextures[iterate];
				UnityScript.Lang.UnityRuntimeServices.Update(enumerator5, GUITextureElement5);
				iterate++;
			}
		}
		iterate = (int) 0;
		{
			System.Collections.IEnumerator enumerator6 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(ListOfRTensOfSeconds);
			while (enumerator6.MoveNext())
			{
				GUITexture GUITextureElement6;
				GUITextureElement6 = (GUITexture) enumerator6.Current;
				GUITextureElement6.guiTexture.texture = (Texture) ListOfNumberTextures[iterate];
				UnityScript.Lang.UnityRuntimeServices.Update(enumerator6, GUITextureElement6);
				iterate++;
			}
		}
	}
	
	public virtual void InitializeOtherGUITextures()
	{
		GUITextureHolderRaceTimeDigitsGameObject = GameObject.Find("RaceTimeDigits").gameObject;
		GUITextureHolderHealthDigitsGameObject = GameObject.Find("HealthDigits").gameObject;
		GUITextureHolderGameOverLabel = ((GUITexture) GameObject.Find("LabelGameOver").GetComponent(typeof(GUITexture)));
		GUITextureHolderGameOverLabel.guiTexture.texture = (Texture) Resources.Load("GameOver");
		GUITextureHolderGameOverLabel.gameObject.SetActive((bool) false);
		GUITextureHolderHealthLabel = ((GUITexture) GameObject.Find("LabelHealth").GetComponent(typeof(GUITexture)));
		GUITextureHolderHealthLabel.guiTexture.texture = (Texture) Resources.Load("TextureHealth");
		GUITextureHolderTargetTimeLabel = ((GUITexture) GameObject.Find("LabelTargetTime").GetComponent(typeof(GUITexture)));
		GUITextureHolderTargetTimeLabel.guiTexture.texture = (Texture) Resources.Load("TextureTargetTime");
		GUITextureHolderTargetTimeValueLabel = ((GUITexture) GameObject.Find("LabelTargetTimeValue").GetComponent(typeof(GUITexture)));
		GUITextureHolderTargetTimeValueLabel.guiTexture.texture = (Texture) Resources.Load("TextureTargetTimeValue" + ChosenTrackNumber.ToString());
	}
	
	public virtual void ScaleGUITextures()
	{
		float wantedWidth = (float) 800;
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
	
	public virtual void SetHealthDigitGUITexturesPosition()
	{
		float posLeft = default(float);
		float posDown = default(float);
		float TextureWidthPixels = ListOfRMinutes[(int) 0].pixelInset.width;
		float TextureHeightPixels = ListOfRMinutes[(int) 0].pixelInset.height;
		float TextureWidthPercent = TextureWidthPixels / Screen.width;
		float TextureHeightPercent = TextureHeightPixels / Screen.height;
		posLeft = 0.36f;
		posDown = 0.02f;
		float startPoint = (float) 0 + posLeft + 0.14f;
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
		_x2 = GUITextureHolderTens.transform.position.x + TextureWidthPercent - (float) 0.019;
		_Vector3 = GUITextureHolderOnes.transform.position;
		_Vector3.x = _x2;
		GUITextureHolderOnes.transform.position = _Vector3;
		_y3 = GUITextureHolderTens.transform.position.y;
		_CachedVector3 = GUITextureHolderOnes.transform.position;
		_CachedVector3.y = _y3;
		GUITextureHolderOnes.transform.position = _CachedVector3;
		_x3 = GUITextureHolderOnes.transform.position.x + TextureWidthPercent - (float) 0.012;
		_Vector4 = GUITextureHolderPercent.transform.position;
		_Vector4.x = _x3;
		GUITextureHolderPercent.transform.position = _Vector4;
		_y4 = GUITextureHolderOnes.transform.position.y;
		_CachedVector4 = GUITextureHolderPercent.transform.position;
		_CachedVector4.y = _y4;
		GUITextureHolderPercent.transform.position = _CachedVector4;
	}
	
	public virtual void SetRaceTimeDigitGUITexturesPosition()
	{
		float posLeft = default(float);
		float posDown = default(float);
		float TextureWidthPixels = ListOfRMinutes[(int) 0].pixelInset.width;
		float TextureHeightPixels = ListOfRMinutes[(int) 0].pixelInset.height;
		float TextureWidthPercent = TextureWidthPixels / Screen.width;
		float TextureHeightPercent = TextureHeightPixels / Screen.height;
		posLeft = 0.3f;
		posDown = 0.93f;
		float startPoint = (float) 0 + posLeft + 0.14f;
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
	
	public virtual void Main()
	{
	}
}
