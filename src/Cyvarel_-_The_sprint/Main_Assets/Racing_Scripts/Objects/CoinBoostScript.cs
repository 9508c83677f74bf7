/*
 * Finds the TouchInputScript on the scene object named TouchInput during Awake, then hides this
 * object's renderer at Start.
 */
using UnityEngine;

[System.Serializable]
public class CoinBoostScript : MonoBehaviour{
	public TouchInputScript TouchInput;
	public float PreviousTimeVisible;
	public float VisibleDurationTime;
	public float AddValueWhenCoinPicked;
	public AudioSource CoinPickupAudioSource;

	public virtual void Awake ()
	{
		TouchInput = (GameObject.Find("TouchInput").GetComponent(typeof(TouchInputScript)) as TouchInputScript);
	}
	
	public virtual void Start ()
	{
		// Only rendering is turned off; the object itself stays active.
		gameObject.renderer.enabled = false;
	}
	
	public virtual void Update ()
	{
	}
}
