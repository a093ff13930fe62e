/*
 * Jitters this transform while PlayerController.shake is set, then puts back its starting
 * rotation. Each shake frame writes random Y and X Euler angles between minRazbros and maxRazbros.
 * It counts frames up to timeEnd and then clears the shared shake flag itself. The reset runs only
 * once shake and all three jump flags are false.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
	public float minRazbros = 0.1f;
    public float maxRazbros = 1f;

    public int timeEnd = 6;
    private int timeStart = 0;

    private Quaternion startRotation;

    void Start()
    {
        startRotation = transform.rotation;
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerController.shake)
        {
                // The count is in frames, not seconds, so with timeEnd 6 a shake lasts six Update
                // calls at any frame rate.
                if (timeStart < timeEnd)
                {
                    float randomX = Random.Range(minRazbros, maxRazbros);
                    float randomY = Random.Range(minRazbros, maxRazbros);


                    // Angles are assigned, not added, so each frame replaces the last offset
                    // instead of piling up rotation.
                    Vector3 tempY = transform.localRotation.eulerAngles;
                    tempY.y = randomY;
                    transform.localRotation = Quaternion.Euler(tempY);

                    Vector3 temp = transform.localRotation.eulerAngles;
                    temp.x = randomX;
                    transform.localRotation = Quaternion.Euler(temp);

                    timeStart++;
                }
                else
                {
                    PlayerController.shake = false;
                }            
        }

       

        if (!PlayerController.shake && PlayerController.jump1 == false && PlayerController.jump2 == false && PlayerController.jump3 == false)
        {
            transform.rotation = startRotation;
            // The counter is zeroed here rather than when the shake ends, so while any jump flag
            // stays set a new shake gets no fresh count.
            timeStart = 0;
        }
        
    }
}
