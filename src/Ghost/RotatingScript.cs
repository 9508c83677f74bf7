/*
 * Turns its object about its own vertical axis at 60 degrees per second, scaled by frame time.
 */
using UnityEngine;

[System.Serializable]
public class RotatingScript : MonoBehaviour {

   void Update () {
   
      transform.Rotate(-Vector3.up * 60 *Time.deltaTime);

   }
}
