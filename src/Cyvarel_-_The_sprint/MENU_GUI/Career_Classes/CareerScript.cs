using UnityEngine;

[System.Serializable]
public class CareerScript : MonoBehaviour{
	private float sw;
	private float sh;
	/// <summary>
	/// ///////////////////////////////////////////////
	/// Overal
	/// ///////////////////////////////////////////////
	/// </summary>
	public GUITexture GUITextureBackgroundImage;
	public Texture TextureHeaderCareerImage;
	public GUIStyle StyleButtonLeftArrow;
	public GUIStyle StyleButtonRightArrow;
	public GUIStyle StyleButtonSelectTrack;
	public GUIStyle StyleButtonContinue;
	public GUIStyle StyleButtonBack;
	public GUIStyle StyleButtonBuy;
	public GUIStyle StyleButtonUpgradeCar;
	public Texture CareerInfoBoardTexture;
	public AudioSource ClickSoundAudioSource;

	/// <summary>
	/// ///////////////////////////////////////////////
	/// Locks
	/// ///////////////////////////////////////////////
	/// </summary>
	public int[] ArrayOfInfoAboutCarLocked;
	public System.Collections.Generic.List<Texture2D> ListOfLockTextures = new System.Collections.Generic.List<Texture2D>();

	/// <summary>
	/// ///////////////////////////////////////////////
	/// Money
	/// ///////////////////////////////////////////////
	/// </summary>
	public Texture TextureMoney;
	public int Money;
	public System.Collections.Generic.List<Texture2D> ListOfNumberTextures = new System.Collections.Generic.List<Texture2D>();
	public int NumberOfDigitsInMoneyNow;
	public int[] ArrayOfDigitsInMoneyNow;
	public System.Collections.Generic.List<Texture2D> ListOfCarPriceTextures = new System.Collections.Generic.List<Texture2D>();
	public int[] ArrayOfCarPrices;

	/// <summary>
	/// ///////////////////////////////////////////////
	/// Info textures
	/// ///////////////////////////////////////////////
	/// </summary>
	public System.Collections.Generic.List<Texture2D> ListOfInfoTextures = new System.Collections.Generic.List<Texture2D>();
	/// <summary>
	/// Indexes ListOfInfoTextures. The values set below are 0 for none, 1 for not enough money, 2
	/// for locked, 3 for already bought and 4 for bought, so the list must follow that order.
	/// </summary>
	public int InfoTextureIndex;

	/// <summary>
	/// ///////////////////////////////////////////////
	/// LoadingScreen
	/// ///////////////////////////////////////////////
	/// </summary>
	bool LoadingScreenOn;
	public Texture TextureLoadingScreen;

	/// <summary>
	/// ///////////////////////////////////////////////
	/// Cars
	/// ///////////////////////////////////////////////
	/// </summary>
	public GameObject[] ArrayOfCars;
	public int ChosenCarIndex;

