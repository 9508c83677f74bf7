/*
 * Spins the assigned holder around its vertical axis at 150 degrees per second.
 */
using System;
using UnityEngine;

[Serializable]
public class NitroScript : MonoBehaviour
{
	public Transform NitroHolder;
	
	private int RotationSpeed;
	
	public NitroScript() => RotationSpeed = 150;
	
	public void FixedUpdate() => NitroHolder.transform.Rotate(Vector3.up * RotationSpeed * Time.deltaTime);

} // END my class
