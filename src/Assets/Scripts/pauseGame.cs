/*
 * Toggles a slow-motion pause with R. While paused with the referenced player airborne, time scale
 * shrinks by 5% per frame and snaps to 0 at 0.01, about 90 frames from 1. Unpausing restarts from
 * 0.01 and doubles each frame up to 1.
 */
using UnityEngine;

public class pauseGame : MonoBehaviour
{
    private bool pause;
    public PlayerMovement playerMovement;


    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            

            if (pause == false)
            {
                
                pause = true;
            }
            else
            {
                pause = false;
                
                Time.timeScale = .01f;
            }

            
        }
        

        if (pause == true && playerMovement.CheckIfGrounded() == false)
        {
            
            if (Time.timeScale > .01)
            {
                Time.timeScale *= .95f;
            }
            if (Time.timeScale <= .01)
            {
                Time.timeScale = 0;

            }

        }
        if (pause == false)
        {
            if (Time.timeScale < 1)
            {
                Time.timeScale *= 2;
            }
            if (Time.timeScale > 1)
            {
                Time.timeScale = 1;
            }
        }
        
    }

    
}