	public virtual void OnGUI ()
	{
		sw = Screen.width;
		sh = Screen.height;

		// pixelInset returns a copy of the Rect, so each change must be assigned back. This runs
		// every OnGUI call so the background follows resolution changes.
		Rect backgroundInset = GUITextureBackgroundImage.pixelInset;
		backgroundInset.width = sw;
		GUITextureBackgroundImage.pixelInset = backgroundInset;
		backgroundInset = GUITextureBackgroundImage.pixelInset;
		backgroundInset.height = sh;
		GUITextureBackgroundImage.pixelInset = backgroundInset;


		GUI.DrawTexture(new Rect(sw*0.325f,sh*(0.0f),sw*0.36f,sh*0.17f),TextureHeaderCareerImage);

		// Money
		GUI.DrawTexture(new Rect(sw*0.7f,sh*(0.11f),sw*0.32f,sh*0.07f),TextureMoney);
		// Each digit value indexes ListOfNumberTextures, so that list must hold the textures for 0
		// through 9 in order. Each digit is drawn 0.014 of the screen width right of the previous
		// one.
		for(int i = 0; i< NumberOfDigitsInMoneyNow; i++)
			GUI.DrawTexture(new Rect(sw*(0.8f+i*0.014f),sh*(0.115f),sw*0.030f,sh*0.060f),ListOfNumberTextures[ArrayOfDigitsInMoneyNow[i]]);


		GUI.DrawTexture(new Rect(sw*0.06f,sh*(0.15f),sw*0.30f,sh*0.50f),CareerInfoBoardTexture);
		// ListOfCarPriceTextures needs one entry per car, in the same order as ArrayOfCars.
		GUI.DrawTexture(new Rect(sw*0.385f,sh*(0.7f),sw*0.32f,sh*0.07f),ListOfCarPriceTextures[ChosenCarIndex]);
		///////////////////////////////////////
		// Info textures
		///////////////////////////////////////
		GUI.DrawTexture(new Rect(sw*0.391f,sh*(0.6f),sw*0.70f,sh*0.07f),ListOfInfoTextures[InfoTextureIndex]);

		float CareerInfo_Button_Scale_h = 0.16f;
		float CareerInfo_Button_Scale_w = 0.25f;
		/// Lock
		GUI.DrawTexture(new Rect(sw*0.615f, sh*0.2f, sw*0.05f, sh*0.085f),ListOfLockTextures[ArrayOfInfoAboutCarLocked[ChosenCarIndex]]);

		// Button Select Track
		if( GUI.Button(new Rect(sw*(0.05f),sh*(0.53f),sw*(CareerInfo_Button_Scale_w),sh*(CareerInfo_Button_Scale_h)),"", StyleButtonContinue))
		{
			// SFX defaults to on. A click already playing is not restarted, so rapid clicks do not
			// cut it off.
			if(PlayerPrefs.GetInt("SFX",1)!=0)
				if(!ClickSoundAudioSource.isPlaying)
					ClickSoundAudioSource.Play();
			
			if(ArrayOfInfoAboutCarLocked[ChosenCarIndex]==1)
			{
				InfoTextureIndex = 2;
			}
			else
			{
				// Set before the load so the loading box is drawn on the next GUI pass.
				LoadingScreenOn = true;
				Application.LoadLevel("SelectCareerLevel");
			}
		}
		// Button Back to RaceTypeSection
		if( GUI.Button(new Rect(sw*(0.05f),sh*(0.66f),sw*(CareerInfo_Button_Scale_w),sh*(CareerInfo_Button_Scale_h)),"", StyleButtonBack))
		{
			if(PlayerPrefs.GetInt("SFX",1)!=0)
				if(!ClickSoundAudioSource.isPlaying)
					ClickSoundAudioSource.Play();
			
			Application.LoadLevel("SelectRaceType");
		}


		// Arrow changing cars
		float CareerInfo_ArrowCartButtonScale_w = 0.14f;
		float CareerInfo_ArrowCartButtonScale_h = 0.16f;
		if( GUI.Button(new Rect(sw*(0.35f),sh*(0.36f),sw*(CareerInfo_ArrowCartButtonScale_w),sh*(CareerInfo_ArrowCartButtonScale_h)),"", StyleButtonLeftArrow))
		{
			if(PlayerPrefs.GetInt("SFX",1)!=0)
				if(!ClickSoundAudioSource.isPlaying)
					ClickSoundAudioSource.Play();
			// Reset the info texture so when chanign cars it dissapears
			InfoTextureIndex = 0;
			ShowNextCarObjectOnTheLeft();
		}
		if( GUI.Button(new Rect(sw*(0.8f),sh*(0.36f),sw*(CareerInfo_ArrowCartButtonScale_w),sh*(CareerInfo_ArrowCartButtonScale_h)),"", StyleButtonRightArrow))
		{

			if(PlayerPrefs.GetInt("SFX",1)!=0)
				if(!ClickSoundAudioSource.isPlaying)
					ClickSoundAudioSource.Play();
			// Reset the info texture so when chanign cars it dissapears
			InfoTextureIndex = 0;
			ShowNextCarObjectOnTheRight();
		}

		float CareerInfo_UpgradeCarButton_Scale_w = 0.17f;
		float CareerInfo_UpgradeCarButton_Scale_h = 0.15f;

		// Upgrade button
		if( GUI.Button(new Rect(sw*(0.63f),sh*(0.66f),sw*(CareerInfo_UpgradeCarButton_Scale_w),sh*(CareerInfo_UpgradeCarButton_Scale_h)),"", StyleButtonUpgradeCar))
		{
			if(PlayerPrefs.GetInt("SFX",1)!=0)
				if(!ClickSoundAudioSource.isPlaying)
					ClickSoundAudioSource.Play();
			
			// Only a flag of exactly 0 opens the upgrade scene. Any other value besides 1 does
			// nothing.
			if(ArrayOfInfoAboutCarLocked[ChosenCarIndex] == 1) // This car is currently locked
			{
				InfoTextureIndex = 2; // CARLOCKED texture
			}
			else if(ArrayOfInfoAboutCarLocked[ChosenCarIndex] == 0) // You can go to the upgrade section
			{
				Application.LoadLevel("Upgrades");
			}
		}

		// Button BUY	/ SOLD
		float CareerInfo_ButtonBuy_Scale_w = 0.15f;
		float CareerInfo_ButtonBuy_Scale_h = 0.15f;
		if( GUI.Button(new Rect(sw*(0.8f),sh*(0.66f),sw*(CareerInfo_ButtonBuy_Scale_w),sh*(CareerInfo_ButtonBuy_Scale_h)),"", StyleButtonBuy))
		{
			if(PlayerPrefs.GetInt("SFX",1)!=0)
				if(!ClickSoundAudioSource.isPlaying)
					ClickSoundAudioSource.Play();

			if(ArrayOfInfoAboutCarLocked[ChosenCarIndex] == 0) // the car is already already bought
			{
				// Show already bought
				InfoTextureIndex = 3; // CarAlreadyBought
			}
			else if(ArrayOfInfoAboutCarLocked[ChosenCarIndex] == 1 && Money < ArrayOfCarPrices[ChosenCarIndex]) // lacking money
			{
				// Show NotEnoughMoney
				InfoTextureIndex = 1; // NotEnoughMoney
			}
			else if(ArrayOfInfoAboutCarLocked[ChosenCarIndex] == 1 && Money >= ArrayOfCarPrices[ChosenCarIndex]) 
			{ // Unlock the car
				ArrayOfInfoAboutCarLocked[ChosenCarIndex] = 0;
				PlayerPrefs.SetInt("Car"+ChosenCarIndex+"Locked",0);
				// Decrease the money
				int money = PlayerPrefs.GetInt("Money",0);
				money -= ArrayOfCarPrices[ChosenCarIndex];
				Money = money;
				PlayerPrefs.SetInt("Money",Money);

				// Change the npmber of money digits on screen
				NumberOfDigitsInMoneyNow =  System.Convert.ToString(money).Length;
				ArrayOfDigitsInMoneyNow = new int[NumberOfDigitsInMoneyNow];
				for(int digit = NumberOfDigitsInMoneyNow-1; digit >= 0; digit-- )
				{
					ArrayOfDigitsInMoneyNow[digit] = money%10;
					money = money/10;
				}
				InfoTextureIndex = 4; // BOUGHT
			}

		}

		// LoadingScreen
		if(LoadingScreenOn)
		{
			// A lower depth draws over GUI from scripts with higher depth, so the loading box
			// covers the menu.
			GUI.depth = -10;
			GUI.Box(new Rect((Screen.width-TextureLoadingScreen.width)/2, ((Screen.height-TextureLoadingScreen.height)/2), TextureLoadingScreen.width, TextureLoadingScreen.height), TextureLoadingScreen);
		}
		// The flag clears as soon as no level is loading.
		if(Application.isLoadingLevel==false)
			LoadingScreenOn = false;

	}

