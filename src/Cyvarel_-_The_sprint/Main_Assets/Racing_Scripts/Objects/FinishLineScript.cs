/*
 * When a Player-tagged collider enters this trigger, flags the race finished on
 * LapTimeManagerScript and sets a wait of 1, only once.
 */
using UnityEngine;

[System.Serializable]
public class FinishLineScript : MonoBehaviour{

	public virtual void  OnTriggerEnter ( Collider other  ){
		if(other.tag == "Player" && LapTimeManagerScript.RaceFinishedForPlayer ==false)
		{
			LapTimeManagerScript.SecondsToWaitAfterRaceFinished = 1;
			LapTimeManagerScript.RaceFinishedForPlayer = true;
		}
	}
}
