using UnityEngine;
using UnityEngine.SceneManagement;

public class Myinsert : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Needs Constant.instance set by an earlier Awake, or this throws.
        Constant.instance.openInsert(0);
    }
}
