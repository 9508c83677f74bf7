/*
 * Drives the player's car in a Unity race: it sets up per-car physics, reads keyboard or touch
 * input, applies wheel torque and brakes, tracks damage, and plays particle and sound effects.
 * Awake resolves scene objects by name and picks per-car wheel textures; Start then sets mass,
 * torque, friction and limits for the chosen car. Each physics step, FixedUpdate runs nitro, wheel
 * loss, damage, speed-scaled drag, input and effects in that order, while Update records a
 * position sample each frame during the race. Race state is shared through static fields on
 * LapTimeManagerScript, and DestroyCar is the one path that ends the race for the player.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class CarScript : MonoBehaviour 
{
	/// <summary>
	/// Both references are filled in Awake by finding scene objects named LapTimeManager and
	/// TouchInput, so any value set on the component is replaced.
	/// </summary>
	public LapTimeManagerScript LapTimeManager;
	public TouchInputScript TouchInput;
	/// <summary>
	/// The four wheel colliders are not looked up in this script, so they must be assigned on the
	/// component before Start reads their friction curves.
	/// </summary>
	public WheelCollider WheelColliderFL;
	public WheelCollider WheelColliderFR;
	public WheelCollider WheelColliderRL;
	public WheelCollider WheelColliderRR;
	/// <summary>
	/// Visual wheel objects, found by name in Awake and destroyed in FixedUpdate when their axle
	/// breaks.
	/// </summary>
	public GameObject WheelFL;
	public GameObject WheelFR;
	public GameObject WheelRL;
	public GameObject WheelRR;

	/// <summary>
	/// Only the FR and RR scripts are read here: their DamageTire and TireOnLava values stand for
	/// the whole front and rear axle in wheel loss, damage and dust.
	/// </summary>
	public WheelAlignmentNoDamage WheelFLAlignmentScript;
	public WheelAlignmentWithDamage WheelFRAlignmentScript;
	public WheelAlignmentNoDamage WheelRLAlignmentScript;
	public WheelAlignmentWithDamage WheelRRAlignmentScript;
	
	/// <summary>
	/// The tire dust emitters are not looked up in Awake and must be assigned on the component.
	/// </summary>
	public ParticleEmitter WheelDustFL;
	public ParticleEmitter WheelDustFR;
	public ParticleEmitter WheelDustRL;
	public ParticleEmitter WheelDustRR;
	
	public ParticleEmitter NitroThrust;
	public ParticleEmitter NitroThrustSmoke;
	public ParticleEmitter Explosion;
	public ParticleEmitter ExplosionDust;
	
	/// <summary>
	/// Derived from the rear-left wheel's rpm each physics step; it is negative when that wheel
	/// spins backwards, which the braking and dust logic rely on.
	/// </summary>
	public float CurrentSpeed;
	private bool IsBraking;
	private float MaxBrakeTorque;
	private bool IsBackwarding;
	/// <summary>
	/// MotorTorque is what input applies; Start sets both it and MotorTorqueDefault to the same
	/// per-car value.
	/// </summary>
	public float MotorTorqueDefault;
	public float MotorTorque;
	public float MotorTorqueReverse;
	private float EngineTorque;
	private float MaxBackwardSpeed;
	private float CenterOfMassX;
	private float CenterOfMassY;
	private float CenterOfMassZ;
	/// <summary>
	/// Holds the squared speed of the rigidbody, not the speed, because drag is computed from it
	/// directly.
	/// </summary>
	public float Velocity;
	/// <summary>
	/// The working limiter is recomputed each physics step from the default and current damage; the
	/// reverse default replaces it while moving towards negative world z.
	/// </summary>
	public float RigidbodyVelocityLimiterDefault;
	public float RigidbodyVelocityLimiter;
	public float RigidbodyReverseVelocityLimiterDefault;
	
	/// <summary>
	/// Input state, overwritten each physics step from the keyboard axes on non-Android platforms
	/// or from TouchInput on Android.
	/// </summary>
	private bool Up;
	private bool Down;
	private bool Left;
	private bool Right;
	private bool Jump;
	
	public AudioSource AudioSourceEngine;
	public AudioSource AudioSourceExplosion;
	public AudioSource AudioSourceThrust;
	
	private float WheelColliderFrontMassDefault;
	private float WheelColliderRearMassDefault;
	/// <summary>
	/// Read from PlayerPrefs key "SFX" with default 1; only the value 1 enables engine, thrust and
	/// explosion sounds.
	/// </summary>
	private int SFXOn;
	private bool RotateCarLeft;
	private bool RotateCarRight;
	/// <summary>
	/// Light brake applied to all wheels when neither forward nor reverse is pressed, so the car
	/// slows down when coasting.
	/// </summary>
	public float NoUpNoDownBrakeTorque;
	/// <summary>
	/// Compared against the FR and RR tire damage in FixedUpdate; these limits are not set in this
	/// script.
	/// </summary>
	public float FrontWheelsDestroyLimit;
	public float RearWheelsDestroyLimit;
	public bool Nitro;
	/// <summary>
	/// NitroStartTime is stamped by the nitro trigger and the boost lasts while the time since then
	/// is at most NitroMaxDurationTime.
	/// </summary>
	public float NitroStartTime;
	public float NitroMaxDurationTime;
	public float NitroCurrentDurationTime;
	
	/// <summary>
	/// DamageBody comes only from collisions and is capped at DamageBodyMax; DamageCurrent adds
	/// tire damage and is capped at 100, and HealthCurrent is 100 minus it.
	/// </summary>
	public float DamageCurrent;
	public float DamageBody;
	public float DamageBodyIncrementLow;
	public float DamageBodyIncrementMedium;
	public float DamageBodyMax;
	public float DamageMax;
	/// <summary>
	/// Tire damage at or above this value switches a grounded wheel from normal dust to damage
	/// dust.
	/// </summary>
	public int DamageDustLimit;
	public int HealthCurrent;
	
	/// <summary>
	/// Latches set once an axle's wheels are removed, so the removal block runs only once per axle.
	/// </summary>
	public bool FrontWheelsDestroyed;
	public bool RearWheelsDestroyed;
	
	/// <summary>
	/// Detached wheel objects, found by name in Awake, hidden there for cars 0 to 4 and shown again
	/// when an axle breaks.
	/// </summary>
	public GameObject WheelFLPrefab;
	public GameObject WheelFRPrefab;	
	public GameObject WheelRLPrefab;
	public GameObject WheelRRPrefab;
	
	public ParticleEmitter WheelDamageDustFL;
	public ParticleEmitter WheelDamageDustFR;
	public ParticleEmitter WheelDamageDustRL;
	public ParticleEmitter WheelDamageDustRR;
	
	/// <summary>
	/// True while touching a Road-tagged collider; it blocks the airborne pitch control in
	/// FixedUpdate.
	/// </summary>
	public bool DoNotRotate;
	
	public bool CarIsUpsideDown;
	
	public bool FrontWheelDrive;
	public bool RearWheelDrive;
	public bool FourWheelDrive;
	
	/// <summary>
	/// Static, so samples are shared by every instance and kept across scene loads until Awake
	/// clears them.
	/// </summary>
	[System.NonSerialized]
	public static List<MarkEntry> MarkEntries = new List<MarkEntry>();
	public bool MarkEntriesSaved = false;
	public string FileName;
	
	public int SecondsToWaitAfterCarIsDestroyed;
	
	public GUIText teksti;
	public GUIText fps;
	
	/// <summary>
	/// Appends one sample with height, forward position and pitch of the car; the x position and
	/// other rotation axes are not recorded.
	/// </summary>
	public virtual void Mark()
	{
		MarkEntry _mark = new MarkEntry();
			
		_mark.posY = this.transform.position.y;
		_mark.posZ = this.transform.position.z;
		_mark.rotX = this.transform.eulerAngles.x;
		
		MarkEntries.Add( _mark );
	}
	
	/// <summary>
	/// Resolves scene objects by name, so every named object must exist and be active when this
	/// runs, or the chained call throws a NullReferenceException.
	/// </summary>
	public virtual void Awake()
	{
		LapTimeManager = (LapTimeManagerScript) GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript));
		TouchInput = (TouchInputScript) GameObject.Find("TouchInput").GetComponent(typeof(TouchInputScript));
		// For track 2 and car 1 this gives the persistent data folder followed by
		// "/ghostTrack2Car1.dat".
		FileName = Application.persistentDataPath + "/ghostTrack" + LapTimeManagerScript.ChosenTrackNumber + "Car" + LapTimeManagerScript.ChosenCarNumber + ".dat";
		SecondsToWaitAfterCarIsDestroyed = 4;
	
		// Clearing here starts a fresh recording each time a car is created, since the static list
		// otherwise keeps the previous run's samples.
		MarkEntries.Clear();
		
		WheelFL = GameObject.Find("WheelFL").gameObject;
		WheelFR = GameObject.Find("WheelFR").gameObject;
		WheelRL = GameObject.Find("WheelRL").gameObject;
		WheelRR = GameObject.Find("WheelRR").gameObject;
		
		// The detached wheels are found while still active, because GameObject.Find does not
		// return inactive objects; they are only hidden afterwards.
		WheelFLPrefab = GameObject.Find("WheelFLPrefab").gameObject;
		WheelFRPrefab = GameObject.Find("WheelFRPrefab").gameObject;
		WheelRLPrefab = GameObject.Find("WheelRLPrefab").gameObject;
		WheelRRPrefab = GameObject.Find("WheelRRPrefab").gameObject;
		
		// Each car number shifts the wheel texture by a different offset so the same mesh shows a
		// different look; reading renderer.material gives each renderer its own material instance,
		// so the shift affects only these wheels.
		if(LapTimeManagerScript.ChosenCarNumber == 0)
		{
			WheelFL.transform.renderer.material.mainTextureOffset = new Vector2(0.00f, 0.00f);
			WheelFR.transform.renderer.material.mainTextureOffset = new Vector2(0.00f, 0.00f);
			WheelRL.transform.renderer.material.mainTextureOffset = new Vector2(0.00f, 0.00f);
			WheelRR.transform.renderer.material.mainTextureOffset = new Vector2(0.00f, 0.00f);
			
			WheelFLPrefab.gameObject.renderer.material.mainTextureOffset = new Vector2(0.00f, 0.00f);
			WheelFRPrefab.gameObject.renderer.material.mainTextureOffset = new Vector2(0.00f, 0.00f);
			WheelRLPrefab.gameObject.renderer.material.mainTextureOffset = new Vector2(0.00f, 0.00f);
			WheelRRPrefab.gameObject.renderer.material.mainTextureOffset = new Vector2(0.00f, 0.00f);
			
			// Hiding the detached wheels happens only inside the branches for car numbers 0 to 4;
			// any other number leaves them visible.
			WheelFLPrefab.SetActive(false);
			WheelFRPrefab.SetActive(false);
			WheelRLPrefab.SetActive(false);
			WheelRRPrefab.SetActive(false);
		}
		
		else if(LapTimeManagerScript.ChosenCarNumber == 1)
		{
			WheelFL.transform.renderer.material.mainTextureOffset = new Vector2(0.25f, 0.00f);
			WheelFR.transform.renderer.material.mainTextureOffset = new Vector2(0.25f, 0.00f);
			WheelRL.transform.renderer.material.mainTextureOffset = new Vector2(0.25f, 0.00f);
			WheelRR.transform.renderer.material.mainTextureOffset = new Vector2(0.25f, 0.00f);
			
			WheelFLPrefab.gameObject.renderer.material.mainTextureOffset = new Vector2(0.25f, 0.00f);
			WheelFRPrefab.gameObject.renderer.material.mainTextureOffset = new Vector2(0.25f, 0.00f);
			WheelRLPrefab.gameObject.renderer.material.mainTextureOffset = new Vector2(0.25f, 0.00f);
			WheelRRPrefab.gameObject.renderer.material.mainTextureOffset = new Vector2(0.25f, 0.00f);
			
			WheelFLPrefab.SetActive(false);
			WheelFRPrefab.SetActive(false);
			WheelRLPrefab.SetActive(false);
			WheelRRPrefab.SetActive(false);
		}
		
		else if(LapTimeManagerScript.ChosenCarNumber == 2)
		{
			WheelFL.transform.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0.00f);
			WheelFR.transform.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0.00f);
			WheelRL.transform.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0.00f);
			WheelRR.transform.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0.00f);
			
			WheelFLPrefab.gameObject.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0.00f);
			WheelFRPrefab.gameObject.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0.00f);
			WheelRLPrefab.gameObject.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0.00f);
			WheelRRPrefab.gameObject.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0.00f);
			
			WheelFLPrefab.SetActive(false);
			WheelFRPrefab.SetActive(false);
			WheelRLPrefab.SetActive(false);
			WheelRRPrefab.SetActive(false);
		}
		
		else if(LapTimeManagerScript.ChosenCarNumber == 3)
		{
			WheelFL.transform.renderer.material.mainTextureOffset = new Vector2(0.5f, 0.50f);
			WheelFR.transform.renderer.material.mainTextureOffset = new Vector2(0.5f, 0.50f);
			WheelRL.transform.renderer.material.mainTextureOffset = new Vector2(0.5f, 0.50f);
			WheelRR.transform.renderer.material.mainTextureOffset = new Vector2(0.5f, 0.50f);
			
			WheelFLPrefab.gameObject.renderer.material.mainTextureOffset = new Vector2(0.5f, 0.50f);
			WheelFRPrefab.gameObject.renderer.material.mainTextureOffset = new Vector2(0.5f, 0.50f);
			WheelRLPrefab.gameObject.renderer.material.mainTextureOffset = new Vector2(0.5f, 0.50f);
			WheelRRPrefab.gameObject.renderer.material.mainTextureOffset = new Vector2(0.5f, 0.50f);
			
			WheelFLPrefab.SetActive(false);
			WheelFRPrefab.SetActive(false);
			WheelRLPrefab.SetActive(false);
			WheelRRPrefab.SetActive(false);
		}
		
		else if(LapTimeManagerScript.ChosenCarNumber == 4)
		{
			WheelFL.transform.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0.50f);
			WheelFR.transform.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0.50f);
			WheelRL.transform.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0.50f);
			WheelRR.transform.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0.50f);
			
			WheelFLPrefab.gameObject.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0.50f);
			WheelFRPrefab.gameObject.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0.50f);
			WheelRLPrefab.gameObject.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0.50f);
			WheelRRPrefab.gameObject.renderer.material.mainTextureOffset = new Vector2(-0.25f, 0.50f);
			
			WheelFLPrefab.SetActive(false);
			WheelFRPrefab.SetActive(false);
			WheelRLPrefab.SetActive(false);
			WheelRRPrefab.SetActive(false);
		}
		
		// The front-right and rear-right wheels carry the damage-tracking alignment script, the
		// left wheels the plain one.
		WheelFLAlignmentScript = (WheelAlignmentNoDamage) GameObject.Find("WheelFL").GetComponent(typeof(WheelAlignmentNoDamage));
		WheelFRAlignmentScript = (WheelAlignmentWithDamage) GameObject.Find("WheelFR").GetComponent(typeof(WheelAlignmentWithDamage));
		WheelRLAlignmentScript = (WheelAlignmentNoDamage) GameObject.Find("WheelRL").GetComponent(typeof(WheelAlignmentNoDamage));
		WheelRRAlignmentScript = (WheelAlignmentWithDamage) GameObject.Find("WheelRR").GetComponent(typeof(WheelAlignmentWithDamage));
		
		WheelDamageDustFL = (ParticleEmitter) GameObject.Find("WheelDamageDustFL").GetComponent(typeof(ParticleEmitter));
		WheelDamageDustFR = (ParticleEmitter) GameObject.Find("WheelDamageDustFR").GetComponent(typeof(ParticleEmitter));
		WheelDamageDustRL = (ParticleEmitter) GameObject.Find("WheelDamageDustRL").GetComponent(typeof(ParticleEmitter));
		WheelDamageDustRR = (ParticleEmitter) GameObject.Find("WheelDamageDustRR").GetComponent(typeof(ParticleEmitter));
		
		NitroThrust = (ParticleEmitter) GameObject.Find("NitroThrust").GetComponent(typeof(ParticleEmitter));
		NitroThrustSmoke = (ParticleEmitter) GameObject.Find("NitroThrustSmoke").GetComponent(typeof(ParticleEmitter));
		Explosion = (ParticleEmitter) GameObject.Find("Explosion").GetComponent(typeof(ParticleEmitter));
		ExplosionDust = (ParticleEmitter) GameObject.Find("ExplosionDust").GetComponent(typeof(ParticleEmitter));
	}
	
	/// <summary>
	/// Applies the chosen car's physics settings; for a car number outside 0 to 4 no branch runs,
	/// so torque and limiter keep their component values and the centre of mass becomes the origin.
	/// </summary>
	public virtual void Start()
	{        
		if(LapTimeManagerScript.ChosenCarNumber == 0)
		{
			// All five cars share mass, drive layout and limiters and differ in centre of mass,
			// motor torque and, for car 1, rear stiffness.
			rigidbody.mass = 2000;
			
			CenterOfMassX = 0f;
			CenterOfMassY = -0.25f;
			CenterOfMassZ = 0f;
			
			FourWheelDrive = true;
			RigidbodyVelocityLimiterDefault = 900f;
			MotorTorqueDefault = 250f;
			MotorTorque = MotorTorqueDefault;
			// Reverse torque is half the forward torque with a negative sign, for example 250
			// gives -125.
			MotorTorqueReverse = -MotorTorqueDefault/2;
			RigidbodyReverseVelocityLimiterDefault = 100;
			
			float _wheelStiffnessFLFR = 0.03f;
			
			// WheelFrictionCurve is a struct, so the curve is copied, changed and assigned back;
			// changing the copy alone would not affect the collider.
			WheelFrictionCurve _frictionFL = WheelColliderFL.forwardFriction;
			_frictionFL.stiffness = _wheelStiffnessFLFR;
			WheelColliderFL.forwardFriction = _frictionFL;
		
			WheelFrictionCurve _frictionFR = WheelColliderFR.forwardFriction;
			_frictionFR.stiffness = _wheelStiffnessFLFR;
			WheelColliderFR.forwardFriction = _frictionFR;
			
			float _wheelStiffnessRLRR = 0.03f;
			
			WheelFrictionCurve _frictionRL = WheelColliderRL.forwardFriction;
			_frictionRL.stiffness = _wheelStiffnessRLRR;
			WheelColliderRL.forwardFriction = _frictionRL;
			
			WheelFrictionCurve _frictionRR = WheelColliderRR.forwardFriction;
			_frictionRR.stiffness = _wheelStiffnessRLRR;
			WheelColliderRR.forwardFriction = _frictionRR;
		}
		
		else if(LapTimeManagerScript.ChosenCarNumber == 1)
		{
			rigidbody.mass = 2000;
			
			CenterOfMassX = 0f;
			CenterOfMassY = 0.3f;
			CenterOfMassZ = 0f;
			
			FourWheelDrive = true;
			RigidbodyVelocityLimiterDefault = 900f;
			MotorTorqueDefault = 252.5f;
			MotorTorque = MotorTorqueDefault;
			MotorTorqueReverse = -MotorTorqueDefault/2;
			RigidbodyReverseVelocityLimiterDefault = 100;
			
			float _wheelStiffnessFLFR = 0.03f;
			
			WheelFrictionCurve _frictionFL = WheelColliderFL.forwardFriction;
			_frictionFL.stiffness = _wheelStiffnessFLFR;
			WheelColliderFL.forwardFriction = _frictionFL;
		
			WheelFrictionCurve _frictionFR = WheelColliderFR.forwardFriction;
			_frictionFR.stiffness = _wheelStiffnessFLFR;
			WheelColliderFR.forwardFriction = _frictionFR;
			
			// Car 1 is the only one whose rear wheels grip slightly more than the front.
			float _wheelStiffnessRLRR = 0.031f;
			
			WheelFrictionCurve _frictionRL = WheelColliderRL.forwardFriction;
			_frictionRL.stiffness = _wheelStiffnessRLRR;
			WheelColliderRL.forwardFriction = _frictionRL;
			
			WheelFrictionCurve _frictionRR = WheelColliderRR.forwardFriction;
			_frictionRR.stiffness = _wheelStiffnessRLRR;
			WheelColliderRR.forwardFriction = _frictionRR;
		}
		
		else if(LapTimeManagerScript.ChosenCarNumber == 2)
		{
			rigidbody.mass = 2000;
			
			CenterOfMassX = 0f;
			CenterOfMassY = -0.75f;
			CenterOfMassZ = 0.5f;
			
			FourWheelDrive = true;
			RigidbodyVelocityLimiterDefault = 900f;
			MotorTorqueDefault = 257.5f;
			MotorTorque = MotorTorqueDefault;
			MotorTorqueReverse = -MotorTorqueDefault/2;
			RigidbodyReverseVelocityLimiterDefault = 100;
			
			float _wheelStiffnessFLFR = 0.03f;
			
			WheelFrictionCurve _frictionFL = WheelColliderFL.forwardFriction;
			_frictionFL.stiffness = _wheelStiffnessFLFR;
			WheelColliderFL.forwardFriction = _frictionFL;
		
			WheelFrictionCurve _frictionFR = WheelColliderFR.forwardFriction;
			_frictionFR.stiffness = _wheelStiffnessFLFR;
			WheelColliderFR.forwardFriction = _frictionFR;
			
			float _wheelStiffnessRLRR = 0.03f;
			
			WheelFrictionCurve _frictionRL = WheelColliderRL.forwardFriction;
			_frictionRL.stiffness = _wheelStiffnessRLRR;
			WheelColliderRL.forwardFriction = _frictionRL;
			
			WheelFrictionCurve _frictionRR = WheelColliderRR.forwardFriction;
			_frictionRR.stiffness = _wheelStiffnessRLRR;
			WheelColliderRR.forwardFriction = _frictionRR;
		}
		
		else if(LapTimeManagerScript.ChosenCarNumber == 3)
		{
			rigidbody.mass = 2000;
			
			CenterOfMassX = 0f;
			CenterOfMassY = 0.25f;
			CenterOfMassZ = 0f;
			
			FourWheelDrive = true;
			RigidbodyVelocityLimiterDefault = 900f;
			MotorTorqueDefault = 265f;
			MotorTorque = MotorTorqueDefault;
			MotorTorqueReverse = -MotorTorqueDefault/2;
			RigidbodyReverseVelocityLimiterDefault = 100;
			
			float _wheelStiffnessFLFR = 0.03f;
			
			WheelFrictionCurve _frictionFL = WheelColliderFL.forwardFriction;
			_frictionFL.stiffness = _wheelStiffnessFLFR;
			WheelColliderFL.forwardFriction = _frictionFL;
		
			WheelFrictionCurve _frictionFR = WheelColliderFR.forwardFriction;
			_frictionFR.stiffness = _wheelStiffnessFLFR;
			WheelColliderFR.forwardFriction = _frictionFR;
			
			float _wheelStiffnessRLRR = 0.03f;
			
			WheelFrictionCurve _frictionRL = WheelColliderRL.forwardFriction;
			_frictionRL.stiffness = _wheelStiffnessRLRR;
			WheelColliderRL.forwardFriction = _frictionRL;
			
			WheelFrictionCurve _frictionRR = WheelColliderRR.forwardFriction;
			_frictionRR.stiffness = _wheelStiffnessRLRR;
			WheelColliderRR.forwardFriction = _frictionRR;
		}
		
		else if(LapTimeManagerScript.ChosenCarNumber == 4)
		{
			rigidbody.mass = 2000;
			
			CenterOfMassX = 0f;
			CenterOfMassY = 0.4f;
			CenterOfMassZ = 0.1f;
			
			FourWheelDrive = true;
			RigidbodyVelocityLimiterDefault = 900f;
			MotorTorqueDefault = 270f;
			MotorTorque = MotorTorqueDefault;
			MotorTorqueReverse = -MotorTorqueDefault/2;
			RigidbodyReverseVelocityLimiterDefault = 100;
			
			float _wheelStiffnessFLFR = 0.03f;
			
			WheelFrictionCurve _frictionFL = WheelColliderFL.forwardFriction;
			_frictionFL.stiffness = _wheelStiffnessFLFR;
			WheelColliderFL.forwardFriction = _frictionFL;
		
			WheelFrictionCurve _frictionFR = WheelColliderFR.forwardFriction;
			_frictionFR.stiffness = _wheelStiffnessFLFR;
			WheelColliderFR.forwardFriction = _frictionFR;
			
			float _wheelStiffnessRLRR = 0.03f;
			
			WheelFrictionCurve _frictionRL = WheelColliderRL.forwardFriction;
			_frictionRL.stiffness = _wheelStiffnessRLRR;
			WheelColliderRL.forwardFriction = _frictionRL;
			
			WheelFrictionCurve _frictionRR = WheelColliderRR.forwardFriction;
			_frictionRR.stiffness = _wheelStiffnessRLRR;
			WheelColliderRR.forwardFriction = _frictionRR;
		}
		
		// Applied after the branch so every car gets its centre of mass from the fields set above.
		GetComponent<Rigidbody>().centerOfMass = new Vector3(CenterOfMassX, CenterOfMassY, CenterOfMassZ);
		
		MaxBackwardSpeed = -30;
		MaxBrakeTorque = 300;
		
		NoUpNoDownBrakeTorque = 50;
		
		// With this value a nitro pickup boosts for 1.5 seconds.
		NitroMaxDurationTime = 1.5f;
		RigidbodyVelocityLimiter = RigidbodyVelocityLimiterDefault;
		
		DamageBodyIncrementLow = 0.25f;
		DamageBodyIncrementMedium = 1f;
		DamageBodyMax = 50f;
		
		// Read once at start, so a change to the setting during the race is not picked up here.
		SFXOn = PlayerPrefs.GetInt("SFX", 1);
	}
	
	/// <summary>
	/// Records a sample once per rendered frame only while the player's race is running and time is
	/// not paused.
	/// </summary>
	public virtual void Update()
	{	
		if(LapTimeManagerScript.RaceStartedForPlayer == true && LapTimeManagerScript.RaceFinishedForPlayer == false && Time.timeScale != 0) // no marks while paused
		{
			Mark();
		}
	}
	
	/// <summary>
	/// Runs the car each physics step; nitro and wheel loss come before damage so this step's
	/// damage and limiter already reflect them, and effects run last so they see this step's speed
	/// and damage.
	/// </summary>
	public virtual void FixedUpdate()
	{
        // Wheel circumference times rpm, times 60, divided by 1000 and scaled by 1.6. For radius
        // 0.5 and 100 rpm: 3.1416 × 100 × 60 / 1000 = 18.85, times 1.6 gives about 30.2.
        CurrentSpeed = 2 * Mathf.PI * WheelColliderRL.radius * WheelColliderRL.rpm * 60 / 1000 * 1.6f;

		// Computed every step even without nitro; it only matters while Nitro is true.
		NitroCurrentDurationTime = Time.time - NitroStartTime;
		
		// While boosting, an impulse of 15 along the car's forward axis is added every physics
		// step, so the boost strength depends on the fixed time step.
		if(Nitro == true && NitroCurrentDurationTime <= NitroMaxDurationTime)
		{
			transform.rigidbody.AddForce(transform.forward * 15, ForceMode.Impulse);
			if(SFXOn == 1 && AudioSourceThrust.isPlaying == false)
				AudioSourceThrust.Play();
		}
		
		else if(Nitro == true && NitroCurrentDurationTime > NitroMaxDurationTime)
		{
			// Once 1.5 seconds have passed the boost ends and the thrust sound stops; the
			// particles are switched off later in doThrustTrail.
			Nitro = false;
			if(AudioSourceThrust.isPlaying == true)
				AudioSourceThrust.Stop();
		}
		
		// Both front wheels come off together when the FR tire damage passes its limit or that
		// tire touches lava.
		if(FrontWheelsDestroyed == false && (WheelFRAlignmentScript.DamageTire > FrontWheelsDestroyLimit || WheelFRAlignmentScript.TireOnLava == true))
		{
			WheelFLPrefab.SetActive(true);
			
			// The loose wheel is placed at the car's position shifted 0.75 along world x,
			// regardless of which way the car faces.
			WheelFLPrefab.transform.position = transform.position;
			Vector3 _wheelFLPosition = WheelFLPrefab.transform.position;
			_wheelFLPosition.x += 0.75f;
			WheelFLPrefab.transform.position = _wheelFLPosition;
			
			// Zero radius and suspension leave the collider in place but stop it from holding up
			// the car.
			WheelColliderFL.radius = 0;
			WheelColliderFL.suspensionDistance = 0;
			Destroy(WheelFL.gameObject);

			WheelFRPrefab.SetActive(true);
			
			WheelFRPrefab.transform.position = transform.position;
			Vector3 _wheelFRPosition = WheelFRPrefab.transform.position;
			_wheelFRPosition.x += 0.75f;
			WheelFRPrefab.transform.position = _wheelFRPosition;
			
			WheelColliderFR.radius = 0;
			WheelColliderFR.suspensionDistance = 0;
			Destroy(WheelFR.gameObject);
			
			// Setting the latch stops this block from running again on the already destroyed wheel
			// objects.
			FrontWheelsDestroyed = true;
		}

		// Same removal as the front axle, driven by the RR tire's damage and lava state.
		if(RearWheelsDestroyed == false && (WheelRRAlignmentScript.DamageTire > RearWheelsDestroyLimit || WheelRRAlignmentScript.TireOnLava == true))
		{
			WheelRLPrefab.SetActive(true);
			
			WheelRLPrefab.transform.position = transform.position;
			Vector3 _wheelRLPosition = WheelRLPrefab.transform.position;
			_wheelRLPosition.x += 0.75f;
			WheelRLPrefab.transform.position = _wheelRLPosition;
			
			WheelColliderRL.radius = 0;
			WheelColliderRL.suspensionDistance = 0;
			Destroy(WheelRL.gameObject);

			WheelRRPrefab.SetActive(true);
			
			WheelRRPrefab.transform.position = transform.position;
			Vector3 _wheelRRPosition = WheelRRPrefab.transform.position;
			_wheelRRPosition.x += 0.75f;
			WheelRRPrefab.transform.position = _wheelRRPosition;
			
			WheelColliderRR.radius = 0;
			WheelColliderRR.suspensionDistance = 0;
			Destroy(WheelRR.gameObject);
			
			RearWheelsDestroyed = true;
		}
		
		// Until the car is destroyed, damage is body damage plus both axle tire damages, capped to
		// 0 to 100.
		if(LapTimeManagerScript.CarDestroyed == false)
		{
			DamageCurrent = Mathf.Clamp(DamageBody + WheelFRAlignmentScript.DamageTire + WheelRRAlignmentScript.DamageTire, 0, 100);
			
			// For body 20 and tires 30.6 and 10, damage is 60.6 and health truncates to 39.
			HealthCurrent = (int)(100 - DamageCurrent);
			if(DamageCurrent >= 100)
			{
				// DestroyCar sets CarDestroyed, so from the next step the other branch keeps
				// damage at 100.
				DestroyCar();
			}
		}
		
		else if(LapTimeManagerScript.CarDestroyed == true)
		{
			// After destruction, damage stays at 100 and health at 0 whatever the tire values do.
			DamageCurrent = 100;
			
			HealthCurrent = (int)(100 - DamageCurrent);
		}
			
		// Top-speed limiter shrinks with damage but never below 500. With default 900 and
		// DamageMax 100, damage 25 gives 675 and damage 60 gives 360, raised to 500.
		RigidbodyVelocityLimiter = Mathf.Clamp(RigidbodyVelocityLimiterDefault - (DamageCurrent / DamageMax * RigidbodyVelocityLimiterDefault), 500, RigidbodyVelocityLimiterDefault);
		Velocity = rigidbody.velocity.sqrMagnitude;
		
		// This tests world z velocity, not the car's local direction, and uses the reverse limiter
		// of 100 whenever it is negative.
		if(rigidbody.velocity.z < 0)
			RigidbodyVelocityLimiter = RigidbodyReverseVelocityLimiterDefault;
		
		// Drag equals squared speed over the limiter, so it grows fast with speed: 30 m/s with
		// limiter 900 gives drag 1; 10 m/s in reverse with limiter 100 also gives drag 1.
		rigidbody.drag = (Velocity / RigidbodyVelocityLimiter);

		// Reset every step, capping how fast the car can spin.
		rigidbody.maxAngularVelocity = 1.00f;
		
		// Impulse torque used for pitching the car while all four wheels are off the ground.
		float RotationForceCounter = 10f;
		float RotationForceClockwise = 10f;
		
		// Keyboard branch; once the car is destroyed neither branch runs, so the torques left by
		// DestroyCar stay in place.
		if(Application.platform != RuntimePlatform.Android && LapTimeManagerScript.CarDestroyed == false)	// PC
		{
			Up  = (Input.GetAxis("Vertical") > 0);      //positive versus fwd
			Down = (Input.GetAxis("Vertical") < 0);    //negative versus backwards
			RotateCarLeft = (Input.GetAxis("Horizontal") < 0);
			RotateCarRight = (Input.GetAxis("Horizontal") > 0);
			
			// Pitch control works only when no wheel is grounded, the car moves towards positive
			// world z and it is not touching a road; left tips it about the negative right axis.
			if(RotateCarLeft == true && WheelColliderFL.isGrounded == false && WheelColliderFR.isGrounded == false && WheelColliderRL.isGrounded == false && WheelColliderRR.isGrounded == false)
				if(rigidbody.velocity.z > 0 && DoNotRotate == false)
					transform.rigidbody.AddTorque(-transform.right * RotationForceCounter, ForceMode.Impulse);
			if(RotateCarRight == true && WheelColliderFL.isGrounded == false && WheelColliderFR.isGrounded == false && WheelColliderRL.isGrounded == false && WheelColliderRR.isGrounded == false)
				if(rigidbody.velocity.z > 0 && DoNotRotate == false)
					transform.rigidbody.AddTorque(transform.right * RotationForceClockwise, ForceMode.Impulse);
			
			// With no throttle input all motor torque is removed; brakes are set further down.
			if(Up == false && Down == false)
			{
				WheelColliderFL.motorTorque = 0f;
				WheelColliderFR.motorTorque = 0f;
				WheelColliderRL.motorTorque = 0f;
				WheelColliderRR.motorTorque = 0f;
			}
			
			// Forward input while the rear wheel spins backwards brakes; motor torque is still
			// applied at the same time.
			if(Up == true)
			{
				if(CurrentSpeed < 0)
					IsBraking = true;
				
				else
					IsBraking = false;
				
				// The drive flags are checked front, then rear, then four-wheel, so a front or
				// rear flag set on the component wins over the FourWheelDrive that Start sets.
				if(FrontWheelDrive == true)
				{
					WheelColliderFL.motorTorque = MotorTorque;
					WheelColliderFR.motorTorque = MotorTorque;
				}
					
				else if(RearWheelDrive == true)
				{
					WheelColliderRL.motorTorque = MotorTorque;
					WheelColliderRR.motorTorque = MotorTorque;
				}
				
				else if(FourWheelDrive == true)
				{
					WheelColliderFL.motorTorque = MotorTorque;
					WheelColliderFR.motorTorque = MotorTorque;
					WheelColliderRL.motorTorque = MotorTorque;
					WheelColliderRR.motorTorque = MotorTorque;
				}
			}
			
			else if(Down == true)
			{
				// Reverse input while still rolling forward brakes with reverse torque applied
				// alongside.
				if(CurrentSpeed > 0)
					IsBraking = true;
				
				else
					IsBraking = false;
				
				if(FrontWheelDrive == true)
				{
					WheelColliderFL.motorTorque = MotorTorqueReverse;
					WheelColliderFR.motorTorque = MotorTorqueReverse;
				}
				
				else if(RearWheelDrive == true)
				{
					WheelColliderRL.motorTorque = MotorTorqueReverse;
					WheelColliderRR.motorTorque = MotorTorqueReverse;
				}
				
				else if(FourWheelDrive == true)
				{
					WheelColliderFL.motorTorque = MotorTorqueReverse;
					WheelColliderFR.motorTorque = MotorTorqueReverse;
					WheelColliderRL.motorTorque = MotorTorqueReverse;
					WheelColliderRR.motorTorque = MotorTorqueReverse;
				}
			}
			
			// With neither input, IsBraking keeps its previous value here, but the block below
			// overrides the brakes in that case.
			if(IsBraking == true)
			{
				WheelColliderFL.brakeTorque = MaxBrakeTorque;
				WheelColliderFR.brakeTorque = MaxBrakeTorque;
				WheelColliderRL.brakeTorque = MaxBrakeTorque;
				WheelColliderRR.brakeTorque = MaxBrakeTorque;
			}
			else if(IsBraking == false)
			{
				WheelColliderFL.brakeTorque = 0f;
				WheelColliderFR.brakeTorque = 0f;
				WheelColliderRL.brakeTorque = 0f;
				WheelColliderRR.brakeTorque = 0f;
			}
			
			// Must come after the braking block so coasting always ends with the light brake.
			if(Up == false && Down == false)
			{
				WheelColliderFL.brakeTorque = NoUpNoDownBrakeTorque;
				WheelColliderFR.brakeTorque = NoUpNoDownBrakeTorque;
				WheelColliderRL.brakeTorque = NoUpNoDownBrakeTorque;
				WheelColliderRR.brakeTorque = NoUpNoDownBrakeTorque;
			}
		}
		
		else if(Application.platform == RuntimePlatform.Android && LapTimeManagerScript.CarDestroyed == false)	// Android
		{
			// Touch input takes the place of the keyboard axes; the rest of this branch matches
			// the keyboard one.
			Up = TouchInput.GasPedalTouched;
			Down = TouchInput.BrakePedalTouched;
			
			RotateCarLeft = TouchInput.ArrowLeftTouched;
			RotateCarRight = TouchInput.ArrowRightTouched;
			
			// The jump button state is read into Jump; nothing in this method acts on it.
			Jump = TouchInput.ButtonJumpTouched;

			if(RotateCarLeft == true && WheelColliderFL.isGrounded == false && WheelColliderFR.isGrounded == false && WheelColliderRL.isGrounded == false && WheelColliderRR.isGrounded == false)
				if(rigidbody.velocity.z > 0 && DoNotRotate == false)
					transform.rigidbody.AddTorque(-transform.right * RotationForceCounter, ForceMode.Impulse);
			if(RotateCarRight == true && WheelColliderFL.isGrounded == false && WheelColliderFR.isGrounded == false && WheelColliderRL.isGrounded == false && WheelColliderRR.isGrounded == false)
				if(rigidbody.velocity.z > 0 && DoNotRotate == false)
					transform.rigidbody.AddTorque(transform.right * RotationForceClockwise, ForceMode.Impulse);
			
			if(Up == false && Down == false)
			{
				WheelColliderFL.motorTorque = 0f;
				WheelColliderFR.motorTorque = 0f;
				WheelColliderRL.motorTorque = 0f;
				WheelColliderRR.motorTorque = 0f;
			}

			if(Up == true)
			{
				if(CurrentSpeed < 0)
					IsBraking = true;
				
				else
					IsBraking = false;
				
				if(FrontWheelDrive == true)
				{
					WheelColliderFL.motorTorque = MotorTorque;
					WheelColliderFR.motorTorque = MotorTorque;
				}
					
				else if(RearWheelDrive == true)
				{
					WheelColliderRL.motorTorque = MotorTorque;
					WheelColliderRR.motorTorque = MotorTorque;
				}
				
				else if(FourWheelDrive == true)
				{
					WheelColliderFL.motorTorque = MotorTorque;
					WheelColliderFR.motorTorque = MotorTorque;
					WheelColliderRL.motorTorque = MotorTorque;
					WheelColliderRR.motorTorque = MotorTorque;
				}
			}
			
			else if(Down == true)
			{
				if(CurrentSpeed > 0)
					IsBraking = true;
				
				else
					IsBraking = false;
				
				if(FrontWheelDrive == true)
				{
					WheelColliderFL.motorTorque = MotorTorqueReverse;
					WheelColliderFR.motorTorque = MotorTorqueReverse;
				}
				
				else if(RearWheelDrive == true)
				{
					WheelColliderRL.motorTorque = MotorTorqueReverse;
					WheelColliderRR.motorTorque = MotorTorqueReverse;
				}
				
				else if(FourWheelDrive == true)
				{
					WheelColliderFL.motorTorque = MotorTorqueReverse;
					WheelColliderFR.motorTorque = MotorTorqueReverse;
					WheelColliderRL.motorTorque = MotorTorqueReverse;
					WheelColliderRR.motorTorque = MotorTorqueReverse;
				}
			}
			
			if(IsBraking == true)
			{
				WheelColliderFL.brakeTorque = MaxBrakeTorque;
				WheelColliderFR.brakeTorque = MaxBrakeTorque;
				WheelColliderRL.brakeTorque = MaxBrakeTorque;
				WheelColliderRR.brakeTorque = MaxBrakeTorque;
			}
			else if(IsBraking == false)
			{
				WheelColliderFL.brakeTorque = 0f;
				WheelColliderFR.brakeTorque = 0f;
				WheelColliderRL.brakeTorque = 0f;
				WheelColliderRR.brakeTorque = 0f;
			}
			
			if(Up == false && Down == false)
			{
				WheelColliderFL.brakeTorque = NoUpNoDownBrakeTorque;
				WheelColliderFR.brakeTorque = NoUpNoDownBrakeTorque;
				WheelColliderRL.brakeTorque = NoUpNoDownBrakeTorque;
				WheelColliderRR.brakeTorque = NoUpNoDownBrakeTorque;
			}
		}
		
		// Particle effects update every step, even after the car is destroyed.
		doTireDustTrail();
		doThrustTrail();
		
		// The engine sound stops being driven once the car is destroyed; DestroyCar stops the clip
		// itself.
		if(SFXOn == 1 && LapTimeManagerScript.CarDestroyed == false)
			doEngineSound();
	}
	
	/// <summary>
	/// Keeps the engine clip looping and scales it from the front-left wheel's rpm, but only while
	/// the rear-left wheel is on the ground.
	/// </summary>
	public virtual void doEngineSound()
	{
		if(AudioSourceEngine.isPlaying == false)
			AudioSourceEngine.Play();
		
		if(WheelColliderRL.isGrounded == true)
		{
		// Pitch rises from 1.00 to 1.03 as rpm goes 0 to 100; volume from 0.05 to 0.125 as rpm
		// goes 0 to 500, staying flat above those and at the base for negative rpm.
		AudioSourceEngine.pitch = 1.00f + (Mathf.Clamp(WheelColliderFL.rpm, 0, 100) / 1000) * 0.30f;
		AudioSourceEngine.volume = 0.05f + (Mathf.Clamp(WheelColliderFL.rpm, 0, 500) / 1000) * 0.15f;
		}
		
		else
		{
			// In the air the engine plays at a fixed pitch and volume.
			AudioSourceEngine.pitch = 1f;
			AudioSourceEngine.volume = 0.1f;
		}
	}
	
	/// <summary>
	/// Adds body damage from impact strength and handles lava and road contact.
	/// </summary>
	public virtual void OnCollisionEnter(Collision other)
	{
		float _incrementToDamage = other.relativeVelocity.sqrMagnitude;
		
		// Uses squared impact speed: 10 m/s gives 100, a low hit of 0.25; 25 m/s gives 625, a
		// medium hit of 1; at 50 or less nothing is added.
		if(_incrementToDamage <= 500 && _incrementToDamage > 50)
			DamageBody += DamageBodyIncrementLow;
		else if(_incrementToDamage > 500)
			DamageBody += DamageBodyIncrementMedium;
		// Caps body damage at DamageBodyMax, 50 from Start.
		DamageBody = Mathf.Clamp(DamageBody, 0, DamageBodyMax);
       
        // The CarDestroyed check keeps a second lava contact from running DestroyCar again.
        if(other.transform.tag == "Lava" && LapTimeManagerScript.CarDestroyed == false)
        {
			DestroyCar();
		}
		
		// Touching a road blocks airborne pitch control until OnCollisionExit clears the flag.
		if(other.transform.tag == "Road")
		{
			DoNotRotate = true;
		}
	}
	
	/// <summary>
	/// Destroys the car when it rests upside down on a road.
	/// </summary>
	public virtual void OnCollisionStay(Collision other)
	{
		// A dot product below -0.9 means the car's up axis points within about 26 degrees of
		// straight down.
		if(Vector3.Dot(transform.up, Vector3.up) < -0.9f && other.transform.tag == "Road" && LapTimeManagerScript.CarDestroyed == false)
		{
			// Set before DestroyCar so the explosion impulse is pushed along the car's down axis,
			// which points up when the car is inverted.
			CarIsUpsideDown = true;
			DestroyCar();
		}
	}
	
	/// <summary>
	/// Clears the road contact flag so airborne pitch control works again.
	/// </summary>
	public virtual void OnCollisionExit(Collision other)
	{
		if(other.transform.tag == "Road")
		{
			DoNotRotate = false;
		}
	}
	
	/// <summary>
	/// Ends the player's race: starts the explosion, stops driving, throws the car with a random
	/// spin and hands the wait time to LapTimeManagerScript.
	/// </summary>
	public virtual void DestroyCar()
	{
		// Set first, so every guard that checks this flag stops further destruction and input
		// handling.
		LapTimeManagerScript.CarDestroyed = true;
		
        Explosion.emit = true;
        ExplosionDust.emit = true;
        
        // Raises the body collider's friction so the wreck slides less.
        GetComponent<Collider>().material.dynamicFriction = 1f;
        GetComponent<Collider>().material.staticFriction = 1f;
        
        WheelColliderFL.motorTorque = 0f;
		WheelColliderFR.motorTorque = 0f;
		WheelColliderRL.motorTorque = 0f;
		WheelColliderRR.motorTorque = 0f;
		
		// Allows free rotation and clears the current velocity so only the impulses below move the
		// car.
		GetComponent<Rigidbody>().freezeRotation = false;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		
		// An impulse of 500 along the car's up axis, or down axis when inverted, throws it away
		// from the surface.
		if(CarIsUpsideDown == false)
			transform.rigidbody.AddForce(transform.up * 500, ForceMode.Impulse);
		else if(CarIsUpsideDown == true)
			transform.rigidbody.AddForce(-transform.up * 500, ForceMode.Impulse);
		// The integer form of Random.Range returns 5 to 9, so each spin impulse is 500 to 900 with
		// a random sign, about the right and forward axes.
		transform.rigidbody.AddTorque(RandomSign() * transform.right * Random.Range(5, 10) * 100, ForceMode.Impulse);
		transform.rigidbody.AddTorque(RandomSign() * transform.forward * Random.Range(5, 10) * 100, ForceMode.Impulse);
		
		if(SFXOn == 1 && AudioSourceExplosion.isPlaying == false)
		AudioSourceExplosion.Play();
		
		if(AudioSourceEngine.isPlaying == true)
			AudioSourceEngine.Stop();
		
		// The car's 4-second wait is handed over and the race is marked finished, which also stops
		// Update from recording samples.
		LapTimeManagerScript.SecondsToWaitAfterRaceFinished = SecondsToWaitAfterCarIsDestroyed;
		LapTimeManagerScript.RaceFinishedForPlayer = true;
	}
	
	/// <summary>
	/// The integer Random.Range excludes its upper bound, so it returns 0 or 1, mapped to -1 or 1
	/// with equal odds.
	/// </summary>
	public virtual int RandomSign()
	{
		return Random.Range(0, 2) != 0 ? 1 : -1;
	}
	
	/// <summary>
	/// Picking up nitro starts or restarts the boost timer and removes the pickup; a pickup during
	/// a boost extends it to 1.5 seconds from that moment.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if(other.transform.tag == "Nitro")
		{
			Nitro = true;
			NitroStartTime = Time.time;
			Destroy(other.gameObject);
		}
	}
	
	/// <summary>
	/// Switches the thrust particles with the Nitro flag and points the smoke along the car's
	/// motion.
	/// </summary>
	public virtual void doThrustTrail()
	{
        if(Nitro == true)
        {
			NitroThrust.emit = true;
	        NitroThrustSmoke.emit = true;
	        
	        // Speed times 0.6, signed by world z velocity: 20 m/s towards positive z gives 12, the
	        // same speed the other way gives -12.
	        float _localVelocity = GetComponent<Rigidbody>().velocity.magnitude * 0.6f * Mathf.Sign(GetComponent<Rigidbody>().velocity.z);
	        
	        Vector3 _tempEmitterVelocityNitroThrust = NitroThrustSmoke.particleEmitter.localVelocity;
	        _tempEmitterVelocityNitroThrust.z = _localVelocity;
	        NitroThrustSmoke.particleEmitter.localVelocity = _tempEmitterVelocityNitroThrust;
        }
        
        else if(Nitro == false)
        {
			NitroThrust.emit = false;
	        NitroThrustSmoke.emit = false;
        }
	}
	
	/// <summary>
	/// Chooses for each wheel between normal dust, damage dust or none from grounding, CurrentSpeed
	/// and axle tire damage, then drags the dust with the car.
	/// </summary>
	public virtual void doTireDustTrail()
	{
		//enable the wheel dust animations based on if the cars wheels are grounded
		
		bool _frontWheelsTrails = true;
		bool _rearWheelsTrails = true;
		
		// Dust shows only when CurrentSpeed is above 10 or below -10; in between both emitters
		// stay off.
		int _forwardDustRate = 10;
		
		if(_frontWheelsTrails == true)
		{
			if(WheelColliderFL.isGrounded)
			{
				if(CurrentSpeed > _forwardDustRate)//		-> Forward
				{
					// Both front wheels choose damage dust from the FR tire's damage, not their
					// own.
					if(WheelFRAlignmentScript.DamageTire >= DamageDustLimit)
					{
						WheelDustFL.emit = false;
						WheelDamageDustFL.emit = true;
					}
					
					else if(WheelFRAlignmentScript.DamageTire < DamageDustLimit)
					{
						WheelDustFL.emit = true;
						WheelDamageDustFL.emit = false;
					}
				}
				
				else if(CurrentSpeed >= 0 && CurrentSpeed <= _forwardDustRate)//		-> Stand , Just Checking
				{
					// From -10 to 10 the car is treated as standing, so neither dust type shows.
					WheelDustFL.emit = false;
					WheelDamageDustFL.emit = false;
				}
				
				else if(CurrentSpeed <= 0 && CurrentSpeed >= -_forwardDustRate)//		-> Stop ,  Just Checking
				{
					WheelDustFL.emit = false;
					WheelDamageDustFL.emit = false;
				}
				
				else if(CurrentSpeed < -_forwardDustRate)//		-> Backward
				{
					if(WheelFRAlignmentScript.DamageTire >= DamageDustLimit)
					{
						WheelDustFL.emit = false;
						WheelDamageDustFL.emit = true;
					}
					
					else if(WheelFRAlignmentScript.DamageTire < DamageDustLimit)
					{
						WheelDustFL.emit = true;
						WheelDamageDustFL.emit = false;
					}
				}
			}

			else
			{
				// A wheel in the air shows no dust.
				WheelDustFL.emit = false;
				WheelDamageDustFL.emit = false;
			}
		
			if(WheelColliderFR.isGrounded)
			{
				if(CurrentSpeed > _forwardDustRate)//		-> Forward
				{
					if(WheelFRAlignmentScript.DamageTire >= DamageDustLimit)
					{
						WheelDustFR.emit = false;
						WheelDamageDustFR.emit = true;
					}
					
					else if(WheelFRAlignmentScript.DamageTire < DamageDustLimit)
					{
						WheelDustFR.emit = true;
						WheelDamageDustFR.emit = false;
					}
				}
				
				else if(CurrentSpeed >= 0 && CurrentSpeed <= _forwardDustRate)//		-> Stand , Just Checking
				{
					WheelDustFR.emit = false;
					WheelDamageDustFR.emit = false;
				}
				
				else if(CurrentSpeed <= 0 && CurrentSpeed >= -_forwardDustRate)//		-> Stop ,  Just Checking
				{
					WheelDustFR.emit = false;
					WheelDamageDustFR.emit = false;
				}
				
				else if(CurrentSpeed < -_forwardDustRate)//		-> Backward
				{
					if(WheelFRAlignmentScript.DamageTire >= DamageDustLimit)
					{
						WheelDustFR.emit = false;
						WheelDamageDustFR.emit = true;
					}
					
					else if(WheelFRAlignmentScript.DamageTire < DamageDustLimit)
					{
						WheelDustFR.emit = true;
						WheelDamageDustFR.emit = false;
					}
				}
					
			}
			
			else
			{
				WheelDustFR.emit = false;
				WheelDamageDustFR.emit = false;
			}
		}
		
		// Both rear wheels choose damage dust from the RR tire's damage.
		if(_rearWheelsTrails == true)
		{
			if(WheelColliderRL.isGrounded)
			{
				if(CurrentSpeed > _forwardDustRate)//		-> Forward
				{
					if(WheelRRAlignmentScript.DamageTire >= DamageDustLimit)
					{
						WheelDustRL.emit = false;
						WheelDamageDustRL.emit = true;
					}
					
					else if(WheelRRAlignmentScript.DamageTire < DamageDustLimit)
					{
						WheelDustRL.emit = true;
						WheelDamageDustRL.emit = false;
					}
				}
				
				else if(CurrentSpeed >= 0 && CurrentSpeed <= _forwardDustRate)//		-> Stand , Just Checking
				{
					WheelDustRL.emit = false;
					WheelDamageDustRL.emit = false;
				}
				
				else if(CurrentSpeed <= 0 && CurrentSpeed >= -_forwardDustRate)//		-> Stop ,  Just Checking
				{
					WheelDustRL.emit = false;
					WheelDamageDustRL.emit = false;
				}
				
				else if(CurrentSpeed < -_forwardDustRate)//		-> Backward
				{
					if(WheelRRAlignmentScript.DamageTire >= DamageDustLimit)
					{
						WheelDustRL.emit = false;
						WheelDamageDustRL.emit = true;
					}
					
					else if(WheelRRAlignmentScript.DamageTire < DamageDustLimit)
					{
						WheelDustRL.emit = true;
						WheelDamageDustRL.emit = false;
					}
					
				}

			}
			
			else
			{
				WheelDustRL.emit = false;
				WheelDamageDustRL.emit = false;
			}
		
			if(WheelColliderRR.isGrounded)
			{
				if(CurrentSpeed > _forwardDustRate)//		-> Forward
				{
					if(WheelRRAlignmentScript.DamageTire >= DamageDustLimit)
					{
						WheelDustRR.emit = false;
						WheelDamageDustRR.emit = true;
					}
					
					else if(WheelRRAlignmentScript.DamageTire < DamageDustLimit)
					{
						WheelDustRR.emit = true;
						WheelDamageDustRR.emit = false;
					}
				}
				
				else if(CurrentSpeed >= 0 && CurrentSpeed <= _forwardDustRate)//		-> Stand , Just Checking
				{
					WheelDustRR.emit = false;
					WheelDamageDustRR.emit = false;
				}
				
				else if(CurrentSpeed <= 0 && CurrentSpeed >= -_forwardDustRate)//		-> Stop ,  Just Checking
				{
					WheelDustRR.emit = false;
					WheelDamageDustRR.emit = false;
				}
				
				else if(CurrentSpeed < -_forwardDustRate)//		-> Backward
				{
					if(WheelRRAlignmentScript.DamageTire >= DamageDustLimit)
					{
						WheelDustRR.emit = false;
						WheelDamageDustRR.emit = true;
					}
					
					else if(WheelRRAlignmentScript.DamageTire < DamageDustLimit)
					{
						WheelDustRR.emit = true;
						WheelDamageDustRR.emit = false;
					}
				}

			}
			
			else
			{
				WheelDustRR.emit = false;
				WheelDamageDustRR.emit = false;
			}
		}
			
		if(_frontWheelsTrails == true)
		{
		//move the dust trail with local velocity
		float localVelocity = rigidbody.velocity.magnitude * 0.6f * Mathf.Sign (rigidbody.velocity.z);
		
		// Each normal dust emitter gets the same signed local z velocity as the nitro smoke, so
		// the trail streams along with the car.
		Vector3 tempEmitterVelocityDustFL = WheelDustFL.particleEmitter.localVelocity;
		tempEmitterVelocityDustFL.z = localVelocity;
        WheelDustFL.particleEmitter.localVelocity = tempEmitterVelocityDustFL;

		localVelocity = rigidbody.velocity.magnitude * 0.6f * Mathf.Sign (rigidbody.velocity.z);

		Vector3 tempEmitterVelocityDustFR = WheelDustFR.particleEmitter.localVelocity;
		tempEmitterVelocityDustFR.z = localVelocity;
        WheelDustFR.particleEmitter.localVelocity = tempEmitterVelocityDustFR;
        }
		
		if(_rearWheelsTrails == true)
		{
		float localVelocity = rigidbody.velocity.magnitude * 0.6f * Mathf.Sign (rigidbody.velocity.z);
		
		Vector3 tempEmitterVelocityDustRL = WheelDustRL.particleEmitter.localVelocity;
		tempEmitterVelocityDustRL.z = localVelocity;
        WheelDustRL.particleEmitter.localVelocity = tempEmitterVelocityDustRL;
        
		localVelocity = rigidbody.velocity.magnitude * 0.6f * Mathf.Sign (rigidbody.velocity.z);

		Vector3 tempEmitterVelocityDustRR = WheelDustRR.particleEmitter.localVelocity;
		tempEmitterVelocityDustRR.z = localVelocity;
        WheelDustRR.particleEmitter.localVelocity = tempEmitterVelocityDustRR;
        }
	}
	
}
