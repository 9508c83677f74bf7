/*
 * Runs the in-race touch controls and the pause and back buttons. On Android, Update clears five
 * public touch flags each frame and sets four of them by hit-testing every current touch against
 * on-screen GUITextures, so other components can read them as fields. OnGUI draws a pause toggle,
 * which freezes Time.timeScale and audio, and a back button, which shows an interstitial and loads
 * the Results scene. Awake has to run first: it finds the lap time manager and the button objects
 * by name, records the starting time scale used when resuming, scales the buttons to the screen
 * width and places brake and gas.
 */
using System;
using UnityEngine;

[Serializable]
public class TouchInputScript : MonoBehaviour
{
	public LapTimeManagerScript LapTimeManager;

	/// <summary>
	/// Screen size is read again at the start of every OnGUI, so each rect below is a fraction of
	/// the current resolution.
	/// </summary>
	private float sw;

	private float sh;

	public GUITexture GUITextureButtonBrake;

	public GUITexture GUITextureButtonGas;

	public GUITexture GUITextureButtonArrowLeft;

	public GUITexture GUITextureButtonArrowRight;

	public GUITexture GUITextureButtonJump;

	public Texture2D TextureTextGamePaused;

	public Texture2D TextureButtonPause;

	public Texture2D TextureButtonBack;

	public Texture2D TextureButtonArrowLeft;

	public Texture2D TextureButtonArrowRight;

	public Texture2D TextureButtonJump;

	/// <summary>
	/// Set only by the pause toggle; the back button reads it to decide whether the time scale must
	/// be restored first.
	/// </summary>
	private bool GamePaused = false;

	public GUIStyle StyleButtonPause;

	private float ButtonPauseWidth;

	private float ButtonPauseHeight;

	public GUIStyle StyleButtonBack;

	private float ButtonBackWidth;

	private float ButtonBackHeight;

	public bool BrakePedalTouched = false;

	public bool GasPedalTouched = false;

	public bool ArrowLeftTouched = false;

	public bool ArrowRightTouched = false;

	public bool ButtonJumpTouched = false;

	/// <summary>
	/// Captured in Awake before any pause, so resuming writes back the scene's own time scale
	/// instead of assuming 1.
	/// </summary>
	private float DefaultTimeScale;

	public GUIText GUITextHelper;

	public virtual void OnGUI()
	{
		sw = Screen.width;
		sh = Screen.height;

		if (GamePaused)
		{
			// On an 800x480 screen the paused banner is drawn at x 200, y 168, with a size of 400
			// by 86.4 pixels.
			GUI.DrawTexture(new Rect(sw * 0.25f, sh * 0.35f, sw * 0.50f, sh * 0.18f), TextureTextGamePaused, ScaleMode.StretchToFill, true, 0);
		}

		ButtonPauseWidth = 0.08f;
		ButtonPauseHeight = 0.15f;

		if (GUI.Button(new Rect(sw * 0.91f, sh * 0.01f, sw * ButtonPauseWidth, sh * ButtonPauseHeight), TextureButtonPause, StyleButtonPause))
		{
			// The toggle tests Time.timeScale rather than GamePaused, so a time scale of zero set
			// by any other code is also treated as paused and resumed here.
			if (Time.timeScale == 0)
			{
				Time.timeScale = DefaultTimeScale;
				GamePaused = false;

				// The listener is unpaused only when music or SFX is enabled in prefs; with both
				// off its state is left as it is.
				if (PlayerPrefs.GetInt("MusicOn", 1) != 0 || PlayerPrefs.GetInt("SFX", 1) != 0)
					AudioListener.pause = false;

			}
			else if (LapTimeManagerScript.LoadResultsSceneCalled == false)
			{
				// This branch runs only while LoadResultsSceneCalled is false, so the game cannot
				// be frozen once the switch to results has begun.
				Time.timeScale = 0;
				GamePaused = true;

				if (PlayerPrefs.GetInt("MusicOn", 1) != 0 || PlayerPrefs.GetInt("SFX", 1) != 0)
					AudioListener.pause = true;
			}
		}
		
		ButtonBackWidth = 0.08f;
		ButtonBackHeight = 0.15f;

		// The back button sits just left of pause: it starts at 0.825 of the width and ends at
		// 0.905, which leaves a small gap before 0.91.
		if (GUI.Button(new Rect(sw * 0.825f, sh * 0.01f, sw * ButtonBackWidth, sh * ButtonBackHeight), TextureButtonBack, StyleButtonBack))
		{
			if (GamePaused == true)
			{
				// Time.timeScale is global and survives a scene load, so a paused game must be
				// resumed here or the Results scene would start frozen.
				Time.timeScale = DefaultTimeScale;

				AudioListener.pause = false;

				AdMobAndroid.displayInterstital();

				Application.LoadLevel("Results");
			}
			else if (GamePaused == false)
			{
				AdMobAndroid.displayInterstital();

				Application.LoadLevel("Results");
			}
		}

	}

