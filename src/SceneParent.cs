/*
 * Keeps a static Instance that each Awake overwrites, so the most recently awakened copy wins.
 * Load swaps in a scene in Single mode unless it is already loaded, and Unload removes it only
 * when it is loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneParent : MonoBehaviour
{
    public static SceneParent Instance { get; set; }
    void Awake()
    {
        SceneParent.Instance= this;
    }
    void Start()
    {
        
    }
 
  
    public void Load( string sceneName ) {
        //Loading a scene/level
        if( !SceneManager.GetSceneByName( sceneName ).isLoaded )
            SceneManager.LoadSceneAsync( sceneName, LoadSceneMode.Single );
    }
 
    //For unloading scenes/levels
    public void Unload( string sceneName ) {
        //Unloading a scene/level
        if( SceneManager.GetSceneByName( sceneName ).isLoaded )
            SceneManager.UnloadSceneAsync( sceneName );
    }
   
}
