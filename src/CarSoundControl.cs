/*
 * Drives the player car's own speed value, engine pitch, brake lights, gamepad vibration, cockpit
 * gauges and goal logic each frame. Awake and Start resolve scene objects by tag or name.
 * GetComponent is then called on most of these results, so a missing camera, canvas, manager, sky
 * or rain object throws in Start. Update reads speed and RPM from RCC_SceneManager's active
 * vehicle for the dashboard, and it changes the separate speed field through Accel and Brake from
 * raw input. Trigger and collision callbacks send hazards, pickups, checkpoints and goal crossings
 * to GameManager and SoundManager, and gate goals through the lapOK, raceOK and carGoal flags.
 */
using UnityEngine;
using UnityEngine.UI;
using XInputDotNetPure;

public class CarSoundControl : MonoBehaviour {

	float accelCounter;
	
	GameObject carCamera;

	GameObject soundManager;
	SoundManager soundM;

	AudioSource run_audio;

	GameObject gameManager;
	GameManager manager;

	int scoreCount;
	bool scoreGet;

	GameObject skybox;
	SkyBox skyB;

	GameObject carWindowAudio;
	GameObject carWindow;

	GameObject BGM;

	GameObject decoy;
	Animator anim;
	Animator anim2;
	GameObject fireWorks;

	GameObject hurricane;
	GameObject hurricane2;

	/// <summary>
	/// Local yaw in degrees, sampled in every Update. The goal triggers read it to decide which way
	/// the car faces.
	/// </summary>
	float carRotation;
	/// <summary>
	/// Set when the car enters the goal facing the wrong way, and cleared when it leaves facing the
	/// counted way. While it is set, further goal entries are not counted.
	/// </summary>
	bool carGoal;
	/// <summary>
	/// Rises by 70 per second for each held accelerate input and is capped at 700. Braking resets
	/// it to 0. Certain bands of it turn vibration on.
	/// </summary>
	float speedCounter;

	bool carLightOn;
	public GameObject carLight1;
	Light cLight1;
	public GameObject carLight2;
	Light cLight2;
	
	GameObject mainCamera;

	GameObject steeringWheel;
	Animator anim3;

	GameObject player;

	GameObject player2;

	GameObject steeringWheel2;
	Animator anim4;

	GameObject player3;

	GameObject player4;

	GameObject steeringWheel4;
	Animator anim6;

	float kmh;

	GameObject txtSpeed;
	GameObject txtSpeed3;
	GameObject txtSpeed4;
	GameObject txtRpm;

	GameObject rccCanvas;
	RCC_DashboardInputs rccDI;
	GameObject speedNeedle;
	float speedNeedleRotation;

	AudioListener audioListen;
	AudioListener audioListen2;
	Camera mainC;

	GameObject soundManager2;
	SoundManager2 soundMT;

	GameObject player1;

	GameObject steeringWheel3;
	Animator anim5;

	GameObject speedNeedle2;

	GameObject backLight1;
	GameObject backLight2;
	GameObject backLight3;
	GameObject backLight4;

	GameObject rpmNeedle4;
	GameObject rpmNeedle1;
	GameObject rpmNeedle2;
	GameObject rpmNeedle3;
	float RPMNeedleRotation;

	GameObject speedNeedle3;

	GameObject backLight5;

	GameObject steeringWheel5;
	Animator anim7;

	GameObject player5;

	GameObject txtSpeed2;
	
	GameObject windowDummy;

	TrackPoint trackP;

	GameObject subCamera;

	bool turboOK;

	UnityEngine.UI.Slider turboSlider;

	public bool check1On = false;
	public bool check2On = false;

	/// <summary>
	/// Set when the car leaves the Goal trigger with lapOK, or through RaceOK. Entering the goal
	/// clears it, so at most one goal counts per pass.
	/// </summary>
	public bool raceOK = false;

	public AudioClip runSound;
	public float min_rate;
	/// <summary>
	/// This script's own speed, separate from the RCC vehicle speed shown on the gauges. Update
	/// caps it at 600 and Brake floors it at 0. It sets engine pitch and gates scoring.
	/// </summary>
	public float speed;