	public virtual void Awake()
	{
		LapTimeManager = (LapTimeManagerScript)GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript));

		DefaultTimeScale = Time.timeScale;

		LoadTextures();
		
		InitializeGUITextures();

		// Scaling reads the pixelInset of the four GUITextures that InitializeGUITextures assigns,
		// so reversing these calls would dereference unset fields.
		ScaleGUITextures(); // mora se vikat posle InitializeGUItextures()

		Vector3 brakePosition = GUITextureButtonBrake.transform.position;
		
		// GUITexture positions are in viewport units, so x 0.76 puts the brake 76% of the way
		// across the screen, near its bottom edge.
		brakePosition.x = 0.76f;
		
		brakePosition.y = 0.01f;
		
		brakePosition.z = 0;
		
		GUITextureButtonBrake.transform.position = brakePosition;
		
		
		
		Vector3 gasPosition = GUITextureButtonGas.transform.position;
		
		gasPosition.x = 0.89f;
		
		gasPosition.y = 0;
		
		gasPosition.z = 0;
		
		GUITextureButtonGas.transform.position = gasPosition;
	}

	public virtual void Update()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			// The flags are reset every frame so that lifting a finger releases the control; on
			// other platforms this method leaves them unchanged.
			BrakePedalTouched = false;
			GasPedalTouched = false;
			ArrowLeftTouched = false;
			ArrowRightTouched = false;
			ButtonJumpTouched = false;

			var i = 0;
			var touches = Input.touches;
			var touchesLength = touches.Length;
			while (i < touchesLength)
			{
				// Each guard keeps a flag true once any touch has hit it, so a later touch that
				// misses cannot clear it; one finger on gas and one on left sets both flags.
				if (BrakePedalTouched == false)
					BrakePedalTouched = GUITextureButtonBrake.HitTest(touches[i].position);

				if (GasPedalTouched == false)
					GasPedalTouched = GUITextureButtonGas.HitTest(touches[i].position);

				if (ArrowLeftTouched == false)
					ArrowLeftTouched = GUITextureButtonArrowLeft.HitTest(touches[i].position);

				if (ArrowRightTouched == false)
					ArrowRightTouched = GUITextureButtonArrowRight.HitTest(touches[i].position);

				i++;
			}
		}
	}

	public virtual void ScaleGUITextures()
	{
		float scale = 800f; // ovde VAZNO DA SE STAVI ISTA VREDNOST KAKO VO ResolutionManager Scripta!
		// The ratio is the screen width over 800, so on a 1600-wide screen a 64x64 inset becomes
		// 128x128; the inset's x and y offsets are not changed.
		float ratio = Screen.width / scale;

		Rect brakeInset = GUITextureButtonBrake.pixelInset;
		brakeInset.width = brakeInset.width * ratio;
		brakeInset.height = brakeInset.height * ratio;
		GUITextureButtonBrake.pixelInset = brakeInset;

		Rect gasInset = GUITextureButtonGas.pixelInset;
		gasInset.width = gasInset.width * ratio;
		gasInset.height = gasInset.height * ratio;
		GUITextureButtonGas.pixelInset = gasInset;

		Rect arrowLeftInset = GUITextureButtonArrowLeft.pixelInset;
		arrowLeftInset.width = arrowLeftInset.width * ratio;
		arrowLeftInset.height = arrowLeftInset.height * ratio;
		GUITextureButtonArrowLeft.pixelInset = arrowLeftInset;

		Rect arrowRightInset = GUITextureButtonArrowRight.pixelInset;
		arrowRightInset.width = arrowRightInset.width * ratio;
		arrowRightInset.height = arrowRightInset.height * ratio;
		GUITextureButtonArrowRight.pixelInset = arrowRightInset;
	}

	public virtual void LoadTextures()
	{
		TextureTextGamePaused = (Texture2D)Resources.Load("GamePaused", typeof(Texture2D));
		TextureButtonPause = (Texture2D)Resources.Load("ButtonPause", typeof(Texture2D));
		TextureButtonBack = (Texture2D)Resources.Load("ButtonBack", typeof(Texture2D));
		TextureButtonArrowLeft = (Texture2D)Resources.Load("ArrowLeft", typeof(Texture2D));
		TextureButtonArrowRight = (Texture2D)Resources.Load("ArrowRight", typeof(Texture2D));
	}

	public virtual void InitializeGUITextures()
	{
		// Each lookup needs an active object with exactly this name that carries a GUITexture
		// component.
		GUITextureButtonBrake = (GUITexture)GameObject.Find("ButtonBrake").GetComponent(typeof(GUITexture));
		GUITextureButtonGas = (GUITexture)GameObject.Find("ButtonGas").GetComponent(typeof(GUITexture));
		GUITextureButtonArrowLeft = (GUITexture)GameObject.Find("ButtonArrowLeft").GetComponent(typeof(GUITexture));
		GUITextureButtonArrowRight = (GUITexture)GameObject.Find("ButtonArrowRight").GetComponent(typeof(GUITexture));
	}

}
