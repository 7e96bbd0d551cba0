/*
 * Turns the object about its Y axis each frame from two on-screen touch controls: touchMove
 * supplies a direction and touchDragRotate a drag delta. A right drag eases the turn through a
 * Lerp. A left drag applies it directly. OnGUI always draws the drag control, and draws the move
 * pad only while the static hideNavigator is false, which Start sets to true.
 */
using UnityEngine;

public class MovementScript : MonoBehaviour {


	public TouchScreenVal touchMove;
	public TouchScreenVal touchDragRotate;
	[HideInInspector]
	public Vector2 touchDir = Vector2.zero;
	[HideInInspector]
	public Vector2 touchRotate = Vector2.zero;

    float moveMobile;
    float moveRightMobile;

    float move;
    float moveRight;
    bool moveForward;

    public LayerMask layerMasking;

    bool walk;

    public AudioClip whatThe;
    public GUISkin guiSkin;
    bool idleAnimation;

    Animator anim;

    float speedLerp;
    float stopLerp;
    float stopLerp2;
    float speedLerp2;

    bool oneTime;
    bool oneTime2;
	float RotateValue;

	public static bool hideNavigator;

	// Use this for initialization
	void Start () {
      
        hideNavigator = true;
        speedLerp = 0;
        speedLerp2 =1;
        stopLerp2 =-0.2f;
        stopLerp = 0;
        oneTime = true;
        oneTime2 = true;
        idleAnimation =true;
            move = 4f;
            moveRight = 25f;
            moveMobile = 7f;
            moveRightMobile=0.2f;
            moveForward = true;
            walk = true;

	}

    /// <summary>
    /// Awake runs before Start, so the Animator exists before any other script's Start reads it.
    /// </summary>
    void Awake()
    {
        anim = GetComponent<Animator>();
        anim.SetFloat("Direction", -1f);
        anim.SetFloat("Speed", -1f);
    }

	// Update is called once per frame
	void Update () {

		touchDir = touchMove.OnTouchDirection(false);
		touchRotate = touchDragRotate.OnDragDirection(true);

		if(touchRotate.x >0){
			sensitivity = 0.3f;
			// Target turn is 25·dt·(touchDir.x + 0.05·drag x). With touchDir.x 0 and drag x 10, it
			// is 12.5·dt. RotateValue keeps its old value between right drags.
			RotateValue = Mathf.Lerp(RotateValue,Time.deltaTime * 25 * (touchDir.x + touchRotate.x*0.05f),2*Time.deltaTime);
			gameObject.transform.Rotate(0,RotateValue,0);
		}
			
		if(touchRotate.x <0){
			sensitivity = 0.3f;
			gameObject.transform.Rotate(0,Time.deltaTime * 25 * (touchDir.x + touchRotate.x*0.05f),0);
		}
     
    }



	void OnGUI() {

		if(!hideNavigator){
			touchMove.DrawMove();
		}
		touchDragRotate.Draw ();


	}


  

	[HideInInspector]
	private int enemies;

	float sensitivity;
}
