/*
 * Runs the career level picker. Awake reads the highest unlocked career level from PlayerPrefs and
 * starts browsing there, and OnGUI draws the browsed level's info, image and lock state and
 * handles its buttons. The arrows move ChosenCareerLevelIndex around a ring sized by
 * ListOfCareerLevelInfoTextures. For a level at or below CareerLevelIndex, Play writes that
 * level's track, race mode and goal to PlayerPrefs and loads the track scene. Every list indexed
 * by ChosenCareerLevelIndex needs at least as many entries as ListOfCareerLevelInfoTextures.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SelectCareerLevelScript : MonoBehaviour
{
	private float sw;

	private float sh;

	public GUITexture GUITextureBackgroundImage;

	public Texture TextureHeaderSelectCareerLevelImage;

	public GUIStyle StyleButtonLeftArrow;

	public GUIStyle StyleButtonRightArrow;

	public GUIStyle StyleButtonSelectCareerLevel;

	public GUIStyle StyleButtonBack;

	public GUIStyle StyleButtonPlay;

	public AudioSource ClickSoundAudioSource;

	private bool LoadingScreenOn = false;

	public Texture TextureLoadingScreen;

	public string RaceMode;

	public int RaceModeInt;

	public int[] ArrayOfInfoAboutLevelLocked;

	public List<Texture2D> ListOfLockTextures = new List<Texture2D>();

	public List<Texture2D> ListOfCareerLevelInfoTextures = new List<Texture2D>();

	public List<Texture2D> ListOfLevelImageTextures = new List<Texture2D>();

	public List<Texture2D> ListOfInfoTextures = new List<Texture2D>();

	public int InfoTextureIndex;

	/// <summary>
	/// Highest unlocked career level as stored under "CareerLevelIndex"; every level from 0 up to
	/// this one can be played.
	/// </summary>
	public int CareerLevelIndex;

	/// <summary>
	/// The level currently browsed, kept between 0 and the last info texture index by the arrow
	/// methods.
	/// </summary>
	public int ChosenCareerLevelIndex;

	public int CareerLevelIndexMax;

	public virtual void OnGUI()
	{
		sw = Screen.width;
		sh = Screen.height;
		Rect pixelInset = this.GUITextureBackgroundImage.pixelInset;
		pixelInset.width = sw;
		this.GUITextureBackgroundImage.pixelInset = pixelInset;
		Rect heightInset = this.GUITextureBackgroundImage.pixelInset;
		heightInset.height = sh;
		this.GUITextureBackgroundImage.pixelInset = heightInset;
		GUI.DrawTexture(new Rect(sw * 0.325f, sh * 0f, sw * 0.36f, sh * 0.17f), this.TextureHeaderSelectCareerLevelImage);
		GUI.DrawTexture(new Rect(sw * 0.06f, sh * 0.15f, sw * 0.3f, sh * 0.5f), this.ListOfCareerLevelInfoTextures[this.ChosenCareerLevelIndex]);
		GUI.DrawTexture(new Rect(sw * 0.39f, sh * 0.6f, sw * 0.7f, sh * 0.07f), this.ListOfInfoTextures[this.InfoTextureIndex]);
		// A level is open when its index is at most CareerLevelIndex, so entry 0 of
		// ListOfLockTextures marks open levels and entry 1 marks locked ones.
		if (this.ChosenCareerLevelIndex <= this.CareerLevelIndex)
		{
			GUI.DrawTexture(new Rect(sw * 0.615f, sh * 0.2f, sw * 0.05f, sh * 0.085f), this.ListOfLockTextures[0]);
		}
		else
		{
			GUI.DrawTexture(new Rect(sw * 0.615f, sh * 0.2f, sw * 0.05f, sh * 0.085f), this.ListOfLockTextures[1]);
		}
		GUI.DrawTexture(new Rect(sw * 0.55f, sh * 0.31f, sw * 0.18f, sh * 0.28f), this.ListOfLevelImageTextures[this.ChosenCareerLevelIndex]);
		float wideButtonWidth = 0.25f;
		float wideButtonHeight = 0.16f;
		float arrowButtonWidth = 0.14f;
		float arrowButtonHeight = 0.16f;
		if (GUI.Button(new Rect(sw * 0.05f, sh * 0.66f, sw * wideButtonWidth, sh * wideButtonHeight), string.Empty, this.StyleButtonBack))
		{
			if (PlayerPrefs.GetInt("SFX", 1) != 0 && !this.ClickSoundAudioSource.isPlaying)
			{
				this.ClickSoundAudioSource.Play();
			}
			// Set before LoadLevel so that the overlay check further down draws the loading image
			// in this same pass.
			this.LoadingScreenOn = true;
			Application.LoadLevel("Career");
		}
		if (GUI.Button(new Rect(sw * 0.35f, sh * 0.36f, sw * arrowButtonWidth, sh * arrowButtonHeight), string.Empty, this.StyleButtonLeftArrow))
		{
			if (PlayerPrefs.GetInt("SFX", 1) != 0 && !this.ClickSoundAudioSource.isPlaying)
			{
				this.ClickSoundAudioSource.Play();
			}
			this.InfoTextureIndex = 0;
			this.ShowNextCareerLevelObjectOnTheLeft();
		}
		if (GUI.Button(new Rect(sw * 0.8f, sh * 0.36f, sw * arrowButtonWidth, sh * arrowButtonHeight), string.Empty, this.StyleButtonRightArrow))
		{
			if (PlayerPrefs.GetInt("SFX", 1) != 0 && !this.ClickSoundAudioSource.isPlaying)
			{
				this.ClickSoundAudioSource.Play();
			}
			this.InfoTextureIndex = 0;
			this.ShowNextCareerLevelObjectOnTheRight();
		}
		if (GUI.Button(new Rect(sw * 0.69f, sh * 0.66f, sw * wideButtonWidth, sh * wideButtonHeight), string.Empty, this.StyleButtonPlay))
		{
			if (PlayerPrefs.GetInt("SFX", 1) != 0 && !this.ClickSoundAudioSource.isPlaying)
			{
				this.ClickSoundAudioSource.Play();
			}
			// A locked level only shows message 1. The unlocked path pauses the jukebox, saves the
			// chosen index and sets the race parameters.
			if (this.ChosenCareerLevelIndex <= this.CareerLevelIndex)
			{
				if (JukeboxScript.instance != null)
				{
					JukeboxScript.instance.Pause();
				}
				this.LoadingScreenOn = true;
				PlayerPrefs.SetInt("ChosenCareerLevelIndex", this.ChosenCareerLevelIndex);
				// Time trials store a goal time under "CareerGoalTime", and the other modes store
				// a finishing position under "CareerGoalPosition". An index above 7 writes no
				// parameters, leaving the previous "ChosenTrack" value in place.
				if (this.ChosenCareerLevelIndex == 0)
				{
					PlayerPrefs.SetInt("ChosenTrack", 0);
					PlayerPrefs.SetInt("RaceMode", RaceModeType.TimeTrial);
					PlayerPrefs.SetFloat("CareerGoalTime", 51f);
				}
				else if (this.ChosenCareerLevelIndex == 1)
				{
					PlayerPrefs.SetInt("ChosenTrack", 1);
					PlayerPrefs.SetInt("RaceMode", RaceModeType.Normal);
					PlayerPrefs.SetInt("CareerGoalPosition", 3);
				}
				else if (this.ChosenCareerLevelIndex == 2)
				{
					PlayerPrefs.SetInt("ChosenTrack", 0);
					PlayerPrefs.SetInt("RaceMode", RaceModeType.Normal);
					PlayerPrefs.SetInt("CareerGoalPosition", 2);
				}
				else if (this.ChosenCareerLevelIndex == 3)
				{
					PlayerPrefs.SetInt("ChosenTrack", 1);
					PlayerPrefs.SetInt("RaceMode", RaceModeType.TimeTrial);
					PlayerPrefs.SetFloat("CareerGoalTime", 85f);
				}
				else if (this.ChosenCareerLevelIndex == 4)
				{
					PlayerPrefs.SetInt("ChosenTrack", 2);
					PlayerPrefs.SetInt("RaceMode", RaceModeType.Normal);
					PlayerPrefs.SetInt("CareerGoalPosition", 2);
				}
				else if (this.ChosenCareerLevelIndex == 5)
				{
					PlayerPrefs.SetInt("ChosenTrack", 2);
					PlayerPrefs.SetInt("RaceMode", RaceModeType.TimeTrial);
					PlayerPrefs.SetFloat("CareerGoalTime", 81f);
				}
				else if (this.ChosenCareerLevelIndex == 6)
				{
					PlayerPrefs.SetInt("ChosenTrack", 1);
					PlayerPrefs.SetInt("RaceMode", RaceModeType.Elimination);
					PlayerPrefs.SetInt("CareerGoalPosition", 1);
				}
				else if (this.ChosenCareerLevelIndex == 7)
				{
					PlayerPrefs.SetInt("ChosenTrack", 2);
					PlayerPrefs.SetInt("RaceMode", RaceModeType.Normal);
					PlayerPrefs.SetInt("CareerGoalPosition", 1);
				}
				// The scene name is the track number as text, read back from the pref just
				// written. For level 3 this is track 1, so scene "1" loads as a time trial with a
				// goal of 85.
				Application.LoadLevel(PlayerPrefs.GetInt("ChosenTrack", 0).ToString());
			}
			else
			{
				this.InfoTextureIndex = 1;
			}
		}
		if (this.LoadingScreenOn)
		{
			GUI.depth = -10;
			GUI.Box(new Rect((Screen.width - this.TextureLoadingScreen.width) / 2, (Screen.height - this.TextureLoadingScreen.height) / 2, this.TextureLoadingScreen.width, this.TextureLoadingScreen.height), this.TextureLoadingScreen);
		}
		// Cleared once no load is in progress, so the overlay shows only while a load is pending.
		if (!Application.isLoadingLevel)
		{
			this.LoadingScreenOn = false;
		}
	}

	public virtual void Awake()
	{
		this.sw = Screen.width;
		this.sh = Screen.height;
		Rect pixelInset = this.GUITextureBackgroundImage.pixelInset;
		pixelInset.width = this.sw;
		this.GUITextureBackgroundImage.pixelInset = pixelInset;
		Rect heightInset = this.GUITextureBackgroundImage.pixelInset;
		heightInset.height = this.sh;
		this.GUITextureBackgroundImage.pixelInset = heightInset;
		// The last index comes from the number of info textures and is also saved as
		// "CareerLevelIndexMax"; with eight textures it is 7.
		this.CareerLevelIndexMax = this.ListOfCareerLevelInfoTextures.Count - 1;
		PlayerPrefs.SetInt("CareerLevelIndexMax", this.CareerLevelIndexMax);
		// Browsing starts on the highest unlocked level, which defaults to 0 when nothing is
		// stored.
		this.CareerLevelIndex = PlayerPrefs.GetInt("CareerLevelIndex", 0);
		this.ChosenCareerLevelIndex = this.CareerLevelIndex;
	}

	/// <summary>
	/// Steps back one level, wrapping from 0 to the last index of ListOfCareerLevelInfoTextures.
	/// </summary>
	public virtual void ShowNextCareerLevelObjectOnTheLeft()
	{
		if (this.ChosenCareerLevelIndex == 0)
		{
			this.ChosenCareerLevelIndex = this.ListOfCareerLevelInfoTextures.Count - 1;
		}
		else
		{
			this.ChosenCareerLevelIndex--;
		}
	}

	/// <summary>
	/// Steps forward one level, wrapping from the last index back to 0.
	/// </summary>
	public virtual void ShowNextCareerLevelObjectOnTheRight()
	{
		if (this.ChosenCareerLevelIndex == this.ListOfCareerLevelInfoTextures.Count - 1)
		{
			this.ChosenCareerLevelIndex = 0;
		}
		else
		{
			this.ChosenCareerLevelIndex++;
		}
	}
}
