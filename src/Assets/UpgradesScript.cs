/*
 * Runs the upgrade shop for the car chosen earlier. Awake picks that car from prefs, activates its
 * model, loads the money and the car's four upgrade levels, and derives a price for each level.
 * OnGUI draws a header, the money as digit textures, a message texture, and four rows, each
 * holding a level texture and a buy button. A purchase saves the new level under a per-car key,
 * charges the old price through CalculateMoneyNow, which saves the money and rebuilds the digits,
 * and then prices the next level. The back button returns to the SingleRace or Career scene,
 * depending on the stored race type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UpgradesScript : MonoBehaviour
{
	private float sw;

	private float sh;

	public GUITexture GUITextureBackgroundImage;

	public Texture TextureHeaderUpgradesImage;

	public GUIStyle StyleButtonBack;

	public GUIStyle StyleButtonBuy;

	public GUIStyle StyleButtonUpgradeCar;

	public Texture TextureMoney;

	public AudioSource ClickSoundAudioSource;

	public AudioSource BuySoundAudioSource;

	private bool LoadingScreenOn;

	public Texture TextureLoadingScreen;

	public GameObject[] ArrayOfCars;

	public int ChosenCarIndex;

	public List<Texture2D> ListOfNumberTextures = new List<Texture2D>();

	/// <summary>
	/// Together with the digit array, this holds the money split into digits, most significant
	/// first; each digit indexes ListOfNumberTextures, so that list needs the textures for 0 to 9
	/// at indices 0 to 9.
	/// </summary>
	public int NumberOfDigitsInMoneyNow;

	public int[] ArrayOfDigitsInMoneyNow;

	public int Money;

	public List<Texture2D> ListOfAccelerationTextures = new List<Texture2D>();

	public List<Texture2D> ListOfBoostDurationTextures = new List<Texture2D>();

	public List<Texture2D> ListOfHandlingTextures = new List<Texture2D>();

	public List<Texture2D> ListOfHighSpeedTextures = new List<Texture2D>();

	/// <summary>
	/// Upgrade levels run from 0 to 4, and each level indexes its texture list directly, so every
	/// list needs at least five entries.
	/// </summary>
	public int AccelerationCurrentUpgradeInt;

	public int BoostDurationCurrentUpgradeInt;

	public int HandlingCurrentUpgradeInt;

	public int HighSpeedCurrentUpgradeInt;

	/// <summary>
	/// Each price is level * 1200 + 1200: level 0 costs 1200, and level 3 costs 4800 to reach level
	/// 4.
	/// </summary>
	public int AccelerationUpgradeCurrentPrice;

	public int BoostDurationUpgradeCurrentPrice;

	public int HandlingUpgradeCurrentPrice;

	public int HighSpeedUpgradeCurrentPrice;

	public List<Texture2D> ListOfInfoTextures = new List<Texture2D>();

	/// <summary>
	/// OnGUI sets it to 1 when a maxed upgrade is clicked and to 2 when the player cannot afford
	/// one; the starting value comes from the inspector.
	/// </summary>
	public int InfoTextureIndex;

	public virtual void OnGUI()
	{
		sw = Screen.width;
		sh = Screen.height;

		// pixelInset returns a copy of the Rect, so each change has to be written back; the inset
		// is read again before the height change so that the new width is kept.
		Rect backgroundInset = GUITextureBackgroundImage.pixelInset;
		backgroundInset.width = sw;
		GUITextureBackgroundImage.pixelInset = backgroundInset;

		backgroundInset = GUITextureBackgroundImage.pixelInset;
		backgroundInset.height = sh;
		GUITextureBackgroundImage.pixelInset = backgroundInset;
		


		GUI.DrawTexture(new Rect(sw * 0.325f, sh * 0.00f, sw * 0.36f, sh * 0.17f), TextureHeaderUpgradesImage);

		GUI.DrawTexture(new Rect(sw * 0.7f, sh * 0.11f, sw * 0.32f, sh * 0.07f), TextureMoney);

		// Money of 3050 gives four digits, drawn at 0.800, 0.814, 0.828 and 0.842 of the screen
		// width.
		for (int i = 0; i < NumberOfDigitsInMoneyNow; i++)
			GUI.DrawTexture(new Rect(sw * (0.8f + i * 0.014f), sh * 0.115f, sw * 0.03f, sh * 0.06f), ListOfNumberTextures[ArrayOfDigitsInMoneyNow[i]]);


		GUI.DrawTexture(new Rect(sw * 0.50f, sh * 0.6f, sw * 0.7f, sh * 0.07f), ListOfInfoTextures[InfoTextureIndex]);


		
		float upgradeTextureX = 0.05f;
		float upgradeTextureWidth = 0.26f;
		float upgradeTextureHeight = 0.16f;
		float buyButtonX = 0.32f;
		float buyButtonWidth = 0.13f;
		float buyButtonHeight = 0.13f;
		
		GUI.DrawTexture(new Rect(sw * upgradeTextureX, sh * 0.18f, sw * upgradeTextureWidth, sh * upgradeTextureHeight), ListOfHighSpeedTextures[HighSpeedCurrentUpgradeInt]);
		
		// Branch order matters: a buy needs both enough money and a level below 4, and a maxed
		// level shows message 1 even when money is short. With 2000 money at level 1 (price 2400),
		// message 2 is shown instead.
		if (GUI.Button(new Rect(sw * buyButtonX, sh * 0.20f, sw * buyButtonWidth, sh * buyButtonHeight), string.Empty, StyleButtonBuy))
		{
			if (Money >= HighSpeedUpgradeCurrentPrice && HighSpeedCurrentUpgradeInt < 4)
			{
				if (PlayerPrefs.GetInt("SFX", 1) != 0 && !BuySoundAudioSource.isPlaying) BuySoundAudioSource.Play();
				
				// The key is built from the car index, for example Car2HighSpeedUpgrade, and
				// stores level + 1 before the field itself is incremented.
				PlayerPrefs.SetInt("Car" + ChosenCarIndex.ToString() + "HighSpeedUpgrade", HighSpeedCurrentUpgradeInt + 1);
				
				HighSpeedCurrentUpgradeInt++;
				
				// The charge uses the price of the level just bought; recomputing the price first
				// would charge the next level's higher price.
				CalculateMoneyNow(HighSpeedUpgradeCurrentPrice);

				// Reaching level 2 here sets the next price to 3600.
				HighSpeedUpgradeCurrentPrice = (HighSpeedCurrentUpgradeInt * 1200) + 1200;
			}
			else if (HighSpeedCurrentUpgradeInt == 4)
			{
				if (PlayerPrefs.GetInt("SFX", 1) != 0)
					if (!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
				InfoTextureIndex = 1;
			}
			else if (Money < HighSpeedUpgradeCurrentPrice)
			{
				if (PlayerPrefs.GetInt("SFX", 1) != 0)
					if (!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
				InfoTextureIndex = 2;
			}
		}
		

		
		GUI.DrawTexture(new Rect(sw * upgradeTextureX, sh * 0.34f, sw * upgradeTextureWidth, sh * upgradeTextureHeight), ListOfAccelerationTextures[AccelerationCurrentUpgradeInt]);
		
		if (GUI.Button(new Rect(sw * buyButtonX, sh * 0.36f, sw * buyButtonWidth, sh * buyButtonHeight), string.Empty, StyleButtonBuy))
		{
			// Uses the same rules and order as the high speed row, with the acceleration key and
			// price.
			if (Money >= AccelerationUpgradeCurrentPrice && AccelerationCurrentUpgradeInt < 4)
			{
				if (PlayerPrefs.GetInt("SFX", 1) != 0 && !BuySoundAudioSource.isPlaying) BuySoundAudioSource.Play();
				
				PlayerPrefs.SetInt("Car" + ChosenCarIndex.ToString() + "AccelerationUpgrade", AccelerationCurrentUpgradeInt + 1);
				
				AccelerationCurrentUpgradeInt++;
				
				CalculateMoneyNow(AccelerationUpgradeCurrentPrice);

				AccelerationUpgradeCurrentPrice = (AccelerationCurrentUpgradeInt * 1200) + 1200;
			}
			else if (AccelerationCurrentUpgradeInt == 4)
			{
				if (PlayerPrefs.GetInt("SFX", 1) != 0)
					if (!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
				InfoTextureIndex = 1;
			}
			else if (Money < AccelerationUpgradeCurrentPrice)
			{
				if (PlayerPrefs.GetInt("SFX", 1) != 0)
					if (!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
				InfoTextureIndex = 2;
			}
		}
		


		GUI.DrawTexture(new Rect(sw * upgradeTextureX, sh * 0.50f, sw * upgradeTextureWidth, sh * upgradeTextureHeight), ListOfHandlingTextures[HandlingCurrentUpgradeInt]);
		
		if (GUI.Button(new Rect(sw * buyButtonX, sh * 0.52f, sw * buyButtonWidth, sh * buyButtonHeight), string.Empty, StyleButtonBuy))
		{
			// Uses the same rules and order as the high speed row, with the handling key and
			// price.
			if (Money >= HandlingUpgradeCurrentPrice && HandlingCurrentUpgradeInt < 4)
			{
				if (PlayerPrefs.GetInt("SFX", 1) != 0 && !BuySoundAudioSource.isPlaying) BuySoundAudioSource.Play();
				
				PlayerPrefs.SetInt("Car" + ChosenCarIndex.ToString() + "HandlingUpgrade", HandlingCurrentUpgradeInt + 1);
				
				HandlingCurrentUpgradeInt++;
				
				CalculateMoneyNow(HandlingUpgradeCurrentPrice);

				HandlingUpgradeCurrentPrice = (HandlingCurrentUpgradeInt * 1200) + 1200;
			}
			else if (HandlingCurrentUpgradeInt == 4)
			{
				if (PlayerPrefs.GetInt("SFX", 1) != 0)
					if (!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
				InfoTextureIndex = 1;
			}
			else if (Money < HandlingUpgradeCurrentPrice)
			{
				if (PlayerPrefs.GetInt("SFX", 1) != 0)
					if (!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
				InfoTextureIndex = 2;
			}
		}
		


		GUI.DrawTexture(new Rect(sw * upgradeTextureX, sh * 0.66f, sw * upgradeTextureWidth, sh * upgradeTextureHeight), ListOfBoostDurationTextures[BoostDurationCurrentUpgradeInt]);
		
		if (GUI.Button(new Rect(sw * buyButtonX, sh * 0.68f, sw * buyButtonWidth, sh * buyButtonHeight), string.Empty, StyleButtonBuy))
		{
			// Uses the same rules and order as the high speed row, with the boost duration key and
			// price.
			if (Money >= BoostDurationUpgradeCurrentPrice && BoostDurationCurrentUpgradeInt < 4)
			{
				if (PlayerPrefs.GetInt("SFX", 1) != 0 && !BuySoundAudioSource.isPlaying) BuySoundAudioSource.Play();
				
				PlayerPrefs.SetInt("Car" + ChosenCarIndex.ToString() + "BoostDurationUpgrade", BoostDurationCurrentUpgradeInt + 1);
				
				BoostDurationCurrentUpgradeInt++;
				
				CalculateMoneyNow(BoostDurationUpgradeCurrentPrice);

				BoostDurationUpgradeCurrentPrice = (BoostDurationCurrentUpgradeInt * 1200) + 1200;
			}
			else if (BoostDurationCurrentUpgradeInt == 4)
			{
				if (PlayerPrefs.GetInt("SFX", 1) != 0)
					if (!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
				InfoTextureIndex = 1;
			}
			else if (Money < BoostDurationUpgradeCurrentPrice)
			{
				if (PlayerPrefs.GetInt("SFX", 1) != 0)
					if (!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
				InfoTextureIndex = 2;
			}
		}




		if (GUI.Button(new Rect(sw * 0.70f, sh * 0.66f, sw * upgradeTextureX, sh * upgradeTextureHeight), string.Empty, StyleButtonBack))
		{
			if (PlayerPrefs.GetInt("SFX", 1) != 0)
				if (!ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();

			// A missing RaceType counts as SingleRace; any value other than the two names checked
			// here loads no scene.
			if (PlayerPrefs.GetString("RaceType", "SingleRace") == "SingleRace")
				Application.LoadLevel("SingleRace");
			else if (PlayerPrefs.GetString("RaceType", "SingleRace") == "Career")
				Application.LoadLevel("Career");
		}
		
		
		
		
		if (LoadingScreenOn)
		{
			// A negative depth draws this GUI above GUI drawn at higher depths, and the box is
			// centered at the texture's native pixel size.
			GUI.depth = -10;
			
			GUI.Box(new Rect((Screen.width - TextureLoadingScreen.width) / 2, (Screen.height - TextureLoadingScreen.height) / 2, TextureLoadingScreen.width, TextureLoadingScreen.height), TextureLoadingScreen);
		}
		
		// The overlay flag drops as soon as no level is loading.
		if (!Application.isLoadingLevel)
			LoadingScreenOn = false;
	}

	public virtual void Awake()
	{
		sw = Screen.width;

		sh = Screen.height;

		// The modulo keeps the stored choice inside ArrayOfCars; a stored 5 with five cars selects
		// index 0.
		ChosenCarIndex = PlayerPrefs.GetInt("ChosenCar", 0) % ArrayOfCars.Length; // SelectCar holds one car more


		ArrayOfCars[ChosenCarIndex].SetActive(true);


		var MoneyTemp = PlayerPrefs.GetInt("Money", 0);
		Money = MoneyTemp;

		// The digits are filled from the last one backwards: 305 has length 3 and gives [3, 0, 5],
		// while 0 gives the single digit [0].
		NumberOfDigitsInMoneyNow = MoneyTemp.ToString().Length;

		ArrayOfDigitsInMoneyNow = new int[NumberOfDigitsInMoneyNow];

		for (var i = NumberOfDigitsInMoneyNow - 1; i >= 0; i--)
		{
			ArrayOfDigitsInMoneyNow[i] = MoneyTemp % 10;
			MoneyTemp /= 10;
		}


		AccelerationCurrentUpgradeInt = PlayerPrefs.GetInt("Car" + ChosenCarIndex.ToString() + "AccelerationUpgrade", 0);
		BoostDurationCurrentUpgradeInt = PlayerPrefs.GetInt("Car" + ChosenCarIndex.ToString() + "BoostDurationUpgrade", 0);
		HandlingCurrentUpgradeInt = PlayerPrefs.GetInt("Car" + ChosenCarIndex.ToString() + "HandlingUpgrade", 0);
		HighSpeedCurrentUpgradeInt = PlayerPrefs.GetInt("Car" + ChosenCarIndex.ToString() + "HighSpeedUpgrade", 0);

		// Prices are derived from the saved levels, so they are never stored and always match the
		// level shown.
		AccelerationUpgradeCurrentPrice = (AccelerationCurrentUpgradeInt * 1200) + 1200;
		BoostDurationUpgradeCurrentPrice = (BoostDurationCurrentUpgradeInt * 1200) + 1200;
		HandlingUpgradeCurrentPrice = (HandlingCurrentUpgradeInt * 1200) + 1200;
		HighSpeedUpgradeCurrentPrice = (HighSpeedCurrentUpgradeInt * 1200) + 1200;
	}

	/// <summary>
	/// Subtracts the amount, saves the new money to prefs and rebuilds the digit array the same way
	/// Awake does. Callers only charge when Money is at least the price, so the result is never
	/// negative and every digit stays between 0 and 9.
	/// </summary>
	public virtual void CalculateMoneyNow(int moneyToReduce)
	{
		var CalculateMoneyTemp = Money;
		CalculateMoneyTemp -= moneyToReduce;

		Money = CalculateMoneyTemp;

		PlayerPrefs.SetInt("Money", Money);

		NumberOfDigitsInMoneyNow = CalculateMoneyTemp.ToString().Length;

		ArrayOfDigitsInMoneyNow = new int[NumberOfDigitsInMoneyNow];

		for (var i = NumberOfDigitsInMoneyNow - 1; i >= 0; i--)
		{
			ArrayOfDigitsInMoneyNow[i] = CalculateMoneyTemp % 10;
			CalculateMoneyTemp /= 10;
		}
	}
}
