/*
 * Drives a Rigidbody car from on-screen gas, brake and gear pads, which are picked by raycasting
 * from hcamera. In the Windows and OSX editors the mouse does the picking, and on every other
 * platform each touch does. Update runs only while GamePlayManager's static flags say the game has
 * started and is neither paused nor over. It turns pad presses into the apply_gas and apply_brakes
 * latches, which persist across frames, and then turns the latches into a fresh power or brake
 * value. These feed the four WheelColliders reached through wheels: 0 and 1 take steer, 2 and 3
 * always take drive, and each tyre mesh spins from its collider's rpm. Touching a forc-tagged
 * collider sets enginePower to 30 until contact ends, when it drops to 15.
 */
using UnityEngine;
[RequireComponent(typeof(Rigidbody))]

public class CarController : MonoBehaviour
{
	/// <summary>
	/// WheelCollider holders read by GetCollider; at least four entries are needed, indices 0 and 1
	/// steer and 2 and 3 are always driven.
	/// </summary>
	public Transform[] wheels;
	/// <summary>
	/// Two transforms turned about Y to show steering, following either the collider angle or the
	/// device tilt.
	/// </summary>
	public Transform[] frdisks;
	/// <summary>
	/// Wheel meshes spun from collider rpm; entries 4 and 5 are used only when isMoreTyres is set,
	/// and they copy colliders 2 and 3.
	/// </summary>
	public Transform[] tyre;
	GameObject car;
	public Vector3 Center_of_Mass;
	public Vector3 Center_of_Mass_Break ;
	/// <summary>
	/// Multiplier on the ±0.6 drive value; contact with a forc-tagged collider switches it between
	/// 30 and 15.
	/// </summary>
	public float enginePower;
	
	public float power;
	public float brake;
	public float steer;
	/// <summary>
	/// Flipped on each gear pad press together with the pad sprite.
	/// </summary>
	public bool isForwardGear;
	int keypressed =0;
	public GameObject GasPad;
	public GameObject BreakPad;
	public GameObject GearPad;
	public Sprite gearForward;
	public Sprite gearReverse;
	
	public Camera hcamera;
	
	bool front,back;
	private string gearstring ="Forward";
	/// <summary>
	/// Unlike power and brake, these latches are not cleared at the top of Update, so they hold
	/// until a release or the opposite pad clears them.
	/// </summary>
	bool apply_gas,apply_brakes;
	
	bool isPaused;
	
	
	bool animat;
	
	
	CarController carscript;
	
	
	Vector3 v3StartRot;
	Vector2 v2Axis;
	float fStartAngle;
	
	bool flag =false;
	Vector2 lastMousePosition;
	public float totalRotation;
	bool reachedMaxRotation;
	bool isMouseUp;
	
	RuntimePlatform platform;
	
	RaycastHit hitt;
	public int i;
	RaycastHit hit;
	RaycastHit hit2;
	Ray ray;
	bool isGameOver;
	
	WheelHit whit;
	public bool isFourWheelDrive;
	
	public bool isGameStart;
	/// <summary>
	/// Only ever set true in this class.
	/// </summary>
	public static bool isOutSideGameStarted;
	
	public AudioClip sound_carIdle;
	public AudioSource carIdle_audio;
	public float maxSteer= 30;
	public AudioClip crashsound;
	/// <summary>
	/// Overwritten in Start from the steer preference.
	/// </summary>
	public float divider=30;
	
	bool isCollisionEnable = true;
	float timeToCollide;
	Texture2D handleTexture;
	RaycastHit hitinside;
	bool EngineStart=true;
	bool StartTheCar;
	public AudioClip Carignition;
	public GameObject StartTheCarText;
	
	public bool soundPlay = true;
	public bool soundStopFlag = true;
	
	public GameObject hornButton;
	public AudioClip hornSound;
	
	public float Brake;
	
	bool iscollided;
	
	public bool isMoreTyres;

	string previousCollider = string.Empty;
	/// <summary>
	/// Per-frame flag that is true while the gas pad is held; it drives the idle pitch.
	/// </summary>
	bool touchDown;

	public float forceStrength;
	
	/// <summary>
	/// These two alternate, so each switch between gas and brake at speed gives one frame of
	/// braking before drive torque returns.
	/// </summary>
	bool isGoingForward;
	bool isGoingReverse;