	RCC_CarControllerV3 forTurbo;

	bool lapOK;
	bool lapOnce;
	bool damageOnce;

	[SerializeField]
	float width = 6000f;

	[SerializeField]
	private int model_num = 3;

	[SerializeField]
	private float turboStock = 100;

	public float max_rate = 3f;

	/// <summary>
	/// Takes the first object tagged Player1, then Player2, and so on up to Player5. The field
	/// stays null if none of them exists.
	/// </summary>
	void Awake()
	{
		player = GameObject.FindGameObjectWithTag ("Player1");
		if(player == null)
		{
			player = GameObject.FindGameObjectWithTag ("Player2");
		}

		if(player == null)
		{
			player = GameObject.FindGameObjectWithTag ("Player3");
		}

		if(player == null)
		{
			player = GameObject.FindGameObjectWithTag ("Player4");
		}

		if(player == null)
		{
			player = GameObject.FindGameObjectWithTag ("Player5");
		}

		forTurbo = GetComponent<RCC_CarControllerV3> ();

		trackP = GetComponent<TrackPoint> ();

		// When ModeSelect.getB() returns 1, the TrackPoint component is switched off for this car.
		if (ModeSelect.getB() == 1) {
			trackP.enabled = false;
		}
	}
		
	void Start()
	{
		txtSpeed3 = GameObject.Find ("txtSpeed3");
		txtSpeed4 = GameObject.Find ("txtSpeed4");

		subCamera = GameObject.FindGameObjectWithTag ("SubCamera");

		audioListen2 = subCamera.GetComponent<AudioListener> ();

		windowDummy = GameObject.Find ("WindowDummy");

		txtSpeed2 = GameObject.Find ("txtSpeed2");

		backLight1 = GameObject.Find ("BackLight1");
		backLight2 = GameObject.Find ("BackLight2");
		backLight3 = GameObject.Find ("BackLight3");
		backLight4 = GameObject.Find ("BackLight4");
		backLight5 = GameObject.Find ("BackLight5");
		// Brake lights start off. Update turns them on only while the brake branch runs.
		if (backLight1 != null) {
			backLight1.SetActive (false);
		}
		if (backLight2 != null) {
			backLight2.SetActive (false);
		}
		if (backLight3 != null) {
			backLight3.SetActive (false);
		}
		if (backLight4 != null) {
			backLight4.SetActive (false);
		}

		soundManager2 = GameObject.Find ("SoundManager2");
		soundMT = soundManager2.GetComponent<SoundManager2> ();

		speedNeedle = GameObject.Find ("SpeedNeedle");
		speedNeedle2 = GameObject.Find ("SpeedNeedle2");
		speedNeedle3 = GameObject.Find ("SpeedNeedle3");

		rpmNeedle1 = GameObject.Find ("RPMNeedle1");
		rpmNeedle2 = GameObject.Find ("RPMNeedle2");
		rpmNeedle3 = GameObject.Find ("RPMNeedle3");
		rpmNeedle4 = GameObject.Find ("RPMNeedle4");

		rccCanvas = GameObject.Find ("RCCCanvas");

		rccDI = rccCanvas.GetComponent<RCC_DashboardInputs> ();

		txtSpeed = GameObject.Find ("txtSpeed");
		txtRpm = GameObject.Find ("txtRPM");


		// Only the PlayerN tags present in the scene give non-null fields here. Update uses them
		// to pick which cockpit's needles, texts and wheel to drive.
		player5 = GameObject.FindGameObjectWithTag ("Player5");

		player4 = GameObject.FindGameObjectWithTag ("Player4");

		player3 = GameObject.FindGameObjectWithTag ("Player3");

		player2 = GameObject.FindGameObjectWithTag ("Player2");

		player1 = GameObject.FindGameObjectWithTag ("Player1");

		steeringWheel = GameObject.Find ("SteeringWheel");
		steeringWheel2 = GameObject.Find ("SteeringWheel2");
		steeringWheel3 = GameObject.Find ("SteeringWheel3");
		steeringWheel4 = GameObject.Find ("SteeringWheel4");
		steeringWheel5 = GameObject.Find ("SteeringWheel5");

		// Each Animator is fetched only if its wheel exists, so anim3 to anim7 may stay null.
		if(steeringWheel3 != null)
		{
			anim5 = steeringWheel3.GetComponent<Animator> ();
		}

		if(steeringWheel != null)
		{
			anim3 = steeringWheel.GetComponent<Animator> ();
		}

		if(steeringWheel2 != null)
		{
			anim4 = steeringWheel2.GetComponent<Animator> ();
		}

		if(steeringWheel4 != null)
		{
			anim6 = steeringWheel4.GetComponent<Animator> ();
		}

		if(steeringWheel5 != null)
		{
			anim7 = steeringWheel5.GetComponent<Animator> ();
		}

		mainCamera = GameObject.Find ("Main Camera");

		mainC = mainCamera.GetComponent<Camera> ();

		cLight1 = carLight1.GetComponent<Light>();
		cLight2 = carLight2.GetComponent<Light>();

		// Starts with both gamepad motors off.
		PlayVibration(false);

		decoy = GameObject.Find("Decoy");
		if(decoy != null)
		{
			anim = decoy.GetComponent<Animator>();
		}

		anim2 = GetComponent<Animator>();

		BGM = GameObject.Find ("BGM");
		// Found while still active, because GameObject.Find skips inactive objects. It then stays
		// hidden until the weather choice below.
		BGM.SetActive (false);

		carWindow = GameObject.Find ("Car_Window_Rain");
		carWindowAudio = GameObject.Find ("Car_Window_Rain_Audio");
		// The rain window objects are looked up before being hidden, for the same reason as BGM.
		carWindow.SetActive (false);
		carWindowAudio.SetActive (false);
		skybox = GameObject.Find ("SkyBox");
		skyB = skybox.GetComponent<SkyBox>();

		soundManager = GameObject.Find ("SoundManager");
		soundM = soundManager.GetComponent<SoundManager> ();

		gameManager = GameObject.Find ("GameManager");
		manager = gameManager.GetComponent<GameManager> ();

		run_audio = GetComponent<AudioSource>();
		run_audio.clip = runSound;

		audioListen = mainCamera.GetComponent<AudioListener> ();

		// SkyBox.rnd values 0 and 1 start the wiper animation and show the rain-on-window objects.
		// Any other value plays BGM instead. anim must be non-null here, so a Decoy object is
		// needed.
		if(skyB.rnd == 0 || skyB.rnd == 1)
		{
			anim.SetBool("Wiper",true);
			carWindow.SetActive (true);
			carWindowAudio.SetActive (true);
		}
		else
		{
			anim.SetBool("Wiper",false);
			BGM.SetActive (true);
		}
	}

