/*
 * Mirrors the current stage's level flags onto alert objects: every frame it looks up the stage
 * from the GameManager on the same GameObject and shows or hides one alert per flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AlertManager : MonoBehaviour
{

    private GameManager gamemanager;
    /// <summary>
    /// Needs at least four entries, in the order enemies, hazards, thin ice, wiggle, since Update
    /// indexes slots 0 to 3.
    /// </summary>
    public GameObject[] alerts;

    // Use this for initialization
    void Awake ()
    {
        gamemanager = GetComponent<GameManager>();
    }
	
	// Update is called once per frame
	void Update ()
    {


        if (gamemanager.levels[gamemanager.getStage()].Enemies == true)
        {
            setActive(0, true);
        }
        else
        {
            setActive(0, false);
        }

        if (gamemanager.levels[gamemanager.getStage()].Hazards == true)
        {
            setActive(1, true);
        }
        else
        {
            setActive(1, false);
        }

        if (gamemanager.levels[gamemanager.getStage()].thinIce == true)
        {
            setActive(2, true);
        }
        else
        {
            setActive(2, false);
        }
        if (gamemanager.levels[gamemanager.getStage()].wiggle == true)
        {
            setActive(3, true);
        }
        else
        {
            setActive(3, false);
        }
    }

    private void setActive (int _index, bool _switch)
    {
        alerts[_index].SetActive(_switch);
    }

}