	void Start()
	{
		isOutSideGameStarted = true;
		isGameStart = true;
		rigidbody.interpolation=RigidbodyInterpolation.Interpolate;
		// Baseline for the half-second check at the end of Update.
		timeToCollide = Time.timeSinceLevelLoad;
		isCollisionEnable = true;
		iscollided = false;
		// The car is started as it spawns, so the horn sounds from then on.
		EngineStart = false;
		StartTheCar = true;
		// Update re-applies this on every running frame, so later changes to Center_of_Mass also
		// take effect.
		rigidbody.centerOfMass = Center_of_Mass;
		isForwardGear = true; 
		apply_gas =false;
		apply_brakes =false;
		
		platform = Application.platform;
		
		
		
		
		carscript = (CarController)transform.GetComponent("CarController");
		
		flag = false;
		
		// Each pad keeps its screen height and depth but gets a new screen x measured back from
		// the right edge; the gas pad ends up at Screen.width - Utils.getX(70).
		Vector3 padPos = hcamera.WorldToScreenPoint(GasPad.transform.position);
		padPos.x = Screen.width - Utils.getX(70);
		Vector3 worldPadPos = hcamera.ScreenToWorldPoint(padPos);
		GasPad.transform.position = worldPadPos;

		padPos = hcamera.WorldToScreenPoint(BreakPad.transform.position);
		padPos.x = Screen.width - Utils.getX(220);
		worldPadPos = hcamera.ScreenToWorldPoint(padPos);
		BreakPad.transform.position = worldPadPos;
		
		padPos = hcamera.WorldToScreenPoint(GearPad.transform.position);
		padPos.x = Screen.width - Utils.getX(80);
		worldPadPos = hcamera.ScreenToWorldPoint(padPos);
		GearPad.transform.position = worldPadPos;

		// The stored steer value defaults to 15, giving 270 / 15 = 18, and a stored 30 gives 9.
		// This is float division, so a stored 0 gives infinity rather than an exception.
		divider = 270f / PlayerPrefs.GetInt("steer", 15);

		// Any stored value other than 1, including a missing key, means two-wheel drive.
		isFourWheelDrive = PlayerPrefs.GetInt("fourwheeldrive") == 1;
		sound_carIdle = (AudioClip)Resources.Load("Sounds/Car Idle",typeof(AudioClip));
		handleTexture = (Texture2D)Resources.Load("handle",typeof(Texture2D));
		

		// A new AudioSource is added on each Start; its loop begins two seconds later, and Update
		// moves its pitch.
		carIdle_audio = (AudioSource)transform.gameObject.AddComponent("AudioSource");
		carIdle_audio.clip = sound_carIdle;
		carIdle_audio.playOnAwake = false;
		
		carIdle_audio.rolloffMode = AudioRolloffMode.Linear;
		
		
		carIdle_audio.volume = 0.6f;
		carIdle_audio.loop = true;
		
		carIdle_audio.PlayDelayed(2);
	}
	
	/// <summary>
	/// Sets the opposite flag pair from SoundStop, which also halts the idle loop; neither flag is
	/// read in this class.
	/// </summary>
	public void SoundPlayOneTime()
	{
		soundPlay = false;
		soundStopFlag = true;
	}
	
	public void SoundStop()
	{
		carIdle_audio.Stop();
		soundStopFlag = false;
		soundPlay = true;
	}
	
	/// <summary>
	/// Sets only this instance's field, while Update's gate reads GamePlayManager.isGameStarted.
	/// </summary>
	public void isGameStarted(bool started)
	{
		isGameStart = started;
	}
	