	void Update()
	{
		// This local shadows the player field. It is null until RCC registers an active vehicle,
		// and kmh then keeps its last value.
		RCC_CarControllerV3 player = RCC_SceneManager.Instance.activePlayerVehicle;
		if(player != null)
		{
			kmh = RCC_SceneManager.Instance.activePlayerVehicle.speed;
		}

		if(player1 != null && player != null)
		{
			// The needle angle is engine RPM divided by 50, applied as a negative z rotation. For
			// example, 4000 RPM gives -80 degrees.
			RPMNeedleRotation = RCC_SceneManager.Instance.activePlayerVehicle.engineRPM / 50f;

			rpmNeedle1.transform.eulerAngles = new Vector3(rpmNeedle1.transform.eulerAngles.x, rpmNeedle1.transform.eulerAngles.y, -RPMNeedleRotation);

			// The speed needle turns one degree per unit of RCC speed, so a speed of 120 sets z to
			// -120.
			speedNeedleRotation = RCC_SceneManager.Instance.activePlayerVehicle.speed;
			speedNeedle2.transform.eulerAngles = new Vector3(speedNeedle2.transform.eulerAngles.x, speedNeedle2.transform.eulerAngles.y, -speedNeedleRotation);

			if(speedNeedle2.transform.eulerAngles.z < 0f)
			{
				speedNeedle2.transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0f);
			}
		}
		if(player2 != null && player != null)
		{
			RPMNeedleRotation = RCC_SceneManager.Instance.activePlayerVehicle.engineRPM / 50f;
			rpmNeedle2.transform.eulerAngles = new Vector3(rpmNeedle2.transform.eulerAngles.x, rpmNeedle2.transform.eulerAngles.y, -RPMNeedleRotation);

			speedNeedleRotation = RCC_SceneManager.Instance.activePlayerVehicle.speed;
			speedNeedle.transform.eulerAngles = new Vector3(speedNeedle.transform.eulerAngles.x, speedNeedle.transform.eulerAngles.y, -speedNeedleRotation);

			// The displayed figure is speed minus a tenth, floored. For example, 100 shows 90 and
			// 55 shows 49.
			txtSpeed.GetComponent<Text>().text = (Mathf.FloorToInt(kmh-kmh/10)).ToString();
		}
		if(player3 != null && player != null)
		{
			RPMNeedleRotation = RCC_SceneManager.Instance.activePlayerVehicle.engineRPM / 50f;
			rpmNeedle3.transform.eulerAngles = new Vector3(rpmNeedle3.transform.eulerAngles.x, rpmNeedle3.transform.eulerAngles.y, -RPMNeedleRotation);
		}
		if(player4 != null && player != null)
		{
			RPMNeedleRotation = RCC_SceneManager.Instance.activePlayerVehicle.engineRPM / 50f;
			rpmNeedle4.transform.eulerAngles = new Vector3(rpmNeedle4.transform.eulerAngles.x, rpmNeedle4.transform.eulerAngles.y, -RPMNeedleRotation);

			speedNeedleRotation = RCC_SceneManager.Instance.activePlayerVehicle.speed;
			speedNeedle3.transform.eulerAngles = new Vector3(speedNeedle3.transform.eulerAngles.x, speedNeedle3.transform.eulerAngles.y, -speedNeedleRotation);

			txtSpeed3.GetComponent<Text>().text = (Mathf.FloorToInt(kmh-kmh/10)).ToString();
			txtSpeed4.GetComponent<Text>().text = (Mathf.FloorToInt(kmh-kmh/10)).ToString();
		}
		if(player5 != null && player != null)
		{
			txtSpeed2.GetComponent<Text>().text = (Mathf.FloorToInt(kmh-kmh/10)).ToString();
		}

