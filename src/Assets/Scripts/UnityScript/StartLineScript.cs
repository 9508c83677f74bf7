/*
 * Starts the player's race timer when something first enters this trigger: the first
 * OnTriggerEnter sets shared static flags on LapTimeManagerScript and records the level time as
 * the start.
 */
using UnityEngine;

[System.Serializable]
public class StartLineScript : MonoBehaviour 
{
	public 
	LapTimeManagerScript LapTimeManager;
	
	public virtual void Awake()
	{
		LapTimeManager = (LapTimeManagerScript)GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript));
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if(LapTimeManagerScript.RaceStartedForPlayer == false)
		{
			LapTimeManagerScript.RaceStartedForPlayer = true;
			LapTimeManagerScript.PlayBackgroundMusic = true;
			LapTimeManager.StartTimeForTimer = Time.timeSinceLevelLoad;
		}
	}
}