	public virtual void Awake ()
	{
		// Instantiate Screen.width and Screen.height
		sw = Screen.width;
		sh = Screen.height;

		// should the music play
		if( PlayerPrefs.GetInt("MusicOn",1)!= 0 && (JukeboxScript.instance != null) )
		{
			if(JukeboxScript.instance.AudioSourceMenuBackgroundMusic.isPlaying)
			{
				float maxVolume = JukeboxScript.instance.MaxBackgroundMusicVolume;
				// A fade starts only while the volume is below the maximum, so music already at
				// full volume is left as is.
				if(JukeboxScript.instance.AudioSourceMenuBackgroundMusic.volume < maxVolume)
					StartCoroutine( JukeboxScript.instance.FadeMenuBackgroundMusicIn() );
			}
			if(JukeboxScript.instance.AudioSourceMenuBackgroundMusic.isPlaying == false)
			{
				// Play the music
				JukeboxScript.instance.Play();
				// play the music from 0 volume to the maxVolume variable
				JukeboxScript.instance.AudioSourceMenuBackgroundMusic.volume = 0.0f;
				// then fade it in
				StartCoroutine( JukeboxScript.instance.FadeMenuBackgroundMusicIn() );
			}
		}
		Rect backgroundInset = GUITextureBackgroundImage.pixelInset;
		backgroundInset.width = sw;
		GUITextureBackgroundImage.pixelInset = backgroundInset;
		backgroundInset = GUITextureBackgroundImage.pixelInset;
		backgroundInset.height = sh;
		GUITextureBackgroundImage.pixelInset = backgroundInset;

		// Asign prices for the cars
		ArrayOfCarPrices = new int[4];
		ArrayOfCarPrices[0] = 7200;
		ArrayOfCarPrices[1] = 8900;
		ArrayOfCarPrices[2] = 10300;
		ArrayOfCarPrices[3] = 11700;

		// Chosen car
		ChosenCarIndex = PlayerPrefs.GetInt("ChosenCar",0) % ArrayOfCars.Length; // SelectCar holds one car more
		PlayerPrefs.SetInt("ChosenCar",ChosenCarIndex);
		// The arrow handlers find the current car by scanning for the active one, so exactly one
		// car should start active. If none is active, they treat index 0 as current.
		ArrayOfCars[ChosenCarIndex].SetActive(true);

		// Set the First car unlocked from the start
		PlayerPrefs.SetInt("Car0Locked",0);

		// Get info from PlayerPrefs about the locked cars
		ArrayOfInfoAboutCarLocked = new int[ArrayOfCars.Length];
		// Cars never saved default to 1, which means locked. Car0Locked is written just before
		// this, so car 0 always reads as unlocked.
		for(int index = 0; index < ArrayOfCars.Length; index++)
			ArrayOfInfoAboutCarLocked[index] = PlayerPrefs.GetInt("Car"+index+"Locked",1);

		// Money:
		int money = PlayerPrefs.GetInt("Money",0);
		Money = money;

		NumberOfDigitsInMoneyNow =  System.Convert.ToString(money).Length;

		/// Init array of digits of money
		ArrayOfDigitsInMoneyNow = new int[NumberOfDigitsInMoneyNow];

		// Same split as after a purchase. For example, 7200 becomes [7,2,0,0].
		// NumberOfDigitsInMoneyNow must equal the array length, because OnGUI loops up to it.
		for(int digit = NumberOfDigitsInMoneyNow-1; digit >= 0; digit-- )
		{
			ArrayOfDigitsInMoneyNow[digit] = money%10;
			money = money/10;
		}
	}

	
	public virtual void  ShowNextCarObjectOnTheLeft (){
		
		/// Find the index of the active object
		int activeIndex = 0;
		for(int i = 0; i< ArrayOfCars.Length; i++)
		{
			if(ArrayOfCars[i].activeInHierarchy)
			{
				activeIndex = i;
				// Turn off the current active car
				ArrayOfCars[activeIndex].SetActive(false);
				break;
			}
		}
		// The cars form a circle, so stepping left from the first car wraps to the last.
		if(activeIndex==0)
		{ 	// Then the last car should become active since currently the cars are on a circle
			activeIndex = ArrayOfCars.Length-1;
			ArrayOfCars[activeIndex].SetActive(true);
		}
		else
		{
			activeIndex--;
			ArrayOfCars[activeIndex].SetActive(true);
		}
		// Save the current cal index chosen
		PlayerPrefs.SetInt("ChosenCar",activeIndex);
		ChosenCarIndex = activeIndex;
	}
	
	public virtual void  ShowNextCarObjectOnTheRight (){
		
		// Find the index of the active object
		int activeIndex = 0;
		for(int i = 0; i< ArrayOfCars.Length; i++)
		{
			if(ArrayOfCars[i].activeInHierarchy)
			{
				activeIndex = i;
				// Turn off the current active car
				ArrayOfCars[activeIndex].SetActive(false);
				break;
			}
		}
		// Stepping right from the last car wraps to the first.
		if(activeIndex == (ArrayOfCars.Length-1) ) // it's the last index in the row
		{ 	// Then the first car should become active since currently the cars are on a circle
			activeIndex = 0;
			ArrayOfCars[activeIndex].SetActive(true);
		}
		else
		{
			activeIndex++;
			ArrayOfCars[activeIndex].SetActive(true);
		}
		// Save the current cal index chosen
		PlayerPrefs.SetInt("ChosenCar",activeIndex);
		ChosenCarIndex = activeIndex;
	}
}
