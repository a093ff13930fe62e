/*
 * Moves a vehicle along the waypoints of a MovementPass and rolls it over after a side crash.
 * Start builds an iterator over the path and snaps to the first point. While
 * GameController.startGame is set and the vehicle is alive, Update steps toward the current point,
 * eases rotation toward it, and advances when close enough. A trigger tagged rightCollision or
 * leftCollision sets a crash flag, which rolls the body 2 degrees per frame past a limit, then
 * marks it dead and stops both wheels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FollowPath : MonoBehaviour
{
    private Rigidbody Rb;
    public float rotateObjectZ;

    private bool nextPath;

    private int movementDirection = 1;
    private int movingTo = 0;

    public MovementPass MyPath;

    private float speed = 10f;
    private float maxDistance = 0.1f;

    IEnumerator<Transform> pointPath;

    public bool crashRight;
    public bool crashLeft;
    public bool die;

    public GameObject wheel1;
    public GameObject wheel2;

    // Start is called before the first frame update
    void Start()
    {
        Rb = gameObject.GetComponent<Rigidbody>();
        if (MyPath == null)
        {
            return;
        }
        pointPath = GetNextPathPoint();
        // MoveNext must run once before Current is read. With a null or empty PathElements the
        // iterator yields nothing, Current stays null, and Update returns early every frame.
        pointPath.MoveNext();
        if (pointPath.Current == null)
        {
            return;
        }
        transform.position = pointPath.Current.position;
    }

    // Update is called once per frame
    void Update()
    {

        rotateObjectZ = gameObject.transform.eulerAngles.z;
        if (pointPath == null || pointPath.Current == null)
        {
            return;
        }
        if(GameController.startGame && !die)
        { 
        transform.position = Vector3.MoveTowards(transform.position, pointPath.Current.position, Time.deltaTime * speed);
        Rb.velocity = new Vector3(-speed, 0, 0);
        if (!crashRight && !crashLeft)
        {
        // The turn is at most speed*5 = 50 degrees per second, and it is skipped during a crash so
        // the roll is not undone.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, pointPath.Current.rotation, Time.deltaTime * speed * 5);
        }



        // Comparing squared lengths avoids a square root: the iterator advances when sqrMagnitude
        // is below 0.1*0.1 = 0.01.
        if ((transform.position - pointPath.Current.position).sqrMagnitude < maxDistance * maxDistance)
        {
            pointPath.MoveNext();
        }
        }

        if (crashRight)
        {
            // eulerAngles.z lies in [0,360), so a right roll goes 0, 358, 356… and dies once z
            // reaches 284, about 38 frames. The == 0 test lets the first step start from upright,
            // since 0 > 284 is false.
            if (rotateObjectZ > 284 || rotateObjectZ == 0)
            {
                gameObject.transform.Rotate(0f, 0f, -2);
            }
            else
            {
                die = true;

                wheel1.GetComponent<RotateWeel>().stop = true;
                wheel2.GetComponent<RotateWeel>().stop = true;
            }
        }
        if (crashLeft)
        {
            // This mirrors the right case: z climbs 2 per frame from 0, and the body dies once z
            // reaches 76.
            if (rotateObjectZ < 76 || rotateObjectZ == 0)
            {
                gameObject.transform.Rotate(0f, 0f, 2);
            }
            else
            {
                die = true;

                wheel1.GetComponent<RotateWeel>().stop = true;
                wheel2.GetComponent<RotateWeel>().stop = true;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "rightCollision")
        {
            crashRight = true;      
        }
        if (other.tag == "leftCollision")
        {
            crashLeft = true;
        }
    }


    public IEnumerator<Transform> GetNextPathPoint()
    {
        if (MyPath.GetComponent<MovementPass>().PathElements == null || MyPath.GetComponent<MovementPass>().PathElements.Length < 1)
        {
            yield break;
        }

        while (true)
        {
            // PathElements is fetched afresh on every step, so edits to the array show up at the
            // next yield.
            yield return MyPath.GetComponent<MovementPass>().PathElements[movingTo];

            // A path of a single point keeps yielding index 0 forever.
            if (MyPath.GetComponent<MovementPass>().PathElements.Length != 1)
            {
                if (movingTo <= 0)
                {
                    movementDirection = 1;
                }
                else if (movingTo >= MyPath.GetComponent<MovementPass>().PathElements.Length - 1)
                {
                    // At the last index the direction becomes 0, not -1, so the final waypoint is
                    // yielded again and again and the vehicle stays there instead of turning back.
                    movementDirection = 0;                    
                    nextPath = true;
                }

                movingTo += movementDirection;

                
            }
        }
    }
}