		//cameraChanger
		if (((Input.GetKeyDown (KeyCode.Joystick1Button2) && mainCamera.activeSelf && manager.gameOver == false) || (Input.GetKeyDown ("v") && mainCamera.activeSelf && manager.gameOver == false)))
		{
			// Pad button 2 or the V key swaps the main camera and its audio listener together.
			// This happens only while the main camera object is active and the game is not over.
			mainC.enabled = !mainC.enabled;
			audioListen.enabled = !audioListen.enabled;
		}

		if (mainC.enabled)
		{
			windowDummy.SetActive(true);
		}
		else
		{
			windowDummy.SetActive(false);
		}

		if (mainC.enabled)
		{
			// The sub camera listener is kept opposite to the main camera, so whichever view
			// renders also hears the scene.
			audioListen2.enabled = false;
		}
		else
		{
			audioListen2.enabled = true;
		}

		if (speedCounter > 700)
		{
			speedCounter = 700;
		}

		// Vibration is on while speedCounter is strictly inside 0–150, 350–400 or 600–650. With
		// one input held from zero at 70 per second, that is the first 2.1 s, then 5–5.7 s and
		// 8.6–9.3 s. The brake branch below can force it back on in the same frame.
		if((speedCounter > 0 && speedCounter < 150) || (speedCounter > 350 && speedCounter < 400) || (speedCounter > 600 && speedCounter < 650))
		{
			PlayVibration(true);
		}
		else
		{
			PlayVibration(false);
		}

		// The raw horizontal axis feeds the Blend parameter of this car's Animator.
		anim2.SetFloat("Blend" , Input.GetAxisRaw ("Horizontal"));

