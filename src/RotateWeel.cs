using UnityEngine;

public class RotateWeel : MonoBehaviour
{
    public bool stop;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(GameController.startGame == true && stop == false)
        {
            // Spins the wheel 10 degrees a frame on X until stop is set.
            transform.Rotate(10f, 0, 0);

        }

        

    }


}
