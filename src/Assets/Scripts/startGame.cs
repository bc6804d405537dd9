using UnityEngine;
using UnityEngine.SceneManagement;

public class startGame : MonoBehaviour
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            // Loads by name, so a scene called Level1 must be in the build settings.
            SceneManager.LoadScene("Level1");
        }
    }
}
