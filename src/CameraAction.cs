using UnityEngine;

public class CameraAction : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Animator>().SetBool("isStart", false);
    }

    public void setStart() {
        // The flag is set only once, though GameManager calls this every frame.
        if(!GetComponent<Animator>().GetBool("isStart")) {
            GetComponent<Animator>().SetBool("isStart", true);
        }
    }
}
