/*
 * Gathers the child transforms of the scene object named Waypoints into a static list that other
 * scripts share, sorted numerically by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class WaypointsScript : MonoBehaviour
{
	public List<Transform> UnsortedListOfWaypoints;

	[NonSerialized]
	public static List<Transform> ListOfWaypoints;

	public virtual void Awake()
	{
		var WaypointsGameObject = GameObject.Find("Waypoints");

		foreach (Transform Waypoint in WaypointsGameObject.transform)
		{
			UnsortedListOfWaypoints.Add(Waypoint);
		}

		// Names are parsed as integers, so 10 sorts after 9; a name that is not an integer makes
		// int.Parse throw.
		ListOfWaypoints = UnsortedListOfWaypoints.OrderBy(go => int.Parse(go.name)).ToList();
	}
}
