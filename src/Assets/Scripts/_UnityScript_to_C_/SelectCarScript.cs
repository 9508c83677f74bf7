/*
 * Runs the car-selection menu. Awake restores the chosen car, each car's lock state and the money
 * balance from PlayerPrefs, and starts the menu music; OnGUI then redraws the screen on each GUI
 * pass and handles its buttons. The arrow buttons step through ArrayOfCars by deactivating the
 * active car and activating its neighbour, saving the new index as "ChosenCar" and retinting the
 * wheels. Buy unlocks the shown car if the balance covers its price, and persists both the unlock
 * and the reduced balance. Next leaves for level selection only if the shown car is unlocked.
 * ChosenCarIndex, the lock array and the digit array are the state these paths share, and the
 * info, price and lock textures are all picked by indexing the inspector lists with them.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SelectCarScript : MonoBehaviour
{
	/// <summary>
	/// Screen width and height in pixels, refreshed in Awake and at the start of every OnGUI call;
	/// every rectangle below is a fraction of these.
	/// </summary>
	private float sw;

	private float sh;

	public GUITexture GUITextureBackgroundImage;

	public Texture TextureSelectCarImage;

	public AudioSource ClickSoundAudioSource;

	public AudioSource BuySoundAudioSource;

	/// <summary>
	/// Only read and cleared in OnGUI; when true, the loading image is drawn over the menu.
	/// </summary>
	private bool LoadingScreenOn = false;

	public Texture TextureLoadingScreen;

	public GameObject Car0;

	public GameObject Car1;

	public GameObject Car2;

	public GameObject Car3;

	public GameObject Car4;

	public GUIStyle StyleButtonLeftArrow;

	public GUIStyle StyleButtonRightArrow;

	public GUIStyle StyleButtonBack;

	public GUIStyle StyleButtonBuy;

	public GUIStyle StyleButtonNext;

	public Texture TextureMoney;

	/// <summary>
	/// Car objects in the order used by every index-based array here; the one active in the
	/// hierarchy is the car on show.
	/// </summary>
	public GameObject[] ArrayOfCars;

	public int ChosenCarIndex;

	public List<Texture2D> ListOfCarPriceTextures = new List<Texture2D>();

	/// <summary>
	/// Per-car lock state read from PlayerPrefs, where 0 means unlocked and 1 locked; the same
	/// value also indexes ListOfLockTextures.
	/// </summary>
	public int[] ArrayOfInfoAboutCarLocked;

	public List<Texture2D> ListOfLockTextures = new List<Texture2D>();

	public List<Texture2D> ListOfNumberTextures = new List<Texture2D>();

	public int NumberOfDigitsInMoneyNow;

	/// <summary>
	/// Decimal digits of Money, most significant first, each used as an index into
	/// ListOfNumberTextures.
	/// </summary>
	public int[] ArrayOfDigitsInMoneyNow;

	public int Money;

	public int[] ArrayOfCarPrices;

	public List<Texture2D> ListOfInfoTextures = new List<Texture2D>();

	/// <summary>
	/// Index into ListOfInfoTextures for the message line. The arrows reset it to 0, and Buy or
	/// Next set it to 1 through 4 depending on the outcome.
	/// </summary>
	public int InfoTextureIndex;

	public GameObject WheelFL;

	public GameObject WheelFR;

	public GameObject WheelRL;

	public GameObject WheelRR;

	public virtual void OnGUI()
	{
		sw = Screen.width;
		sh = Screen.height;
		// The background inset is resized on every pass so it keeps covering the screen after a
		// resolution change. Rect is a struct, so it is copied, changed and assigned back.
		Rect pixelInset = this.GUITextureBackgroundImage.pixelInset;
		pixelInset.width = sw;
		this.GUITextureBackgroundImage.pixelInset = pixelInset;
		Rect heightInset = this.GUITextureBackgroundImage.pixelInset;
		heightInset.height = sh;
		this.GUITextureBackgroundImage.pixelInset = heightInset;
		GUI.DrawTexture(new Rect(sw * 0.325f, sh * 0f, sw * 0.36f, sh * 0.17f), this.TextureSelectCarImage);
		GUI.DrawTexture(new Rect(sw * 0.75f, sh * 0.05f, sw * 0.32f, sh * 0.07f), this.TextureMoney);
		// Digits are laid out left to right, 0.014 of the screen width apart, starting at 0.85.
		// For a balance of 2500 the fourth digit starts at 0.892 of the width and ends at 0.922.
		for (int i = 0; i < this.NumberOfDigitsInMoneyNow; i++)
		{
			GUI.DrawTexture(new Rect(sw * (0.85f + i * 0.014f), sh * 0.055f, sw * 0.03f, sh * 0.06f), this.ListOfNumberTextures[this.ArrayOfDigitsInMoneyNow[i]]);
		}
		GUI.DrawTexture(new Rect(sw * 0.24f, sh * 0.66f, sw * 0.8f, sh * 0.08f), this.ListOfInfoTextures[this.InfoTextureIndex]);
		GUI.DrawTexture(new Rect(sw * 0.234f, sh * 0.73f, sw * 0.32f, sh * 0.07f), this.ListOfCarPriceTextures[this.ChosenCarIndex]);
		// The lock state, 0 or 1, selects the matching entry of ListOfLockTextures; a stored value
		// outside that range would index past a two-entry list.
		GUI.DrawTexture(new Rect(sw * 0.475f, sh * 0.18f, sw * 0.059f, sh * 0.094f), this.ListOfLockTextures[this.ArrayOfInfoAboutCarLocked[this.ChosenCarIndex]]);
		float backButtonWidth = 0.17f;
		float backButtonHeight = 0.14f;
		if (GUI.Button(new Rect(sw * 0.05f, sh * 0.66f, sw * backButtonWidth, sh * backButtonHeight), string.Empty, this.StyleButtonBack))
		{
			// Sound effects are on unless the "SFX" pref is 0, and the click is not restarted
			// while it is still playing.
			if (PlayerPrefs.GetInt("SFX", 1) != 0 && !this.ClickSoundAudioSource.isPlaying)
			{
				this.ClickSoundAudioSource.Play();
			}
			Application.LoadLevel("Main");
		}
		float arrowButtonWidth = 0.14f;
		float arrowButtonHeight = 0.16f;
		if (GUI.Button(new Rect(sw * 0.18f, sh * 0.36f, sw * arrowButtonWidth, sh * arrowButtonHeight), string.Empty, this.StyleButtonLeftArrow))
		{
			if (PlayerPrefs.GetInt("SFX", 1) != 0 && !this.ClickSoundAudioSource.isPlaying)
			{
				this.ClickSoundAudioSource.Play();
			}
			this.InfoTextureIndex = 0;
			this.ShowNextCarObjectOnTheLeft();
		}
		if (GUI.Button(new Rect(sw * 0.68f, sh * 0.36f, sw * arrowButtonWidth, sh * arrowButtonHeight), string.Empty, this.StyleButtonRightArrow))
		{
			if (PlayerPrefs.GetInt("SFX", 1) != 0 && !this.ClickSoundAudioSource.isPlaying)
			{
				this.ClickSoundAudioSource.Play();
			}
			this.InfoTextureIndex = 0;
			this.ShowNextCarObjectOnTheRight();
		}
		if (GUI.Button(new Rect(sw * 0.05f, sh * 0.52f, sw * 0.17f, sh * 0.14f), string.Empty, this.StyleButtonBuy))
		{
			if (PlayerPrefs.GetInt("SFX", 1) != 0 && !this.ClickSoundAudioSource.isPlaying)
			{
				this.ClickSoundAudioSource.Play();
			}
			// There are three outcomes. An already unlocked car only shows message 3, and a locked
			// car the player cannot afford shows message 1. An affordable locked car is bought. A
			// stored lock value other than 0 or 1 matches none of the branches and does nothing.
			if (this.ArrayOfInfoAboutCarLocked[this.ChosenCarIndex] == 0)
			{
				this.InfoTextureIndex = 3;
			}
			else if (this.ArrayOfInfoAboutCarLocked[this.ChosenCarIndex] == 1 && this.Money < this.ArrayOfCarPrices[this.ChosenCarIndex])
			{
				this.InfoTextureIndex = 1;
			}
			else if (this.ArrayOfInfoAboutCarLocked[this.ChosenCarIndex] == 1 && this.Money >= this.ArrayOfCarPrices[this.ChosenCarIndex])
			{
				this.ArrayOfInfoAboutCarLocked[this.ChosenCarIndex] = 0;
				// Persisted under "Car" + index + "Locked", the same key Awake reads, so the
				// unlock survives reloading the scene.
				PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Car", this.ChosenCarIndex.ToString()), "Locked"), 0);
				// The new balance is computed from the stored "Money" pref rather than the cached
				// field. For example, 1800 stored and car 1 at 1500 leaves 300.
				int money = PlayerPrefs.GetInt("Money", 0);
				money -= this.ArrayOfCarPrices[this.ChosenCarIndex];
				this.Money = money;
				PlayerPrefs.SetInt("Money", this.Money);
				// Rebuilds the digit array the same way Awake does: 300 has length 3, and the loop
				// fills indices 2, 1, 0 with 0, 0, 3, giving [3, 0, 0].
				this.NumberOfDigitsInMoneyNow = money.ToString().Length;
				this.ArrayOfDigitsInMoneyNow = new int[this.NumberOfDigitsInMoneyNow];
				for (int i = this.NumberOfDigitsInMoneyNow - 1; i >= 0; i--)
				{
					this.ArrayOfDigitsInMoneyNow[i] = money % 10;
					money /= 10;
				}
				this.InfoTextureIndex = 4;
				if (PlayerPrefs.GetInt("SFX", 1) != 0 && !this.BuySoundAudioSource.isPlaying)
				{
					this.BuySoundAudioSource.Play();
				}
			}
		}
		if (GUI.Button(new Rect(sw * 0.77f, sh * 0.66f, sw * 0.17f, sh * 0.14f), string.Empty, this.StyleButtonNext))
		{
			if (PlayerPrefs.GetInt("SFX", 1) != 0 && !this.ClickSoundAudioSource.isPlaying)
			{
				this.ClickSoundAudioSource.Play();
			}
			// A locked car cannot be raced, so message 2 is shown and the scene stays.
			if (this.ArrayOfInfoAboutCarLocked[this.ChosenCarIndex] == 1)
			{
				this.InfoTextureIndex = 2;
			}
			else
			{
				Application.LoadLevel("SelectLevel");
			}
		}
		// Drawn last with a low depth so the loading image sits above the buttons, centred at its
		// native pixel size rather than scaled.
		if (this.LoadingScreenOn)
		{
			GUI.depth = -10;
			GUI.Box(new Rect((Screen.width - this.TextureLoadingScreen.width) / 2, (Screen.height - this.TextureLoadingScreen.height) / 2, this.TextureLoadingScreen.width, this.TextureLoadingScreen.height), this.TextureLoadingScreen);
		}
		// The flag is cleared as soon as no level load is in progress, so the overlay stays only
		// while a load is underway.
		if (!Application.isLoadingLevel)
		{
			this.LoadingScreenOn = false;
		}
	}

	public virtual void Awake()
	{
		AdMobAndroid.hideBanner(false);
		// Music resumes only if the "MusicOn" pref is not 0 and a jukebox instance exists. A
		// fade-in starts only when the music is playing below its maximum volume. The coroutine
		// runs on this component, so its lifetime is tied to this menu object.
		if (PlayerPrefs.GetInt("MusicOn", 1) != 0 && JukeboxScript.instance != null)
		{
			JukeboxScript.instance.Play();
			if (JukeboxScript.instance.AudioSourceMenuBackgroundMusic.isPlaying)
			{
				float volume = JukeboxScript.instance.AudioSourceMenuBackgroundMusic.volume;
				float maxBackgroundMusicVolume = JukeboxScript.instance.MaxBackgroundMusicVolume;
				if (!(volume >= maxBackgroundMusicVolume))
				{
					StartCoroutine(JukeboxScript.instance.FadeMenuBackgroundMusicIn());
				}
			}
		}
		this.sw = Screen.width;
		this.sh = Screen.height;
		int index;
		Rect pixelInset = this.GUITextureBackgroundImage.pixelInset;
		pixelInset.width = this.sw;
		this.GUITextureBackgroundImage.pixelInset = pixelInset;
		Rect heightInset = this.GUITextureBackgroundImage.pixelInset;
		heightInset.height = this.sh;
		this.GUITextureBackgroundImage.pixelInset = heightInset;
		this.Car0 = GameObject.Find("Car0");
		this.Car1 = GameObject.Find("Car1");
		this.Car2 = GameObject.Find("Car2");
		this.Car3 = GameObject.Find("Car3");
		this.Car4 = GameObject.Find("Car4");
		// Prices by car index: car 0 costs nothing and the rest rise by 500 from 1500 to 3000.
		// There are five entries, so Buy can only index cars 0 to 4.
		this.ArrayOfCarPrices = new int[5];
		this.ArrayOfCarPrices[0] = 0;
		this.ArrayOfCarPrices[1] = 1500;
		this.ArrayOfCarPrices[2] = 2000;
		this.ArrayOfCarPrices[3] = 2500;
		this.ArrayOfCarPrices[4] = 3000;
		// The saved choice is activated before SetCorrectRimTexture runs, because that method
		// looks up wheels by name with GameObject.Find, which only returns active objects.
		this.ChosenCarIndex = PlayerPrefs.GetInt("ChosenCar", 0);
		this.ArrayOfCars[this.ChosenCarIndex].SetActive(true);
		this.SetCorrectRimTexture();
		// Car 0 is forced unlocked before the loop reads the lock states; every other car defaults
		// to locked (1) when its key has never been written.
		PlayerPrefs.SetInt("Car0Locked", 0);
		this.ArrayOfInfoAboutCarLocked = new int[this.ArrayOfCars.Length];
		for (index = 0; index < this.ArrayOfCars.Length; index++)
		{
			this.ArrayOfInfoAboutCarLocked[index] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Car", index.ToString()), "Locked"), 1);
		}
		int money = PlayerPrefs.GetInt("Money", 0);
		this.Money = money;
		this.NumberOfDigitsInMoneyNow = money.ToString().Length;
		this.ArrayOfDigitsInMoneyNow = new int[this.NumberOfDigitsInMoneyNow];
		// Splits the balance into digits from the right: 2500 gives length 4 and the array [2, 5,
		// 0, 0], and a balance of 0 gives the single digit [0].
		for (index = this.NumberOfDigitsInMoneyNow - 1; index >= 0; index--)
		{
			this.ArrayOfDigitsInMoneyNow[index] = money % 10;
			money /= 10;
		}
	}

	/// <summary>
	/// Finds the first active car, hides it and shows the previous one, wrapping from index 0 to
	/// the last car. If no car is active, carIndex stays 0, so the last car is shown. The method
	/// then saves the index and updates the wheels.
	/// </summary>
	public virtual void ShowNextCarObjectOnTheLeft()
	{
		int carIndex = 0;
		for (int i = 0; i < this.ArrayOfCars.Length; i++)
		{
			if (this.ArrayOfCars[i].activeInHierarchy)
			{
				carIndex = i;
				this.ArrayOfCars[carIndex].SetActive(false);
				break;
			}
		}
		if (carIndex == 0)
		{
			carIndex = this.ArrayOfCars.Length - 1;
			this.ArrayOfCars[carIndex].SetActive(true);
		}
		else
		{
			carIndex--;
			this.ArrayOfCars[carIndex].SetActive(true);
		}
		PlayerPrefs.SetInt("ChosenCar", carIndex);
		this.ChosenCarIndex = carIndex;
		this.SetCorrectRimTexture();
	}

	/// <summary>
	/// Mirrors the left step: the active car is hidden and the next one shown, wrapping from the
	/// last index to 0. If no active car is found, it starts from 0 and shows car 1.
	/// </summary>
	public virtual void ShowNextCarObjectOnTheRight()
	{
		int carIndex = 0;
		for (int i = 0; i < this.ArrayOfCars.Length; i++)
		{
			if (this.ArrayOfCars[i].activeInHierarchy)
			{
				carIndex = i;
				this.ArrayOfCars[carIndex].SetActive(false);
				break;
			}
		}
		if (carIndex == this.ArrayOfCars.Length - 1)
		{
			carIndex = 0;
			this.ArrayOfCars[carIndex].SetActive(true);
		}
		else
		{
			carIndex++;
			this.ArrayOfCars[carIndex].SetActive(true);
		}
		PlayerPrefs.SetInt("ChosenCar", carIndex);
		this.ChosenCarIndex = carIndex;
		this.SetCorrectRimTexture();
	}

	/// <summary>
	/// Looks up four wheel objects by name and gives all of them the same main texture offset,
	/// chosen by ChosenCarIndex; indices outside 0 to 4 leave the wheels unchanged. The lookup is
	/// repeated on each call, after the car change has been made.
	/// </summary>
	public virtual void SetCorrectRimTexture()
	{
		if (this.ChosenCarIndex == 0)
		{
			this.WheelFL = GameObject.Find("WheelFL").gameObject;
			this.WheelFR = GameObject.Find("WheelFR").gameObject;
			this.WheelRL = GameObject.Find("WheelRL").gameObject;
			this.WheelRR = GameObject.Find("WheelRR").gameObject;
			this.WheelFL.transform.renderer.material.mainTextureOffset = new Vector2(0f, 0f);
			this.WheelFR.transform.renderer.material.mainTextureOffset = new Vector2(0f, 0f);
			this.WheelRL.transform.renderer.material.mainTextureOffset = new Vector2(0f, 0f);
			this.WheelRR.transform.renderer.material.mainTextureOffset = new Vector2(0f, 0f);
		}
		else if (this.ChosenCarIndex == 1)
		{
			this.WheelFL = GameObject.Find("WheelFL").gameObject;
			this.WheelFR = GameObject.Find("WheelFR").gameObject;
			this.WheelRL = GameObject.Find("WheelRL").gameObject;
			this.WheelRR = GameObject.Find("WheelRR").gameObject;
			this.WheelFL.transform.renderer.material.mainTextureOffset = new Vector2(0.25f, 0f);
			this.WheelFR.transform.renderer.material.mainTextureOffset = new Vector2(0.25f, 0f);
			this.WheelRL.transform.renderer.material.mainTextureOffset = new Vector2(0.25f, 0f);
			this.WheelRR.transform.renderer.material.mainTextureOffset = new Vector2(0.25f, 0f);
		}
		else if (this.ChosenCarIndex == 2)
		{
			this.WheelFL = GameObject.Find("WheelFL").gameObject;
			this.WheelFR = GameObject.Find("WheelFR").gameObject;
			this.WheelRL = GameObject.Find("WheelRL").gameObject;
			this.WheelRR = GameObject.Find("WheelRR").gameObject;
			this.WheelFL.transform.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0f);
			this.WheelFR.transform.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0f);
			this.WheelRL.transform.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0f);
			this.WheelRR.transform.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0f);
		}
		else if (this.ChosenCarIndex == 3)
		{
			this.WheelFL = GameObject.Find("WheelFL").gameObject;
			this.WheelFR = GameObject.Find("WheelFR").gameObject;
			this.WheelRL = GameObject.Find("WheelRL").gameObject;
			this.WheelRR = GameObject.Find("WheelRR").gameObject;
			this.WheelFL.transform.renderer.material.mainTextureOffset = new Vector2(0.5f, 0.5f);
			this.WheelFR.transform.renderer.material.mainTextureOffset = new Vector2(0.5f, 0.5f);
			this.WheelRL.transform.renderer.material.mainTextureOffset = new Vector2(0.5f, 0.5f);
			this.WheelRR.transform.renderer.material.mainTextureOffset = new Vector2(0.5f, 0.5f);
		}
		else if (this.ChosenCarIndex == 4)
		{
			this.WheelFL = GameObject.Find("WheelFL").gameObject;
			this.WheelFR = GameObject.Find("WheelFR").gameObject;
			this.WheelRL = GameObject.Find("WheelRL").gameObject;
			this.WheelRR = GameObject.Find("WheelRR").gameObject;
			this.WheelFL.transform.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0.5f);
			this.WheelFR.transform.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0.5f);
			this.WheelRL.transform.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0.5f);
			this.WheelRR.transform.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0.5f);
		}
	}
}