	/// <summary>
	/// Resets the gear sprite only; isForwardGear keeps its value.
	/// </summary>
	public void Default()
	{
		GearPad.GetComponent<SpriteRenderer>().sprite  = gearForward;
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape)){

   		}
		
		if(GamePlayManager.isGameStarted && !GamePlayManager.isGamePaused && !GamePlayManager.isGameOvered)
		{
			
			// Default ray from the mouse, replaced by the first touch when there is one; both
			// input branches below recompute it anyway.
			ray = hcamera.ScreenPointToRay( Input.mousePosition );
			
			
			if(Input.touchCount >0 ){
				   ray = hcamera.ScreenPointToRay(Input.GetTouch(0).position);
				}
					
			// Power, brake and pad tilt are reset each frame and rebuilt from the latches below,
			// so a pad stays tilted only while its latch holds.
			rigidbody.centerOfMass = Center_of_Mass;
			
			Center_of_Mass_Break = Center_of_Mass;
			GasPad.transform.localRotation = Quaternion.Euler(0, 0, 0);
			BreakPad.transform.localRotation = Quaternion.Euler(0, 0, 0);
			power =0f;
			brake =0f;
			
			int count = 0;
			Touch touch;
		
			int touchCount = Input.touchCount;
			// On phones, lifting every finger drops both latches even if no Ended phase was seen
			// over a pad.
			if( touchCount ==0 )
			{
				if ( platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer) {
					power =0f;
					brake =0f;
					apply_brakes =false;
					apply_gas =false;
				}
			}
					
			touchDown = false;
			// Only the two editors read the mouse; every other platform takes the touch branch.
			if ( platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor) { 
			
				
				ray = hcamera.ScreenPointToRay( Input.mousePosition );
				if(Physics.Raycast(ray, out hit))	
				{
						// Gas is tested while the button is held, so it re-latches every frame.
						// Brake and gear react only on the press frame, so one click toggles the
						// gear once.
						if(Input.GetMouseButton(0))
						{
							// Start sets EngineStart false, so the horn works in the editor; the
							// touch branch instead tests StartTheCar, which Start sets true.
							if(hit.collider.gameObject == hornButton && !EngineStart){
	           					GetComponent<AudioSource>().PlayOneShot(hornSound);
							}
							
							if(hit.collider.gameObject == GasPad){
	           							
								print(hit.collider.gameObject.name);
								apply_gas =true;
								apply_brakes= false;
								
								touchDown = true;
							}
						}
						
						if(Input.GetMouseButtonDown(0)){
							if(hit.collider.gameObject == BreakPad){
	           							
								print(hit.collider.gameObject.name);
								apply_brakes =true;
								apply_gas= false;
							}
							
							if(hit.collider.gameObject == GearPad){
	           							
								print(hit.collider.gameObject.name);
								if(isForwardGear)
								{
									hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearReverse;
								}
								else
								{
									hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearForward;
								}
								isForwardGear = !isForwardGear;
							}
						}
						
						if(Input.GetMouseButtonUp(0))
						{
							// The ray is cast again on release. Over the gas or brake pad the
							// latches clear here; a release anywhere else clears them below.
							if(Physics.Raycast(ray, out hit))	
							{
								if(hit.collider.gameObject == GasPad ||hit.collider.gameObject == BreakPad){
	           							
									power =0f;brake =0f;
									apply_brakes =false;apply_gas =false;
								}
							}
						}
				}
				// A release anywhere, even off every collider, clears both latches.
				if(Input.GetMouseButtonUp(0))
				{
					power =0f;brake =0f;
					apply_brakes =false;apply_gas =false;
				}

				// When Car is Moving, Engine pitch sound is applied
				if(touchDown)
				{
					// Pitch rises 0.01 per frame while held and stops once past 1.4, so from 1.0
					// it takes 41 frames to reach 1.41. On release it drops 0.02 per frame while
					// above 1.0, settling at about 0.99.
					if(carIdle_audio.pitch <= 1.4f){
					carIdle_audio.pitch += 0.01f;
					}
				}
				else if(!touchDown)
				{
					if(carIdle_audio.pitch> 1.0f){
						carIdle_audio.pitch -= 0.02f;
					}
					else if(carIdle_audio.pitch< 0.0f){

						carIdle_audio.pitch = 0.0f;
					}
				}
				
				
			}
			else{		//	iphone || android
				
				
				count =0;
			
				
				// First pass over each touch: a Began phase over a pad latches it or toggles the
				// gear, and an Ended phase over gas or brake clears both latches. isGameOver, set
				// through SetGameOverWithCrash, stops the scan.
				while(count< touchCount && !isGameOver){
				
					
					  	touch = Input.GetTouch(count);
						
						ray = hcamera.ScreenPointToRay( touch.position );
		
						if(Physics.Raycast(ray, out hit))	
						{
						   
							if(touch.phase == TouchPhase.Began){
								if(hit.collider.gameObject == hornButton && StartTheCar){
	           						GetComponent<AudioSource>().PlayOneShot(hornSound);
								}
								if(hit.collider.gameObject == GasPad){
	           							
									apply_gas =true;
									apply_brakes= false;
									
									touchDown = true;
								}
								
								if(hit.collider.gameObject == BreakPad){
	           							
									apply_brakes =true;
									apply_gas= false;
								}
								
								if(hit.collider.gameObject == GearPad){
	           					
									if(isForwardGear)
									{
										hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearReverse;
									}
									else
									{										hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearForward;
									}
									isForwardGear = !isForwardGear;
								}
							}
							
							if(touch.phase == TouchPhase.Ended){
								
								if(hit.collider.gameObject == GasPad ||hit.collider.gameObject == BreakPad){
	           							
									power =0f;brake =0f;
									apply_brakes =false;apply_gas =false;
								}
								
							}
						
						}
			
						count =count+1;
				}
				// Second pass sets touchDown if any current touch, in any phase, is over the gas
				// pad, and stops at the first hit.
				touchDown = false;
				count = 0;

				while(count< touchCount && !isGameOver){
					touch = Input.GetTouch(count);
						
					ray = hcamera.ScreenPointToRay( touch.position );

					if(Physics.Raycast(ray, out hit))	
					{
						if(hit.collider.gameObject == GasPad)
						{
							touchDown = true;
							break;
						}
					}
					count =count+1;
				}

				// While gas is held the latch is renewed each frame, cancelling a brake latch, but
				// only until pitch passes 1.4. With no touch on gas, power and the gas latch are
				// cleared only while pitch is still at or above 1.0.
				if(carIdle_audio.isPlaying && touchDown)
				{
					if(carIdle_audio.pitch <= 1.4f){
					carIdle_audio.pitch += 0.01f;
					apply_gas =true;
					apply_brakes= false;
					}
				}
				else if(carIdle_audio.isPlaying && !touchDown)
				{
					if( carIdle_audio.pitch >= 1.0f ){
						carIdle_audio.pitch -= 0.02f;
						power =0f;brake =0f;
						apply_gas =false;
					}
				}
			}
		
			if(apply_gas){
				
						
						// Showing UI rotating
						GasPad.transform.localRotation = Quaternion.Euler(30, 0, 0);
						
						// At a squared speed of 10 or more (about 3.16 units per second), when not
						// yet marked forward, one frame gets a brake of 1% of mass (15 for a mass
						// of 1500) and the direction flags flip. Later frames, and any frame below
						// that speed, get drive power.
						if(rigidbody.velocity.sqrMagnitude >= 10 && !isGoingForward){
							brake = rigidbody.mass * 0.01f;
							isGoingReverse = false;
							isGoingForward = true;
						}
						else
						{
							power = 0.6f;
						}
						
						
			}
			else if(apply_brakes){

						BreakPad.transform.localRotation = Quaternion.Euler(30, 0, 0);
						Debug.Log(rigidbody.velocity.sqrMagnitude);

						// Mirrors the gas case: the first braking frame at speed gets 0.5% of mass
						// as brake torque, then power becomes -0.6, which drives backwards. The
						// sign comes only from which pad is latched; isForwardGear is not read
						// here.
						if(rigidbody.velocity.sqrMagnitude >= 10 && !isGoingReverse){
							brake = rigidbody.mass * 0.005f;
							isGoingReverse = true;
							isGoingForward = false;
						}
						else
						{
							power = -0.6f;
						}
						
			}
			
			// For example, 0.6 × 15 gives 9 torque, or 18 while touching a forc-tagged collider.
			power *= enginePower;
			// steer is not changed in this class, so the field's value is applied as it stands.
			GetCollider(0).steerAngle = steer;	// forsteering
			GetCollider(1).steerAngle = steer;
		
			
			// Any brake value wins for the frame: all four wheels brake and wheels 2 and 3 lose
			// drive.
			if(brake >0){
				GetCollider(0).brakeTorque = brake;
				GetCollider(1).brakeTorque = brake;
				GetCollider(2).brakeTorque = brake;
				GetCollider(3).brakeTorque = brake;
				
				
				GetCollider(2).motorTorque = 0f;
				GetCollider(3).motorTorque = 0f;
			}
			else{	
				GetCollider(0).brakeTorque = 0f;
				GetCollider(1).brakeTorque = 0f;
				GetCollider(2).brakeTorque = 0f;
				GetCollider(3).brakeTorque = 0f;

				GetCollider(2).motorTorque = power;
				GetCollider(3).motorTorque = power;
				
				// Wheels 0 and 1 get drive torque only in four-wheel drive.
				if(isFourWheelDrive)
				{
					GetCollider(0).motorTorque = power;
					GetCollider(1).motorTorque = power;
				}
				if(isMoreTyres)
				{
				}
			}
			
			// Steering preference 0 copies the collider angle onto the disks; any other value
			// tilts them by device acceleration, so acceleration.x 0.5 gives 10 degrees.
			if (PlayerPrefs.GetInt("steering") == 0) {
						frdisks[0].localRotation = Quaternion.Euler(0, GetCollider(0).steerAngle, 0);
			            frdisks[1].localRotation = Quaternion.Euler(0, GetCollider(1).steerAngle, 0);

			} else {
				     frdisks[0].localRotation = Quaternion.Euler(0, Input.acceleration.x * 20, 0);
					 frdisks[1].localRotation = Quaternion.Euler(0, Input.acceleration.x * 20, 0);
			}

			// rpm × 6 is degrees per second (360 / 60), so 100 rpm at 60 frames per second turns
			// the mesh 10 degrees a frame.
			tyre[0].Rotate((GetCollider(0).rpm*6) *Time.deltaTime, 0,0);
			tyre[1].Rotate((GetCollider(1).rpm*6) *Time.deltaTime, 0,0);
			tyre[2].Rotate((GetCollider(2).rpm*6) *Time.deltaTime, 0,0);
			tyre[3].Rotate((GetCollider(3).rpm*6) *Time.deltaTime, 0,0);
			
			if(isMoreTyres)
			{
				tyre[4].Rotate((GetCollider(2).rpm*6) *Time.deltaTime, 0,0);
				tyre[5].Rotate((GetCollider(3).rpm*6) *Time.deltaTime, 0,0);
			}
			// Once collisions are disabled, they come back half a second of level time after
			// timeToCollide.
			if(Time.timeSinceLevelLoad - timeToCollide > .5f && !isCollisionEnable)
			{
				isCollisionEnable = true;
			}
		}
	}
	
	
	public void stopAllSounds(){
		
		carIdle_audio.Stop();
	}
	
	/// <summary>
	/// Looks the component up on every call, and Update calls this many times per frame; an entry
	/// in wheels 0 to 3 without a WheelCollider makes the property access throw.
	/// </summary>
	WheelCollider GetCollider(int n)
	{
		return wheels[n].gameObject.GetComponent<WheelCollider>();
	}
	
	/// <summary>
	/// Holds every wheel with a brake torque of 0.9 × mass (900 for a mass of 1000) and cuts drive
	/// whatever val is; the next running Update rewrites all torques.
	/// </summary>
	public void Pause(bool val)
	{
			isPaused =val;
			power =0f; brake =0f;
			apply_brakes =false;apply_gas =false;
			GetCollider(0).brakeTorque = rigidbody.mass *0.9f;
			GetCollider(1).brakeTorque = rigidbody.mass *0.9f;
			GetCollider(2).brakeTorque = rigidbody.mass *0.9f;
			GetCollider(3).brakeTorque = rigidbody.mass *0.9f;
		
			GetCollider(2).motorTorque = 0f;
			GetCollider(3).motorTorque = 0f;
	}
	
	/// <summary>
	/// While true, both touch scans in Update stop.
	/// </summary>
	void SetGameOverWithCrash(bool val)
	{
		isGameOver = val;
	}
	
	void OnCollisionEnter(Collision collision){
		
	}
	
	void OnCollisionStay(Collision collision){
		
		
		// Engine power stays at 30 while in contact with a forc-tagged collider, and leaving it
		// sets 15.
		if(collision.collider.tag == "forc"){
			enginePower = 30;
		}
		
	}
	
	void OnCollisionExit(Collision collision){
		
		if(collision.collider.tag == "forc")
			enginePower = 15;
		
	}
	
	/// <summary>
	/// This and the next two helpers each check only the first touch for one phase, and return
	/// false when there are no touches.
	/// </summary>
	bool isTouchDown()
	{
	 
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
	 		{
		        return true;
		   	}
		}
		return false;
	}
	
	bool isTouchMoved()
	{
	 
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
	 		{
		        return true;
		   	}
		}
		return false;
	}
	
	bool isTouchEnded()
	{
	 
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
	 		{
		        return true;
		   	}
		}
		return false;
	}
}
