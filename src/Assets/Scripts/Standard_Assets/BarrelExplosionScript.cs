/*
 * A barrel breaks apart the first time an object tagged Player hits it.
 */
using System;
using UnityEngine;

[Serializable]
public class BarrelExplosionScript : MonoBehaviour
{
    public ParticleEmitter Explosion;
    public AudioSource ExplosionSoundAudioSource;
    public Boolean BarrelIsDestroyed;
    
    public virtual   void OnCollisionEnter (  Collision other  )   {
        
        if ( ! BarrelIsDestroyed  &&  other . transform . tag  ==  "Player" )
        {
            Explosion . emit = true ;
            // SFX defaults to 1 when the key is unset, so sound plays unless it was set to 0.
            if ( PlayerPrefs . GetInt ( "SFX" ,  1 )  !=  0 && ! ExplosionSoundAudioSource . isPlaying )  ExplosionSoundAudioSource . Play (  ) ;
            transform . renderer . enabled = false ;
            transform . collider . enabled = false ;
            // With this flag and the disabled collider, the explosion cannot fire twice.
            BarrelIsDestroyed = true ;
        }
        
    }
}
