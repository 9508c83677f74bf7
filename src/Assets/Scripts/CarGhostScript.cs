/*
 * Replays a recorded ghost car next to the player, one stored sample per frame. Awake builds the
 * file path from the static chosen track and car numbers, and Start loads the samples from that
 * path. Start also takes the player car from the lap time manager. Once the race has started and
 * the game is not paused, Update shows the ghost and moves it through the samples, fading it by
 * its distance to the player car.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class CarGhostScript : MonoBehaviour
{
    public LapTimeManagerScript LapTimeManager;
    public List<MarkEntry> OldMarkEntries = new List<MarkEntry>();
    public Int32 Index;
    public Boolean GhostUnVisibleAtStart;
    public String Filename;
    public Boolean FileExists;
    public GameObject ChosenCarGameObject;
    public Single DistanceToTheCar;
    public Single DistanceMax;
    
    public virtual   void Awake (  )   {
        
        // The lookup is done in Awake so the manager and path are set before any Start runs.
        LapTimeManager = (LapTimeManagerScript) GameObject . Find ( "LapTimeManager" ) . GetComponent ( typeof(LapTimeManagerScript) ) ;
        // Each track and car pair gets its own ghost file under the persistent data folder.
        Filename = Application . persistentDataPath + "/ghostTrack" + LapTimeManagerScript . ChosenTrackNumber + "Car" + LapTimeManagerScript . ChosenCarNumber + ".dat" ;
        
    }
    
    public virtual   void Start (  )   {
        
        LoadMarkEntries (  ) ;
        // The first running Update uses this flag to turn the renderer on once.
        GhostUnVisibleAtStart = true ;
        ChosenCarGameObject = LapTimeManager . ChosenCarObject ;
        // This is the distance at which the ghost reaches full alpha in ReadMark.
        DistanceMax = 5 ;
        
    }
    
    public virtual   void Update (  )   {
        
        if ( FileExists  &&  LapTimeManagerScript . RaceStartedForPlayer  &&  Time . timeScale  !=  0 ) // still while paused
        {
            if ( GhostUnVisibleAtStart )
            {
                transform . renderer . enabled = true ;
                GhostUnVisibleAtStart = false ;
            }
            ReadMark (  ) ;
        }
        
        
    }
    
    public virtual   void LoadMarkEntries (  )   {
        
        // With no file, FileExists stays false and Update never moves or shows the ghost.
        if (  File . Exists ( Filename )  )
        {
            BinaryFormatter bin = new BinaryFormatter (  ) ;
            // The binder limits which types the deserializer may create, as defined in
            // MarkEntryBinder below.
            bin . Binder = new MarkEntryBinder (  ) ;
            using ( Stream file = File.Open ( Filename ,  FileMode . Open ) )
            {
                object loaded = bin . Deserialize ( file ) ;
                // Anything that is not already the list type is converted through the Boo runtime
                // before the cast.
                if ( ! ( loaded is List<MarkEntry> ) )  loaded = RuntimeServices . Coerce ( loaded ,  typeof(List<MarkEntry>) ) ;
                OldMarkEntries = (List<MarkEntry>) loaded ;
                file . Close (  ) ;
            }
            
            // This is only reached after a successful read; if deserializing throws, the exception
            // leaves the method before this line.
            FileExists = true ;
        }
        else
        {
            FileExists = false ;
        }
        
        
    }
    
    public virtual   void ReadMark (  )   {
        
        // Only the z gap is measured, so lane offset or height does not change the fade.
        DistanceToTheCar = Mathf . Abs ( transform . position . z  -  ChosenCarGameObject . transform . position . z ) ;
        // Example: a gap of 2.5 gives alpha 2.5 / 5 = 0.5, so the ghost is faint when close to the
        // player.
        Single alpha = DistanceToTheCar  /  DistanceMax ;
        Color tempColor = transform . renderer . material . color ;
        tempColor . a = alpha ;
        transform . renderer . material . color = tempColor ;
        if ( Index  <=  OldMarkEntries . Count  -  1 )
        {
            // X is fixed at -1.2; only height, track position and pitch come from the recording.
            transform . position = new Vector3 ( -1.2f ,  OldMarkEntries [Index]. posY ,  OldMarkEntries [Index]. posZ ) ;
            transform . rotation = Quaternion . Euler ( 0f ,  270f ,  - OldMarkEntries [Index] . rotX ) ;
            // Index grows once per frame, so playback speed follows the frame rate.
            Index++ ;
        }
        
        // With an empty list, Count - 1 is -1, so the ghost is hidden in the same frame it is
        // first shown.
        if ( Index  >  OldMarkEntries . Count  -  1 )  transform . renderer . enabled = false ;
        
    }
    
    private sealed class MarkEntryBinder : SerializationBinder
    {
        public override Type BindToType ( string assemblyName ,  string typeName )
        {
            Type type = Type . GetType ( typeName + ", " + assemblyName ) ;
            // Only the ghost list, its entries and an entry array are allowed. Any other type
            // throws SerializationException.
            if ( type == typeof(List<MarkEntry>)  ||  type == typeof(MarkEntry)  ||  type == typeof(MarkEntry[]) )  return type ;
            throw new SerializationException ( "Unexpected type in ghost file: " + typeName ) ;
        }
    }
}
