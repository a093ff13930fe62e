/*
 * Moves a Rigidbody player toward negative X each frame once GameController.startGame is set, and
 * lets a one-finger horizontal drag shift it along Z while tilting the wheel object. Trigger hits
 * with tagged objects set the static jump flags, fire Animator triggers, hide the touched object,
 * or freeze the body and flag a loss. Update reads the jump flags to decide whether to set
 * velocity and whether to recentre the wheel. A frame counter flags a loss when the player stops
 * advancing.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float speedForward = 30f;
    public float speedSideWay = 20f;
    private float speedDown = 10f;
    Rigidbody Rb;
    float rotateWheel;
    public GameObject wheel;
    /// <summary>
    /// Static, so every PlayerController shares one value; it is set on a Building hit and nothing
    /// here clears it.
    /// </summary>
    public static bool shake;
    Vector3 pointPosition;
    float pointStartMove;
    float pointSpeed;
    bool putOn;
    float screenW;
    float rotatePlayer;
    public float checkPos;
    public float time1;
    /// <summary>
    /// Counted in frames, not seconds, so the stall timeout depends on frame rate.
    /// </summary>
    public float timeWait = 200;
    public float checkPosX;
    public float checkPosY;
    public float checkPosZ;
    public GameObject cameraPos;
    public bool check;
    private Animator animate;
    public static bool jump1;
    public static bool jump2;
    public static bool jump3;
    // Start is called before the first frame update
    void Start()
    {
  
        animate = GetComponent<Animator>();
        checkPosX = transform.rotation.x;
        checkPos = 0;
        time1 = 0;
        Rb = GetComponent<Rigidbody>();
        screenW = Screen.width / 2f;
        
    }
    private void OnTriggerEnter(Collider other)
    {
        // Clearing all jump flags lets Update override velocity and recentre the wheel again.
        if (other.tag == "Building")
        {
            jump1 = false;
            jump2 = false;
            jump3 = false;
            shake = true;
            other.gameObject.SetActive(false);
        }
        if (other.tag == "GameOver")
        {
            // Freezing rotation and Y keeps the body from tipping or falling once the game is
            // lost; Finish applies the same freeze without flagging a loss.
            GameController.finishGameLose = true;
            Rb.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionY;
        }
        if (other.tag == "Finish")
        {
            Rb.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezePositionY;
            
        }
        if (other.tag == "jump1")
        {
            
            animate.SetTrigger("jump1");
            jump1 = true;
                        other.gameObject.SetActive(false);
        }
        if (other.tag == "jump2")
        {
            
            
            animate.SetTrigger("jump2");
            jump2 = true;
            // Only jump2 sets check, and nothing in this class resets it.
            check = true;
                        other.gameObject.SetActive(false);
        }
        if (other.tag == "jump3")
        {
            
            animate.SetTrigger("jump3");
            jump3 = true;
                        other.gameObject.SetActive(false);
        }
    }
    // Update is called once per frame
    void Update()
    {
        rotateWheel = wheel.transform.eulerAngles.y;
        if (GameController.startGame == true)
        {
            // time1 resets only on frames where X dropped since the last frame; otherwise it grows
            // by one each frame, and at timeWait (200 by default) the loss flag is set.
            if(transform.position.x < checkPos)
            {
                time1 = 0;
            }
            checkPos = transform.position.x;
            if (transform.position.x == checkPos)
            {
                time1 = time1 + 1;
                if(time1 >= timeWait)
                {
                   GameController.finishGameLose = true;
                }
            }
            

            if (Input.touchCount > 0)
            {
                Touch screenTouch = Input.GetTouch(0);
                pointPosition = new Vector3(screenTouch.position.x, 0, 0);
                if (screenTouch.phase == TouchPhase.Began)
                {
                    putOn = true;
                    pointStartMove = pointPosition.x;
                }
                // Only putOn is conditional here: the steering blocks below run on every touch
                // frame, but an Ended touch has just cleared putOn, so it does not steer.
                if (screenTouch.phase == TouchPhase.Ended)
                    putOn = false;
                    if (putOn && pointPosition.x < pointStartMove)
                    {
                        // Dragging 60 px left gives pointSpeed 60, rotatePlayer -2 and a Z shift
                        // of 60 / (20 * 100) = 0.03 per frame, with the wheel set to Z -92 only
                        // while its Y angle stays above 250.
                        pointSpeed = pointStartMove - pointPosition.x;
                    rotatePlayer = pointSpeed / - 30f;
                    transform.position -= new Vector3(0, 0, pointSpeed / (speedSideWay * 100));
                          if (rotateWheel > 250)
                          wheel.transform.rotation = Quaternion.Euler(-90f, 0, -90 + rotatePlayer);
                            
                             
                    }
                    if (putOn && pointPosition.x > pointStartMove )
                    {
                        pointSpeed = pointPosition.x - pointStartMove;
                    rotatePlayer = pointSpeed / 30f;
                    transform.position += new Vector3(0, 0, pointSpeed / (speedSideWay * 100));
                         if (rotateWheel < 290)
                         wheel.transform.rotation = Quaternion.Euler(-90f, 0, -90 + rotatePlayer);
                           
                        
                             
                    }
            }
            if (putOn == false)
            {
                // With no touch and no jump, the wheel eases back toward 270 by one degree per
                // frame.
                if (!jump1 && !jump2 && !jump3)
                {
                    if (Mathf.Round(rotateWheel) > 270)
                    {
                        wheel.transform.Rotate(0, 0, -1);
                    }
                    if (Mathf.Round(rotateWheel) < 270)
                    {
                        wheel.transform.Rotate(0, 0, 1);
                    }

                }
            }
            // During jump1 or jump3, velocity is left alone so physics and animation carry the
            // body; otherwise it is forced to (-30, -10, 0) with the defaults every frame.
            if (jump1 || jump3)
            {

            }
            else
            {
                Rb.velocity = new Vector3(-speedForward, -speedDown, 0);
            }
        }
    }
}
