/*
 * Draws the main menu with immediate-mode GUI: background art, four buttons (play, rate, credits,
 * quit), an optional credits popup, a loading overlay, a consent banner and two rotating promotion
 * tiles. Awake decides once whether the consent banner shows. It checks a stored acceptance flag,
 * then the SIM country, the network country and the time-zone ID. Awake also sets up ads, fills
 * the first tile's link list and resumes menu music. Buttons inside the popup and banner only
 * raise flags, which OnGUI acts on. The tile coroutines advance the shown index and the wiggle
 * angle, each guarded by a "called" flag so only one copy of each runs at a time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MainScript : MonoBehaviour
{

	/// <summary>
	/// Screen width and height in pixels, refreshed at the start of every OnGUI pass so all rects
	/// scale with the current resolution.
	/// </summary>
	private float sw;
	private float sh;
	
	public Texture TextureBackgroundImage;
	public Texture TextureCarImage;
	public Texture TextureGameNameImage;
	
	/// <summary>
	/// Drawn centred at its native pixel size over the menu while a scene load started by the play
	/// button is in progress.
	/// </summary>
	public Texture TextureLoadingScreen;
	
	public GUIStyle StyleButtonPlay;
	public GUIStyle StyleButtonRate;
	public GUIStyle StyleButtonCredits;
	public GUIStyle StyleButtonQuit;
	
	public AudioSource ClickSoundAudioSource;
	
	/// <summary>
	/// Set by the credits button and cleared by the close button in DrawCreditsWindow; while true,
	/// OnGUI opens the popup on every pass.
	/// </summary>
	private bool CreditsButtonIsPressed;
	
	/// <summary>
	/// Rebuilt every pass before GUI.Window; DrawCreditsWindow sizes its padding, label and button
	/// from it, so it must be assigned before the window callback runs.
	/// </summary>
	private Rect CreditsWindowRect;
	
	public GUISkin SkinCreditsWindow;
	
	/// <summary>
	/// Base font size for popups; DrawCreditsWindow multiplies it by screen width / 800, so 20 on a
	/// 1600-pixel-wide screen gives 40.
	/// </summary>
	[NonSerialized]
	public static float FontSizeBasePopUpWindow = 20;
	
	public JukeboxScript Jukebox;
	
	[NonSerialized]
	public static string RateAddress = "market://details?id=com.telnevo.offroadjumping";
	
	private bool IsPressedOnce;
	
	/// <summary>
	/// Raised by the play button; cleared on any pass where no level is loading.
	/// </summary>
	private bool TextureLoadingScreenOn;
	
	public GUIStyle StyleButtonEmpty;
	
	// MY AD1 SECTION
	private bool ShowMyAd1 = true;
	
	// MY AD1 SECTION
	public Texture TextureAdHeaderImage1;
	/// <summary>
	/// True while JiggleMyAd1 runs, so OnGUI does not start a second copy.
	/// </summary>
	private bool CalledJiggleMyAd1;
	/// <summary>
	/// Degrees the first tile image is rotated around its centre; written only by JiggleMyAd1.
	/// </summary>
	private float RotationAngle1;
	/// <summary>
	/// MyAd1Index is drawn from this list's count and also indexes ListOfMyAd1GameAddresses, so
	/// both lists need the same length and at least one entry while ShowMyAd1 is true.
	/// </summary>
	public List<Texture> ListOfMyAd1Images = new List<Texture>();
	/// <summary>
	/// Filled in Awake by appending; entries pair by position with ListOfMyAd1Images.
	/// </summary>
	public List<string> ListOfMyAd1GameAddresses = new List<string>();

	/// <summary>
	/// True while a GetMyAd1Index run waits out its delay; stops OnGUI from starting another run.
	/// </summary>
	private bool CalledGetMyAd1Index;
	/// <summary>
	/// Separates the first run, which picks a random index, from later runs, which step forward by
	/// one.
	/// </summary>
	private bool CalledGetMyAd1IndexFirstTime;
	private int MyAd1Index;
	/// <summary>
	/// Seconds each tile image stays up before GetMyAd1Index moves to the next one.
	/// </summary>
	private int myAd1ChangingFrequency = 4;
	
	// MY AD2 SECTION
	private bool ShowMyAd2 = true;
	
	// MY AD2 SECTION
	public Texture TextureAdHeaderImage2;
	/// <summary>
	/// The second tile's fields mirror the first tile's, with their own flags, angle, index and
	/// lists.
	/// </summary>
	private bool CalledJiggleMyAd2;
	private float RotationAngle2;
	public List<Texture> ListOfMyAd2Images = new List<Texture>();
	/// <summary>
	/// Pairs by position with ListOfMyAd2Images, since both are indexed by MyAd2Index.
	/// </summary>
	public List<string> ListOfMyAd2GameAddresses = new List<string>();

	private bool CalledGetMyAd2Index;
	private bool CalledGetMyAd2IndexFirstTime;
	private int MyAd2Index;
	private int myAd2ChangingFrequency = 4;
	
	// AD MOB INIT
	[NonSerialized]
	public static string IdBanner = "YOUR_ADMOB_BANNER_ID";
	
	// Interstitials GLOBAL INIT
	
	[NonSerialized]
	public static bool BannerInitAndCreated;
	
	/// <summary>
	/// Ad unit ID passed to AdMobAndroid.requestInterstital in Awake.
	/// </summary>
	[NonSerialized]
	public static string IdInterstitial = "YOUR_ADMOB_INTERSTITIAL_ID";
	
	/// <summary>
	/// Static, so it keeps its value across scene loads; Awake requests an interstitial only the
	/// first time any instance of this menu wakes.
	/// </summary>
	[NonSerialized]
	public static bool InterstitialRequested;
	
	[NonSerialized]
	public static int InterstitialPoppingFrequency = 1;
	[NonSerialized]
	public static int InterstitialCounter = 0;
	[NonSerialized]
	public static bool InterstitialShownInSelectRaceType;
	
	// COOKIES SECTION
	public bool drawCookieWindow;
	
	/// <summary>
	/// Raised by the OK button in DrawCookieWindow; OnGUI then hides the banner, stores acceptance
	/// and clears this flag.
	/// </summary>
	private bool CookieOkButtonIsPressed;
	/// <summary>
	/// Raised by the details button; OnGUI opens the privacy page and clears this flag, leaving the
	/// banner shown.
	/// </summary>
	private bool CookieDetailsButtonIsPressed;
	
	/// <summary>
	/// Full-width strip 5% of screen height at the top; rebuilt each pass and read by
	/// DrawCookieWindow for its layout.
	/// </summary>
	private Rect CookieWindowRect;
	
	public GUISkin SkinCookieWindow;
	public GUISkin SkinCookieWindowDetailsButton;
	public GUISkin SkinCookieWindowOkButton;
	
	// RATE SECTION
	
	[NonSerialized]
	public static bool AskToRate = true;
	
	[NonSerialized]
	public static int RatePoppingFrequency = 6;
	
	/// <summary>
	/// Unity can call this several times per frame, once per GUI event, so every rect is rebuilt
	/// from the current screen size each time and a button branch runs only on the pass that
	/// handles the click.
	/// </summary>
	public void OnGUI()
	{	
		
		// SCREEN INIT SECTION
		
		sw = Screen.width;
		sh = Screen.height;
		
		// BACKGROUND SECTION
		
		// background texture
		GUI.DrawTexture (new Rect (0, 0, sw, sh), TextureBackgroundImage);
		
		// game name texture
		GUI.DrawTexture (new Rect (sw*0.14f, sh*0.02f, sw*0.45f, sh*0.40f), TextureGameNameImage);
		
		// car texture
		GUI.DrawTexture (new Rect (sw*0.12f, sh*0.23f, sw*0.45f, sh*0.70f), TextureCarImage);
		
		// variables for buttons width and height
		float buttonWidth = 0.15f;
		// Buttons stack at 12% steps of height (0.25, 0.37, 0.49, 0.61) and are 13% tall, so each
		// overlaps the next by 1% of the height.
		float buttonHeight = 0.13f;
		float buttonPositionX = 0.555f;
			
		// play button
		if(GUI.Button(new Rect(sw*buttonPositionX, sh*0.25f, sw*buttonWidth, sh*buttonHeight), string.Empty, StyleButtonPlay))
		{
			
			// The click sound plays only when the stored SFX value is non-zero (default 1) and the
			// previous click has finished, so rapid clicks do not restart it.
			if(PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
			
			// SHOW LOADING SCREEN
			TextureLoadingScreenOn = true;
			
			// LOAD CAR SELECT SCREEN
			Application.LoadLevel("SelectCar");
			
		}
		
		// rate button
		if(GUI.Button(new Rect(sw*buttonPositionX, sh*0.37f, sw*buttonWidth, sh*buttonHeight), string.Empty, StyleButtonRate))
		{
			
			if(PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
			
			// Records in PlayerPrefs that the rate button was used, before the store page opens.
			PlayerPrefs.SetInt("RateButtonIsPressed", 1);
			
			// if clicked, open Google Play to rate the game
			Application.OpenURL(RateAddress);
			
		}
		
		// credits button
		if(GUI.Button(new Rect(sw*buttonPositionX, sh*0.49f, sw*buttonWidth, sh*buttonHeight), string.Empty, StyleButtonCredits))
		{
			
			if(PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
			
			// call popup
			CreditsButtonIsPressed = true;
			
		}
		
		// quit button
		if(GUI.Button(new Rect(sw*buttonPositionX, sh*0.61f, sw*buttonWidth, sh*buttonHeight), string.Empty, StyleButtonQuit))
		{
			
			if(PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
			
			// if clicked, close the game
			Application.Quit();
			
		}
		
		// CREDITS WINDOW SECTION
		
		if(CreditsButtonIsPressed)
		{
			
			// The popup is 40% of width and 58% of height, placed 21% of width left of centre and
			// 30% of height above it; on 1000×600 this gives (290, 120, 400, 348).
			CreditsWindowRect = new Rect(sw/2-sw*0.21f,sh/2-sh*0.30f,sw*0.4f,sh*0.58f);
			// Window ID 0 must differ from the consent banner's ID 1; the returned rect is kept so
			// DrawCreditsWindow lays out against it.
			CreditsWindowRect = GUI.Window (0, CreditsWindowRect, id => DrawCreditsWindow(), string.Empty, SkinCreditsWindow.window);
		
		}
		
		// LOADING SCREEN SECTION
		
		if(TextureLoadingScreenOn)
		{
			
			// Negative depth asks for this overlay to sit above GUI drawn by scripts with higher
			// depth values.
			GUI.depth = -10;
			
			// Integer arithmetic centres the image at native size; a 400×200 texture on a 1000×600
			// screen lands at (300, 200).
			GUI.Box(new Rect((Screen.width - TextureLoadingScreen.width)/2,(Screen.height - TextureLoadingScreen.height)/2,TextureLoadingScreen.width, TextureLoadingScreen.height), TextureLoadingScreen);
			
		}
		
		// Cleared on any pass where no level is loading, so the overlay shows only while a load is
		// in progress.
		if(!Application.isLoadingLevel)	TextureLoadingScreenOn = false;
		
		// COOKIES SECTION
		
		if(drawCookieWindow)
		{
		
		CookieWindowRect = new Rect(0,0,sw,sh*0.05f);
		// ID 1 keeps this window separate from the credits popup's ID 0.
		CookieWindowRect = GUI.Window (1, CookieWindowRect, id => DrawCookieWindow(), string.Empty, SkinCookieWindow.window);
		
		}
		
		// The OK click inside the window only sets a flag; this block stores acceptance, so
		// showCookieDialog returns false on later launches.
		if(CookieOkButtonIsPressed)
		{
			
			drawCookieWindow = false;
			
			PlayerPrefs.SetInt("CookiesAccepted", 1);
			
			CookieOkButtonIsPressed = false;
			
		}
		
		if(CookieDetailsButtonIsPressed)
		{
		
			// Keeps the banner open, because viewing the details does not count as acceptance.
			drawCookieWindow = true;
			
			Application.OpenURL("http://www.google.com/intl/en/policies/privacy/partners/");
			
			CookieDetailsButtonIsPressed = false;
			
		}
		
		// MY AD1 SECTION
		
		if(ShowMyAd1)
		{
		
			// constants
			
			float adByMeButtonPositionX = 0.75f;
			float adByMeButtonPositionY = 0.24f;
			
			// buttons positions variables
			
			float adByMeButtonPositionXFactioned = sw*adByMeButtonPositionX;
			float adByMeButtonPositionYFactioned = sh*adByMeButtonPositionY;
						
			// button width and height

			float adByMeButtonWidth = sw*0.12f;

			// The tile sits at 75% of width and 24% of height and is 12%×21% of the screen; its
			// header is drawn 2% further left and 13% higher, at 16%×14%.
			float adByMeButtonHeight = sh*0.21f;
						
			// add banner image
			GUI.DrawTexture(new Rect(adByMeButtonPositionXFactioned-sw*0.02f, adByMeButtonPositionYFactioned-sh*0.13f, sw*0.16f,sh*0.14f), TextureAdHeaderImage1);
			
			// starts coroutine to get other game index, from list, and show it as textures (inside you can set frequency change)
			if(!CalledGetMyAd1Index) StartCoroutine(GetMyAd1Index());

			// invisible button
			if(GUI.Button(new Rect(adByMeButtonPositionXFactioned, adByMeButtonPositionYFactioned, adByMeButtonWidth, adByMeButtonHeight), string.Empty, StyleButtonEmpty))
				// if pressed, get to other game download page in Google Play
				Application.OpenURL(ListOfMyAd1GameAddresses[MyAd1Index]);
			
			// jiggle header by me button
			Vector2 RotationPivot1 = new Vector2(adByMeButtonPositionXFactioned+sw*0.12f/2,adByMeButtonPositionYFactioned+sh*0.21f/2);
			
			// Each jiggle run lasts about 1.1 s (0.625 s straight plus four 0.125 s steps) and
			// clears its flag at the end, so this restarts it at once and the shake repeats
			// continuously.
			if(!CalledJiggleMyAd1) StartCoroutine(JiggleMyAd1());
			
			// Rotating the GUI matrix around the tile centre just before the draw limits the
			// wiggle to this texture; the button above keeps an unrotated click area.
			GUIUtility.RotateAroundPivot (RotationAngle1, RotationPivot1);
			
			// Fits the image inside the tile rect, keeping its aspect ratio, with alpha blending
			// on.
			GUI.DrawTexture(new Rect(adByMeButtonPositionXFactioned, adByMeButtonPositionYFactioned, adByMeButtonWidth, adByMeButtonHeight), ListOfMyAd1Images[MyAd1Index],ScaleMode.ScaleToFit,true,0f);

			// Undoes the rotation; without it everything drawn later in the pass would also be
			// tilted.
			GUIUtility.RotateAroundPivot (-RotationAngle1, RotationPivot1);
		
		}
		
		// MY AD2 SECTION
		
		if(ShowMyAd2)
		{
		
			// constants
			
			float adByMeButtonPositionX = 0.75f;
			// The second tile sits 30% of height below the first, and its header is offset by
			// 10.5% of height rather than 13%.
			float adByMeButtonPositionY = 0.54f;
			
			// buttons positions variables
			
			float adByMeButtonPositionXFactioned = sw*adByMeButtonPositionX;
			float adByMeButtonPositionYFactioned = sh*adByMeButtonPositionY;
						
			// button width and height
			
			float adByMeButtonWidth = sw*0.12f;
			float adByMeButtonHeight = sh*0.21f;
						
			// add banner image
			GUI.DrawTexture(new Rect(adByMeButtonPositionXFactioned-sw*0.02f, adByMeButtonPositionYFactioned-sh*0.105f, sw*0.16f,sh*0.14f), TextureAdHeaderImage2);
			
			// starts coroutine to get other game index, from list, and show it as textures (inside you can set frequency change)
			if(!CalledGetMyAd2Index) StartCoroutine(GetMyAd2Index());

			// invisible button
			if(GUI.Button(new Rect(adByMeButtonPositionXFactioned, adByMeButtonPositionYFactioned, adByMeButtonWidth, adByMeButtonHeight), string.Empty, StyleButtonEmpty))
				// if pressed, get to other game download page in Google Play
				Application.OpenURL(ListOfMyAd2GameAddresses[MyAd2Index]);
			
			// jiggle header by me button
			Vector2 RotationPivot2 = new Vector2(adByMeButtonPositionXFactioned+sw*0.12f/2,adByMeButtonPositionYFactioned+sh*0.21f/2);
			
			// Uses shorter steps than the first tile (about 0.95 s per run), so the two tiles
			// shake out of step.
			if(!CalledJiggleMyAd2) StartCoroutine(JiggleMyAd2());
			
			GUIUtility.RotateAroundPivot (RotationAngle2, RotationPivot2);
			
			GUI.DrawTexture(new Rect(adByMeButtonPositionXFactioned, adByMeButtonPositionYFactioned, adByMeButtonWidth, adByMeButtonHeight), ListOfMyAd2Images[MyAd2Index],ScaleMode.ScaleToFit,true,0f);

			GUIUtility.RotateAroundPivot (-RotationAngle2, RotationPivot2);
		
		}
		
	} // END ongui
	
	// MY AD1 COROUTINES SECTION
	
	public System.Collections.IEnumerator GetMyAd1Index()
	{
		
		// Set before anything else, so the OnGUI passes during the wait below start no second run.
		CalledGetMyAd1Index = true;
		
		if(!CalledGetMyAd1IndexFirstTime)
		{
		
			CalledGetMyAd1IndexFirstTime = true;
			
			// The integer Random.Range excludes its upper bound, so the index lies in 0..Count-1;
			// six images give 0 to 5.
			MyAd1Index = UnityEngine.Random.Range(0, ListOfMyAd1Images.Count);
			
		}
		
		else
		{
			
			MyAd1Index++;
			
			// Wraps after the last image: with six images, index 5 steps to 6 and is reset to 0.
			if(MyAd1Index > ListOfMyAd1Images.Count-1) MyAd1Index = 0;
			
		}
		
		// Holds the current image for myAd1ChangingFrequency seconds (4 by default) before the
		// next run is allowed.
		yield return new WaitForSeconds(myAd1ChangingFrequency);
		
		// Clearing the flag lets the next OnGUI pass start a new run, which advances the index.
		CalledGetMyAd1Index = false;
		
	}
	
	public System.Collections.IEnumerator GetMyAd2Index()
	{
		
		// Same cycle as GetMyAd1Index, for the second tile with its own index and flags.
		CalledGetMyAd2Index = true;
		
		if(!CalledGetMyAd2IndexFirstTime)
		{
		
			CalledGetMyAd2IndexFirstTime = true;
			
			MyAd2Index = UnityEngine.Random.Range(0, ListOfMyAd2Images.Count);
			
		}
		
		else
		{
			
			MyAd2Index++;
			
			if(MyAd2Index > ListOfMyAd2Images.Count-1) MyAd2Index = 0;
			
		}
		
		yield return new WaitForSeconds(myAd2ChangingFrequency);
		
		CalledGetMyAd2Index = false;
		
	}
	
	/// <summary>
	/// Plays one wiggle cycle: the tile stays straight for five steps, then alternates +1.7° and
	/// −1.7° with one step between changes; the final +1.7° lasts only until OnGUI restarts the
	/// cycle, which resets the angle to 0.
	/// </summary>
	public System.Collections.IEnumerator JiggleMyAd1()
	{
			
		float rotationValue = 1.7f;	
		float yieldTime = 0.125f;
		
		CalledJiggleMyAd1 = true;
		
		RotationAngle1 = 0;
		
		yield return new WaitForSeconds(yieldTime*5);
		
		RotationAngle1 = rotationValue;
		
		yield return new WaitForSeconds(yieldTime);
		
		RotationAngle1 = -rotationValue;
		
		yield return new WaitForSeconds(yieldTime);
		
		RotationAngle1 = rotationValue;
		
		yield return new WaitForSeconds(yieldTime);

		RotationAngle1 = -rotationValue;
		
		yield return new WaitForSeconds(yieldTime);

		RotationAngle1 = rotationValue;
		
		CalledJiggleMyAd1 = false;
		}
	
	/// <summary>
	/// Same pattern as JiggleMyAd1 for the second tile, with 0.105 s steps.
	/// </summary>
	public System.Collections.IEnumerator JiggleMyAd2()
	{
			
		float rotationValue = 1.7f;	
		float yieldTime = 0.105f;
		
		CalledJiggleMyAd2 = true;
		
		RotationAngle2 = 0;
		
		yield return new WaitForSeconds(yieldTime*5);
		
		RotationAngle2 = rotationValue;
		
		yield return new WaitForSeconds(yieldTime);
		
		RotationAngle2 = -rotationValue;
		
		yield return new WaitForSeconds(yieldTime);
		
		RotationAngle2 = rotationValue;
		
		yield return new WaitForSeconds(yieldTime);

		RotationAngle2 = -rotationValue;
		
		yield return new WaitForSeconds(yieldTime);

		RotationAngle2 = rotationValue;
		
		CalledJiggleMyAd2 = false;
		}
	
	/// <summary>
	/// Window callback for the credits popup; it changes the shared skin's label style on every
	/// pass, so any other use of SkinCreditsWindow.label sees these settings.
	/// </summary>
	public void DrawCreditsWindow()
	{
		
		float guiWidth = 800;
		// Ratio of screen width to an 800-pixel reference; a 1280-pixel-wide screen gives 1.6 and
		// a font size of 32.
		float guiPrcWidth = UnityEngine.Screen.width / guiWidth;
		
		SkinCreditsWindow.label.alignment = TextAnchor.UpperCenter;
		// Padding is a fraction of the popup width; a 400-pixel-wide popup gets 12 top, 40 left
		// and 48 right.
		SkinCreditsWindow.label.padding.top = (int)(CreditsWindowRect.width*0.03f);
		SkinCreditsWindow.label.padding.left = (int)(CreditsWindowRect.width*0.1f);
		SkinCreditsWindow.label.padding.right = (int)(CreditsWindowRect.width*0.12f);
		SkinCreditsWindow.label.fontSize = (int)(FontSizeBasePopUpWindow * guiPrcWidth);
		
		var tekst = "Programming and design:\nTelnevo";
		
		// Inside a GUI.Window callback, coordinates are relative to the window, so this label
		// starts 8% of the window height below its top edge.
		GUI.Label(new Rect(0,CreditsWindowRect.height*0.08f,CreditsWindowRect.width,CreditsWindowRect.height),tekst,SkinCreditsWindow.label);
		
		// The close button's x is half the width minus an eighth of it; a 400-pixel-wide popup
		// puts it at x 150 with width 92.
		if (GUI.Button(new Rect(CreditsWindowRect.width*0.5f-CreditsWindowRect.width*0.25f/2, CreditsWindowRect.height*0.7f, CreditsWindowRect.width*0.23f, CreditsWindowRect.height*0.25f), string.Empty, SkinCreditsWindow.button))
		{
			
			if(PlayerPrefs.GetInt("SFX", 1) != 0 && !ClickSoundAudioSource.isPlaying) ClickSoundAudioSource.Play();
			
			// Clearing the flag makes OnGUI stop opening the popup from the next pass on.
			CreditsButtonIsPressed = false;
			
		}
		
	} // END DrawCreditsWindow

	/// <summary>
	/// Window callback for the consent strip; the text's right padding of a quarter of the width
	/// leaves room for the two buttons at 83% and 91.5% of the width.
	/// </summary>
	public void DrawCookieWindow()
	{
		
		float guiWidth = 800;
		float guiPrcWidth = UnityEngine.Screen.width / guiWidth;
		
		SkinCookieWindow.label.alignment = TextAnchor.MiddleLeft;
		SkinCookieWindow.label.padding.top = (int)(CookieWindowRect.width*0);
		SkinCookieWindow.label.padding.left = (int)(CookieWindowRect.width*0.01f);
		SkinCookieWindow.label.padding.right = (int)(CookieWindowRect.width*0.25f);
		// The font is 90% of a 20-point base scaled by width; an 800-pixel-wide screen gives 18.
		SkinCookieWindow.label.fontSize = (int)(20 * guiPrcWidth * 0.9f);
		
		var tekst = "This app use device identifiers to personalise content and ads.";
		
		GUI.Label(new Rect(0,0,CookieWindowRect.width,CookieWindowRect.height),tekst,SkinCookieWindow.label);
		
		// ok button
		if (GUI.Button(new Rect(CookieWindowRect.width*0.915f, CookieWindowRect.height*0, CookieWindowRect.width*0.08f, CookieWindowRect.height*1.0f), string.Empty, SkinCookieWindowOkButton.button))
		{
		
		// Only raises a flag; OnGUI applies the acceptance after the window callback returns.
		CookieOkButtonIsPressed = true;
		
		}
		
		// details button
		if (GUI.Button(new Rect(CookieWindowRect.width*0.830f, CookieWindowRect.height*0, CookieWindowRect.width*0.08f, CookieWindowRect.height*1.0f), string.Empty, SkinCookieWindowDetailsButton.button))
		{
		
		CookieDetailsButtonIsPressed = true;
		
		}
		
	} // END DrawCookieWindow
	
	/// <summary>
	/// Returns true when the banner should show. It returns false at once if acceptance is stored.
	/// Otherwise it returns true on the first match: SIM country, then network country against the
	/// list, then a time-zone ID containing "euro". If nothing matches, it returns whether any
	/// check threw or met a short time-zone ID.
	/// </summary>
	public bool showCookieDialog()
	{
		
		// Becomes true when a check cannot be completed, so an unresolved location leads to
		// showing the banner.
		bool opt_out = false;
		
		int _cookiesAccepted = PlayerPrefs.GetInt("CookiesAccepted", 0);
		
		// Any stored non-zero value, written by the OK handler in OnGUI, skips every lookup.
		if( _cookiesAccepted != 0 )
		{
			
			return false;
			
		}
			
		// Two-letter country codes, compared by exact string match against upper-cased device
		// values.
		List<string> european_countries_iso_codes = new List<String>();
		
		european_countries_iso_codes.Add("AT");
		european_countries_iso_codes.Add("BE");
		european_countries_iso_codes.Add("BG");
		european_countries_iso_codes.Add("HR");
		european_countries_iso_codes.Add("CY");
		european_countries_iso_codes.Add("CZ");
		european_countries_iso_codes.Add("DK");
		european_countries_iso_codes.Add("EE");
		european_countries_iso_codes.Add("FI");
		european_countries_iso_codes.Add("FR");
		european_countries_iso_codes.Add("GF");
		european_countries_iso_codes.Add("PF");
		european_countries_iso_codes.Add("TF");
		european_countries_iso_codes.Add("DE");
		european_countries_iso_codes.Add("GR");
		european_countries_iso_codes.Add("HU");
		european_countries_iso_codes.Add("IE");
		european_countries_iso_codes.Add("IT");
		european_countries_iso_codes.Add("LV");
		european_countries_iso_codes.Add("LT");
		european_countries_iso_codes.Add("LU");
		european_countries_iso_codes.Add("MT");
		european_countries_iso_codes.Add("NL");
		european_countries_iso_codes.Add("PL");
		european_countries_iso_codes.Add("PT");
		european_countries_iso_codes.Add("RO");
		european_countries_iso_codes.Add("SK");
		european_countries_iso_codes.Add("SI");
		european_countries_iso_codes.Add("ES");
		european_countries_iso_codes.Add("SE");
		european_countries_iso_codes.Add("ES");
		european_countries_iso_codes.Add("GB");
		
		// Gets the current Android activity through the Unity player class, then its telephony
		// system service; these calls are outside any try block and need an Android runtime.
		AndroidJavaClass actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject actObject = actClass.GetStatic<AndroidJavaObject>("currentActivity");
		
		AndroidJavaClass contextClass = new AndroidJavaClass("android.content.Context");
		string TELEPHONY_SERVICE = contextClass.GetStatic<string>("TELEPHONY_SERVICE");
		AndroidJavaObject telephonyManagerService = actObject.Call<AndroidJavaObject>("getSystemService", TELEPHONY_SERVICE);
		
		// returns sim country
		try
		{
		
		string sim_country = telephonyManagerService.Call<string>("getSimCountryIso");
		
		// Only a two-character value is compared; null or any other length falls through to the
		// network check.
		if(sim_country != null && sim_country.Length == 2) //country code is 2 characters long
		{
		  
			sim_country = sim_country.ToUpper(); //turn country into uppercase ex from "us" to "US"
						
			for(int i = 0; i < european_countries_iso_codes.Count; i++)	{ if(european_countries_iso_codes[i].Equals(sim_country)) return true; }
		}
		}	
		catch (System.Exception e) { opt_out = true; }	

		//===========================================================
		// returns network country

		try {
		// The network-country lookup is skipped on CDMA phones; every other phone type is checked.
		int phoneType = telephonyManagerService.Call<int>("getPhoneType");//returns type of phone ex: GSM
		int PHONE_TYPE_CDMA = telephonyManagerService.GetStatic<int>("PHONE_TYPE_CDMA"); //get type of phone ex: CDMA
		if (phoneType != PHONE_TYPE_CDMA) {
		  //for GSM incl SIM and network
		  string network_country = telephonyManagerService.Call<string>("getNetworkCountryIso");
		  if(network_country != null && network_country.Length == 2) //country code is 2 characters long
		  {
			  network_country = network_country.ToUpper(); //turn country into uppercase ex from "us" to "US"
			  
			  for(int i = 0; i < european_countries_iso_codes.Count; i++) { if(european_countries_iso_codes[i].Equals(network_country) == true) return true; }
		  }}}
		catch(System.Exception e) { opt_out= true; }
		
		//===========================================================
		// returns TIME ZONE
		
		AndroidJavaClass utilClass = new AndroidJavaClass("java.util.TimeZone");
		// Reads the device's default time-zone ID, lower-cased below; "Europe/Paris" becomes
		// "europe/paris", which contains "euro".
		AndroidJavaObject tmInstance = utilClass.CallStatic<AndroidJavaObject>("getDefault");
		    
		string displayName = tmInstance.Call<string>("getID");
		displayName = displayName.ToLower();
		    
		try {
		// IDs shorter than 10 characters are not searched and mark the result as uncertain; "UTC"
		// sets opt_out.
		if(displayName.Length < 10 ) opt_out = true; else {
		if(displayName.Contains("euro")) return true; } }
		catch(System.Exception e) { opt_out= true; }
		
		try {
		if(displayName.Length < 10 ) opt_out = true; else {
		if(displayName.Contains("europe")) return true; } }
		catch(System.Exception e) { opt_out= true; }
		
		// Reached only when no check matched: true if any lookup threw or the time-zone ID was
		// short, otherwise false.
		return opt_out;
		
	} // END showCookieDialog
	
	/// <summary>
	/// Runs once when the menu object loads, before OnGUI, so the banner flag, ads, link list and
	/// music are in place for the first GUI pass.
	/// </summary>
	public void Awake()
	{
		
		// COOKIES SECTION (GDPR)
		if( showCookieDialog() ) drawCookieWindow = true;
		
		// ADMOB SECTION
		
		// banner
		AdMobAndroid.createBanner(IdBanner, AdMobAndroidAd.SMART_BANNER, AdMobAdPlacement.BOTTOM_CENTER);
		AdMobAndroid.hideBanner(false);
		
		// Interstitials section
		if(!InterstitialRequested)
		{
			
			// Set before the request, so later loads of this scene do not request again.
			InterstitialRequested = true;
			
			AdMobAndroid.requestInterstital(IdInterstitial);
			
		}
		
		// MY AD1 SECTION
		ListOfMyAd1GameAddresses.Add("market://details?id=com.telnevo.truckchallenge");
		// Addresses pair by position with ListOfMyAd1Images, so the images list must follow the
		// same order.
		ListOfMyAd1GameAddresses.Add("market://details?id=com.telnevo.midnighttruckdelivery");
		ListOfMyAd1GameAddresses.Add("market://details?id=com.telnevo.racingrc");
		ListOfMyAd1GameAddresses.Add("market://details?id=com.telnevo.truckdelivery3d");
		ListOfMyAd1GameAddresses.Add("market://details?id=com.telnevo.laneracer3d");
		ListOfMyAd1GameAddresses.Add("market://details?id=com.telnevo.offroadtruckchallenge");
		
		// MUSIC SECTION
		
		if(PlayerPrefs.GetInt("MusicOn", 1) != 0 && JukeboxScript.instance != null)
		{
		
			// Play is called whenever music is enabled; the fade-in below starts only if the menu
			// track is then playing below its maximum volume.
			JukeboxScript.instance.Play();
			
			if (JukeboxScript.instance.AudioSourceMenuBackgroundMusic.isPlaying == true)
			{
			
				float currentMenuBackgroundMusicVolume = JukeboxScript.instance.AudioSourceMenuBackgroundMusic.volume;
				float maxBackgroundMusicVolume = JukeboxScript.instance.MaxBackgroundMusicVolume;
				
				// The coroutine runs on this component, so it stops if this menu object is
				// destroyed or deactivated.
				if( !(currentMenuBackgroundMusicVolume >= maxBackgroundMusicVolume) ) StartCoroutine(JukeboxScript.instance.FadeMenuBackgroundMusicIn());
				
			}
			
		}
		
	} // END Awake
	
} // END my class