		// Each cockpit drives its own wheel: Player1 uses SteeringWheel3, Player2 SteeringWheel,
		// Player3 SteeringWheel2, Player4 SteeringWheel4 and Player5 SteeringWheel5. The matching
		// Animator must exist, or this throws.
		if(player1 != null)
		{
			anim5.SetFloat("Blend" , Input.GetAxisRaw ("Horizontal"));
		}
		if(player2 != null)
		{
			anim3.SetFloat("Blend" , Input.GetAxisRaw ("Horizontal"));
		}
		if(player3 != null)
		{
			anim4.SetFloat("Blend" , Input.GetAxisRaw ("Horizontal"));
		}
		if(player4 != null)
		{
			anim6.SetFloat("Blend" , Input.GetAxisRaw ("Horizontal"));
		}
		if(player5 != null)
		{
			anim7.SetFloat("Blend" , Input.GetAxisRaw ("Horizontal"));
		}

		carRotation = gameObject.transform.localEulerAngles.y;

		//Engine Sound
		min_rate = Mathf.Clamp(min_rate, 0, max_rate);
		// These clamps keep 0 <= min_rate <= max_rate <= 5, so the Lerp range below is ordered.
		max_rate = Mathf.Clamp(max_rate, min_rate, 5.0f);

		// rate is speed divided by 840, and Lerp clamps it to 0–1. With min_rate 0 and max_rate 3,
		// a speed of 300 gives rate 0.357 and pitch about 1.07. The 600 cap reaches about 0.71 of
		// the range.
		float rate = speed / 150f / 5.6f;

		run_audio.pitch = Mathf.Lerp(min_rate, max_rate, rate);

		// While held at the cap, ScoreUp fires when the remaining time rounds down to a multiple
		// of 50; scoreGet keeps it to once until the time leaves that value.
		if(speed > 600)
		{
			speed = 600;
			scoreCount++;
			if(Mathf.FloorToInt(manager.timeRemain % 50) == 0 && scoreGet == false)
			{
				scoreGet = true;
				manager.ScoreUp();
			}
			else if(Mathf.FloorToInt(manager.timeRemain % 50) != 0)
			{
				scoreGet = false;
			}
		}

		// A positive trigger axis and a positive vertical axis each call Accel. With both held,
		// speed and speedCounter rise twice per frame.
		if (Input.GetAxisRaw ("L_R_Trigger") > 0)
		{
			if (backLight1 != null)
			{
				backLight1.SetActive (false);
			}
			if (backLight2 != null)
			{
				backLight2.SetActive (false);
			}
			if (backLight3 != null)
			{
				backLight3.SetActive (false);
			}
			if (backLight4 != null)
			{
				backLight4.SetActive (false);
			}
			if (backLight5 != null)
			{
				backLight5.SetActive (false);
			}

            Accel();

			speedCounter = speedCounter + 70 * Time.deltaTime;
		}
		if (Input.GetAxisRaw ("Vertical") > 0)
		{
			if (backLight1 != null)
			{
				backLight1.SetActive (false);
			}
			if (backLight2 != null)
			{
				backLight2.SetActive (false);
			}
			if (backLight3 != null)
			{
				backLight3.SetActive (false);
			}
			if (backLight4 != null)
			{
				backLight4.SetActive (false);
			}
			if (backLight5 != null)
			{
				backLight5.SetActive (false);
			}

            Accel();

			speedCounter = speedCounter + 70 * Time.deltaTime;
		}
		// With the trigger and the stick released and speed above zero this branch brakes every
		// frame, so the car coasts down by 5 per frame.
		if ((Input.GetAxisRaw ("L_R_Trigger") < 0 || (Input.GetAxisRaw ("L_R_Trigger") == 0 && Input.GetAxisRaw ("Vertical") <= 0 && speed > 0)))
		{
			if (backLight1 != null)
			{
				backLight1.SetActive (true);
			}
			if (backLight2 != null)
			{
				backLight2.SetActive (true);
			}
			if (backLight3 != null)
			{
				backLight3.SetActive (true);
			}
			if (backLight4 != null)
			{
				backLight4.SetActive (true);
			}
			if (backLight5 != null)
			{
				backLight5.SetActive (true);
			}

            // Braking resets speedCounter and forces vibration on, whatever the bands above chose.
            Brake ();

			speedCounter = 0;
			PlayVibration(true);

		}
		else
		{
			if (backLight1 != null)
			{
				backLight1.SetActive (false);
			}
			if (backLight2 != null)
			{
				backLight2.SetActive (false);
			}
			if (backLight3 != null)
			{
				backLight3.SetActive (false);
			}
			if (backLight4 != null)
			{
				backLight4.SetActive (false);
			}
			if (backLight5 != null)
			{
				backLight5.SetActive (false);
			}
		}

