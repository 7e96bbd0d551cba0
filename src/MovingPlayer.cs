/*
 * Moves the player between the playerPoints waypoints with a NavMeshAgent. Q, E, the static
 * keyCodeE flag or the on-screen arrows pick the target by setting counterPoints to 0 or 1. While
 * more than one unit away, it sets HeroCamera to Orbit, eases the camera distance and height, and
 * disables ChangetoMilitary, plus AirStrikeRandom in Level5. On arrival it restores ThirdPerson,
 * re-enables those components, turns toward the Gangster at the same index, and freezes the
 * rigidbody's position. oneTime limits the arrival steps to once per trip, and StopRotation ends
 * the turn a second later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MovingPlayer : MonoBehaviour {

    Animator anim;
    /// <summary>
    /// Needs at least two entries, because counterPoints can be 1.
    /// </summary>
    public Transform[] playerPoints;

    bool oneTime;
    public GameObject[] pointtoLook;
    public TouchScreenVal GrenadeBlow;
    public bool lerp;
	[HideInInspector]
	bool stopRotating;
    /// <summary>
    /// When true, OnGUI shows the left button, which targets point 1. When false, it shows the
    /// right button, which targets point 0.
    /// </summary>
    public static bool leftRight;
 
    NavMeshAgent agent;

    public float distance;
	[HideInInspector]
    public int counterPoints;
	[HideInInspector]
    GameObject cameraMafia;
    public GameObject insCamera;

    /// <summary>
    /// Other scripts can set keyCodeE to request a move to point 0. The E branch clears it once
    /// used.
    /// </summary>
    public static bool keyCodeE;
    public static bool keyCodeQ;
    public GUISkin guiSkin;
    // Use this for initialization
    void Start () {
        leftRight =true;
        keyCodeE = false;
        keyCodeQ = false;
        anim = GetComponent<Animator>();
        counterPoints = 0;
        oneTime = true;
        lerp = true;
		stopRotating = true;
       agent = GetComponent<NavMeshAgent>();
        cameraMafia = GameObject.FindGameObjectWithTag("MafiaCamera");

    }

	/// <summary>
	/// Called by name through Invoke one second after arrival. It stops the Slerp toward the
	/// gangster.
	/// </summary>
	void StopRotation(){
		stopRotating = false;
	}
	
	// Update is called once per frame
	void Update () {

        // The arrival branch indexes this array with counterPoints, so at least counterPoints + 1
        // Gangster-tagged objects must exist by then.
        GameObject[] gangster = GameObject.FindGameObjectsWithTag("Gangster");
      
        // If Q and E are pressed in the same frame, Q wins because of the else-if.
        if (Input.GetKeyDown(KeyCode.Q)  )
        {
            counterPoints =1;
            Debug.Log("EnterPressed");
            lerp = false;
            oneTime = true;
            leftRight = false;
            // Assigning FreezeRotation replaces the FreezePosition set on arrival, so the body can
            // move again.
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
			stopRotating = true;

        }

        else if ((Input.GetKeyDown(KeyCode.E) || keyCodeE== true)  )
        {
            counterPoints = 0;
            oneTime = true;
            lerp = false;
            leftRight = true;
            gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
			stopRotating = true;
            keyCodeE = false;

        }


        // OnGUI also reads this value to decide whether to draw the arrows.
        distance = Vector3.Distance(transform.position, playerPoints[counterPoints].position);

        if (distance > 1f)
        {
            GetComponent<ChangetoMilitary>().enabled = false;
            
                GetComponent<HeroCamera>().camState = HeroCamera.CameraState.Orbit;
				if(Application.loadedLevelName == "Level5"){
					GetComponent<AirStrikeRandom>().enabled = false;
				}
                // The Lerp covers smoothDeltaTime·2 of the remaining gap each frame. At 60 fps
                // that is about 3 percent toward 4 per frame.
                GetComponent<HeroCamera>().desDist = Mathf.Lerp(GetComponent<HeroCamera>().desDist, 4, Time.smoothDeltaTime * 2f);
                GetComponent<HeroCamera>().heroHeight = Mathf.Lerp(GetComponent<HeroCamera>().heroHeight, 1.5f, Time.smoothDeltaTime * 2f);
                HeroCamera.stopRotating = false;
                stopRotating = true;
                oneTime = true;
                anim.SetFloat("Speed", 0.33f);
                anim.SetFloat("Direction", -1f);
                // The destination is set again every frame while away.
                agent.SetDestination(playerPoints[counterPoints].transform.position);
            
            

           
            // lerp starts true and snaps facing with LookAt. Any switch sets it to false, after
            // which facing eases at rate 3. Only Start sets it back to true.
            if (lerp == true)
            {
                
                transform.LookAt(playerPoints[counterPoints].position);
                anim.SetFloat("Speed", 0.33f);
                anim.SetFloat("Direction", -1f);

            }
            else
            {
              
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(playerPoints[counterPoints].position - transform.position), Time.smoothDeltaTime * 3f);
            }




        }
        else
        {
            GetComponent<ChangetoMilitary>().enabled = true;
            GetComponent<HeroCamera>().camState = HeroCamera.CameraState.ThirdPerson;
			if(Application.loadedLevelName == "Level5"){
				GetComponent<AirStrikeRandom>().enabled = true;
			}
            HeroCamera.stopRotating = true;
			if(stopRotating){
					// Turns toward the gangster at a faster rate, 8, until StopRotation clears
					// stopRotating.
					transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(gangster[counterPoints].transform.position - transform.position), Time.smoothDeltaTime * 8f);
			}
            // Travel sets oneTime back to true, so this block runs once for each arrival.
            if (oneTime == true)
            {
				Invoke("StopRotation",1f);
				// In Level4 the position stays unfrozen. Every other scene freezes it.
				if(Application.loadedLevelName == "Level4"){
					Debug.Log("here");
				}else{
                gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
				}
                anim.SetFloat("Speed", -1f);
                oneTime = false;
            }
        }

       
    }
	void OnGUI(){
       
        // The arrows only appear after arrival and while MenuManager.gameOver is false.
        if (distance <= 1f && MenuManager.gameOver == false)
        {
            if (leftRight == true)
            {
                // Left-edge button: 8 percent of screen width wide and 25 percent of height tall,
                // starting 40 percent down. guiSkin needs at least four customStyles.
                if (GUI.Button(new Rect(Screen.width * 0.0f, Screen.height * 0.4f, Screen.width * 0.08f, Screen.height * 0.25f), string.Empty,guiSkin.customStyles[2]))
                {
                    // Repeats the Q branch. The E-side button below repeats the E branch, except
                    // that it leaves keyCodeE untouched.
                    counterPoints = 1;
                    Debug.Log("EnterPressed");
                    lerp = false;
                    oneTime = true;
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;

                    stopRotating = true;
                    leftRight = false;
                }

            }
            else
            {
                if (GUI.Button(new Rect(Screen.width * 0.92f, Screen.height * 0.4f, Screen.width * 0.08f, Screen.height * 0.25f),string.Empty,guiSkin.customStyles[3]))
                {
                    counterPoints = 0;
                    oneTime = true;
                    lerp = false;
                    leftRight = true;
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;

                    stopRotating = true;

                }
            }
        }
        

       


    }



}
