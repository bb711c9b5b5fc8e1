/*
 * Plays an animal's attack and death animations and counts its kill toward the level's win.
 * StartDeath does its work once per instance: it fires "Death", hides children 2 to 4, destroys
 * the object after three seconds and, for a matching scene and name, bumps the shared static kill
 * counter, ending the game as a win once that equals the UIController's killsInLevel. StartAttack
 * sets the "Attack" bool only from the "idle" state, and StopAttack clears it.
 */
using UnityEngine;

public class Lion : MonoBehaviour
{

    public Animator lionAnime;
    void Start()
    {
	
    }
	
    /// <summary>
    /// Cleared on the first StartDeath so later calls do nothing, which keeps one animal from
    /// adding to the kill counter twice.
    /// </summary>
    private bool dieOnce = true;
    void Update()
    {

    }

    public void StartDeath()
    {
        if (dieOnce)
        {
            dieOnce = false;
            lionAnime.SetTrigger("Death");
            // Child indexes are fixed, so the object needs at least five children or GetChild
            // throws.
            transform.GetChild(2).gameObject.SetActive(false);
            transform.GetChild(3).gameObject.SetActive(false);
            transform.GetChild(4).gameObject.SetActive(false);
            Destroy(gameObject, 3f);
			
            // Only the named animal counts in each scene; for example in Level8 both RHINOCEROS
            // and LION count, while a LION dying in Level3 adds nothing.
            if (Application.loadedLevelName == "Level2" && transform.name == "LION")
            {
                ReducePowerPlayer.killCounter++;
                Transform uiController = GameObject.Find("UIController").transform;
                // The test is equality, so the win fires on the kill that brings the counter
                // exactly to killsInLevel, e.g. the third kill when killsInLevel is 3.
                if (uiController.GetComponent<UITriger>().killsInLevel == ReducePowerPlayer.killCounter)
                {
                    // The "gameOver" preference is written before GameOver is called, so the
                    // result is already stored when it runs.
                    PlayerPrefs.SetString("gameOver", "win");
                    uiController.GetComponent<UITriger>().GameOver();
                }
				
            }
            else if (Application.loadedLevelName == "Level3" && transform.name == "Gorilla")
            {
                ReducePowerPlayer.killCounter++;
                Transform uiController = GameObject.Find("UIController").transform;
                if (uiController.GetComponent<UITriger>().killsInLevel == ReducePowerPlayer.killCounter)
                {
                    PlayerPrefs.SetString("gameOver", "win");
                    uiController.GetComponent<UITriger>().GameOver();
                }
				
            }
            else if (Application.loadedLevelName == "Level4" && transform.name == "FOX")
            {
                ReducePowerPlayer.killCounter++;
                Transform uiController = GameObject.Find("UIController").transform;
                if (uiController.GetComponent<UITriger>().killsInLevel == ReducePowerPlayer.killCounter)
                {
                    PlayerPrefs.SetString("gameOver", "win");
                    uiController.GetComponent<UITriger>().GameOver();
                }
				
            }
            else if (Application.loadedLevelName == "Level6" && transform.name == "RHINOCEROS")
            {
                ReducePowerPlayer.killCounter++;
                Transform uiController = GameObject.Find("UIController").transform;
                if (uiController.GetComponent<UITriger>().killsInLevel == ReducePowerPlayer.killCounter)
                {
                    PlayerPrefs.SetString("gameOver", "win");
                    uiController.GetComponent<UITriger>().GameOver();
                }
				
            }
            else if (Application.loadedLevelName == "Level8" && (transform.name == "RHINOCEROS" || transform.name == "LION"))
            {
                ReducePowerPlayer.killCounter++;
                Transform uiController = GameObject.Find("UIController").transform;
                if (uiController.GetComponent<UITriger>().killsInLevel == ReducePowerPlayer.killCounter)
                {
                    PlayerPrefs.SetString("gameOver", "win");
                    uiController.GetComponent<UITriger>().GameOver();
                }
				
            }
            
            else if (Application.loadedLevelName == "Level9" && transform.name == "Gorilla")
            {

                ReducePowerPlayer.killCounter++;
                Transform uiController = GameObject.Find("UIController").transform;
                if (uiController.GetComponent<UITriger>().killsInLevel == ReducePowerPlayer.killCounter)
                {
                    PlayerPrefs.SetString("gameOver", "win");
                    uiController.GetComponent<UITriger>().GameOver();
                }
				
            }

        }
		
    }

    public void StartAttack()
    {
        // Attack is set only from "idle" on layer 0, so calls made while another state is playing
        // change nothing.
        if (lionAnime.GetCurrentAnimatorStateInfo(0).IsName("idle"))
        {
            lionAnime.SetBool("Attack", true);
        }
    }

    public void StopAttack()
    {
        lionAnime.SetBool("Attack", false);
    }
}
