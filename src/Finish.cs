/*
 * Acts as the finish-line trigger that ends a round. Start clears the shared GameController flags
 * for the newly loaded scene and hides both fountain objects. A Player or Enemy collider that
 * enters sets the win or lose flag, stops the game and shows the fountains. GameController.Update
 * then reads these flags to show the result.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Finish : MonoBehaviour
{
    public GameObject Fontaun1;
    public GameObject Fontaun2;


    // Start is called before the first frame update
    void Start()
    {
        GameController.finishGameWin = false;
        GameController.finishGameLose = false;
        GameController.startGame = false;
        Fontaun1.SetActive(false);
        Fontaun2.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            GameController.finishGameWin = true;
            GameController.startGame = false;
            Fontaun1.SetActive(true);
            Fontaun2.SetActive(true);

        }
        // This is not else-if, so if a player and an enemy both enter, both flags end up set and
        // GameController shows both result texts.
        if (other.tag == "Enemy")
        {
            Debug.Log(1);
            GameController.finishGameLose = true;
            GameController.startGame = false;
            Fontaun1.SetActive(true);
            Fontaun2.SetActive(true);
        }
    }
}