		// While raceOK is set, pad button 3 or F ends the game through manager.GameOver. The
		// weather visuals are also re-applied every frame unless CareerMode.getC() returns 3.
		if (raceOK == true)
		{
			if (Input.GetKeyDown (KeyCode.Joystick1Button3) && raceOK == true || Input.GetKeyDown("f") && raceOK == true)
			{
				manager.GameOver ();
			}
			if(CareerMode.getC() != 3)
			{
				if(skyB.rnd == 0 || skyB.rnd == 1)
				{
					anim.SetBool("Wiper",true);
					carWindow.SetActive (true);
					carWindowAudio.SetActive (true);
				}
				else
				{
					anim.SetBool("Wiper",false);
					BGM.SetActive (true);
				}
			}
		}
		
	}

    /// <summary>
    /// Adds per call, not per second: 0.2 below 50, then 3. At 60 fps, reaching 50 takes 250 calls
    /// (about 4 s), and going from 50 to 600 takes about 184 more calls (about 3 s). Each call also
    /// sets the engine source volume to zero.
    /// </summary>
    void Accel()
    {
		accelCounter = accelCounter + 1;

		if(speed < 50)
        {
			run_audio.volume = 0.0f;
            speed = speed + 0.2f;
		}
		else
        {
			run_audio.volume = 0.0f;
            speed = speed + 3f;
		}
    }

	/// <summary>
	/// Subtracts 5 per call and floors at 0, playing the brake sound each time. Stop plays only on
	/// the call that would go negative. For example, from 12 the speed goes 7, 2, then 0 with Stop.
	/// </summary>
	void Brake()
	{
		soundM.Brake();
		speed = speed - 5f;
		if (speed < 0)
		{
			soundM.Stop();
			speed = 0;
		}
    }

	/// <summary>
	/// Clears only this script's speed and stops the engine source. The RCC vehicle is not touched.
	/// </summary>
	public void SpeedZero()
	{
		speed = 0;
		run_audio.Stop ();
	}

	void OnTriggerEnter(Collider other)
	{
		// Fire costs time and stays in place. A tornado also costs time but is destroyed, and a
		// crate adds time and is destroyed.
		if (other.gameObject.tag == "Fire")
		{
			soundM.Damage();
			manager.TimeLoss();
		}

		if (other.gameObject.tag == "Crate")
		{
			soundM.ItemGet();
			manager.TimeUp ();
			Destroy (other.gameObject);
		}

		if (other.gameObject.tag == "tornado")
		{
			soundM.Damage();
			manager.TimeLoss ();
			Destroy (other.gameObject);
		}

		// Checkpoints set their flag and have the manager remove the matching wall. A counted goal
		// clears check1On or check2On depending on direction.
		if(other.gameObject.tag == "Check1")
		{
			check1On = true;
			manager.Wall1Vanish ();
		}

		if(other.gameObject.tag == "Check2")
		{
			check2On = true;
			manager.Wall2Vanish ();
		}

		// A goal counts only with both raceOK and lapOK set. raceOK is cleared at once, so the car
		// has to leave the trigger before another goal can count.
		if (other.gameObject.tag == "Goal" && raceOK == true && lapOK == true)
		{
			raceOK = false;
			// manager.CarAngle() picks the counted direction. With false, yaw near 0 counts and
			// the goal raises wall 1. With true, yaw between 90 and 270 counts and wall 2 is
			// raised. A wrong-way entry sets carGoal instead.
			if (manager.CarAngle() == false)
			{
				// localEulerAngles.y lies between 0 and 360, so the car counts as facing forward
				// under 90 degrees or, through the minus-360 form, over 270.
				if ((carRotation < 90 && carRotation > -90 && carGoal == false) || (carRotation - 360 < 90 && carRotation - 360 > -90 && carGoal == false))
				{
					manager.Goal ();
					manager.Wall1On ();
					check1On = false;
				}
				else
				{
					carGoal = true;
				}
			}
			if (manager.CarAngle() == true)
			{
				// Yaw is taken strictly between 90 and 270. For example, 180 counts, while 90 or
				// 270 exactly set carGoal.
				if (carRotation > 90 && carRotation < 270 && carGoal == false)
				{
					manager.Goal ();
					manager.Wall2On ();
					check2On = false;
				}
				else
				{
					carGoal = true;
				}
			}
		}
	}

	/// <summary>
	/// Invoked 0.6 s after a Stop hit to re-arm damageOnce.
	/// </summary>
	void DamageDelay()
	{
		damageOnce = false;
	}

	void OnTriggerExit(Collider other)
	{
		int cMode = ModeSelect.getA();

		// Leaving a Lap trigger while ModeSelect.getA() is 1 arms lapOK, adds a lap and sets the
		// goal. lapOnce is never cleared in this class, so this happens once.
		if (other.gameObject.tag == "Lap" && lapOnce == false && cMode == 1)
		{
			lapOK = true;
			lapOnce = true;
			manager.LapPlus ();
			manager.GoalSet ();
		}

		// Plays damage, stops all linear and angular motion, and destroys the trigger's
		// grandparent, so the trigger must sit two levels below it. damageOnce blocks repeats for
		// 0.6 s.
		if (other.gameObject.tag == "Stop" && damageOnce == false)
		{
			damageOnce = true;
			soundM.Damage();
			Rigidbody carRb = GetComponent<Rigidbody> ();
			carRb.velocity = Vector3.zero;
			carRb.angularVelocity = Vector3.zero;
			Destroy (other.gameObject.transform.parent.gameObject.transform.parent.gameObject);
			Invoke ("DamageDelay", 0.6f);
		}

		// Leaving the goal with lapOK re-arms raceOK. If a wrong-way entry set carGoal and the car
		// now faces the counted way, carGoal is cleared so the next entry can count.
		if (other.gameObject.tag == "Goal" && lapOK == true)
		{
			if (manager.CarAngle () == false)
			{
				if ((carRotation < 90 && carRotation > -90 && carGoal == true) || (carRotation - 360 < 90 && carRotation - 360 > -90 && carGoal == true))
				{
					carGoal = false;
				}
			}
			if (manager.CarAngle () == true)
			{
				if (carRotation > 90 && carRotation < 270 && carGoal == true)
				{
					carGoal = false;
				}
			}
			raceOK = true;
		}
	}
		
	public void PlayVibration(bool i_enabled)
	{
		const float HAPTIC = 0.05f;

		// Pad one gets 0.05 on both motors when enabled, otherwise 0. Update sets it on every
		// frame.
		GamePad.SetVibration(PlayerIndex.One, i_enabled ? HAPTIC : 0f, i_enabled ? HAPTIC : 0f);
	}


	void OnCollisionEnter(Collision collision)
	{
		// Every new contact with a Border or an AICar costs time and plays the SoundManager2
		// damage sound.
		if (collision.gameObject.tag == "Border" || collision.gameObject.tag == "AICar")
		{
			soundMT.CarDamage ();
			manager.TimeLoss ();
		}
	
	}

	void TurboFull()
	{
		turboStock = 100;
		turboSlider.value = turboStock;
	}

	public void TurboOn()
	{
		turboOK = true;
	}

	public void RaceOK()
	{
		raceOK = true;
	}

	public void LapOK()
	{
		lapOK = true;
	}
}
