/*
 * Each frame it checks the A and B buttons under both input names. A reloads the active scene by
 * its name, and B loads the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameReset : MonoBehaviour
{
    void Awake()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetButtonDown("A Button") || Input.GetButtonDown("A Button2"))
        {
            PlayAgain();

        }
        if (Input.GetButtonDown("B Button") || Input.GetButtonDown("B Button2"))
        {
            ReturnToMenu();
        }
    }

    void ReturnToMenu()
    {
        SceneManager.LoadScene(1);
    }
    void PlayAgain()
    {
        // Loading the active scene again by name restarts it from its saved state.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
