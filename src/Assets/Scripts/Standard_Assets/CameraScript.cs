/*
 * Follow camera that, each LateUpdate, looks at the target from a fixed angle. Its distance grows
 * with the target's forward speed and is eased over time.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraScript : MonoBehaviour
{
    public Transform Target;
    public Single MinXDistance;
    public Single MaxXDistance;
    public Single XDistanceDamping;
    public Single InitialXDistance;
    public Single CurrentXDistance;
    public Single WantedXDistance;
    public Single WantedYDistance;
    public Single WantedZDistance;
    public Quaternion WantedRotation;
    
    public virtual   void Start (  )   {
        
        // These values replace any set in the inspector.
        MinXDistance = 15f ;
        MaxXDistance = 20f ;
        XDistanceDamping = 1.5f ;
        WantedYDistance = 5f ;
        WantedZDistance = 2.5f ;
        // This starts below MinXDistance, so the camera eases outward at the start.
        InitialXDistance = 10f ;
        CurrentXDistance = InitialXDistance ;
        
    }
    
    public virtual   void LateUpdate (  )   {
        
        if (  ! Target  )  return ;
        WantedRotation = Quaternion . Euler ( 10f ,  280f ,  0f ) ;
        transform . rotation = WantedRotation ;
        // Example: a z speed of 10 gives 17.5, which lies within 15 to 20. A speed of 4 gives 7,
        // which is clamped to 15.
        WantedXDistance = Mathf . Clamp (  Target . rigidbody . velocity . z  *  1.75f ,  MinXDistance ,  MaxXDistance ) ;
        // The step scales with frame time, so the camera closes about 1.5 × deltaTime of the
        // remaining gap each frame.
        CurrentXDistance = Mathf . Lerp ( CurrentXDistance ,  WantedXDistance ,  XDistanceDamping  *  Time . deltaTime ) ;
        transform . position = Target . position ;
        transform . position -= WantedRotation  *  Vector3 . forward  *  CurrentXDistance ;
        // The next two lines overwrite y and z, so only the x part of the offset above is kept.
        transform . position = new Vector3 ( transform . position . x ,  Target . position . y  +  WantedYDistance ,  transform . position . z ) ;
        transform . position = new Vector3 ( transform . position . x ,  transform . position . y ,  Target . position . z  +  WantedZDistance ) ;
        
    }
}
