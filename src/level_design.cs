/*
 * Sets up the gameplay scene for the stored level and player, then polls for the win condition.
 * Start reads both values, and level_designing turns on that level's objects before polling begins
 * every 0.01 seconds. Bush levels 0, 2 and 4 need 18, 120 and 170 cut bushes. Tree levels 1 and 3
 * need 1 and 4 drops. The once field lets level completion run a single time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class level_design : MonoBehaviour
{
    public int level_no;
    public GameObject level_complete_screen;
    public GameObject[] lines;
    public GameObject[] cutter;
    public GameObject cutter_change_button;
    public int player_no;
    public GameObject destination;
    public GameObject[] trees;
    public GameObject treebar;
    public bool once=true;
    // Use this for initialization
    void Start () {
        player_no= PlayerPrefs.GetInt("player");
        level_no = PlayerPrefs.GetInt("selected_level");
        
        level_designing();
        // The first poll runs after level_designing, so the level is already set up. The repeat
        // uses game time and stops advancing while timeScale is 0.
        InvokeRepeating("level_condition_checking", 0.01f, 0.01f);

    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void level_condition_checking()
    {
        // once stops the completion screen and the unlock from repeating on later polls.
        if (level_no == 0 && once)//bush count for level1
        {
            if (count_cut_bushes.bush_count >= 18)
            {
                level_complete_conditions();
                once = false;
            }

        }
        if(level_no==1 && once)
        {
            // The drop count is static and is reset by destiantion_trigger on scene start.
            if(destiantion_trigger.tree_drop_count>=1)
            {
                level_complete_conditions();
                once = false;
            }
        }
        if(level_no==2 && once)
        {
            {
                if (count_cut_bushes.bush_count >= 120)
                {
                    level_complete_conditions();
                    once = false;
                }

            }
        }
        if (level_no == 3 && once)
        {
            if (destiantion_trigger.tree_drop_count >= 4)
            {
                level_complete_conditions();
                once = false;
            }
        }
        if (level_no == 4 && once)
        {
            {
                if (count_cut_bushes.bush_count >=170)
                {
                    // The order differs from the other branches, but level_complete_conditions
                    // never reads once, so either order works.
                    once = false;
                    level_complete_conditions();
                    
                }
              
            }
        }
    }
    /// <summary>
    /// The unlock rises only when the finished level equals unlocked_level. With unlocked_level 2,
    /// finishing level 2 stores 3, and replaying level 1 leaves it at 2.
    /// </summary>
    public void level_complete_conditions()
    {
        Time.timeScale = 0;
        
        level_complete_screen.SetActive(true);
        if(level_no==PlayerPrefs.GetInt("unlocked_level"))
        {
            PlayerPrefs.SetInt("unlocked_level", PlayerPrefs.GetInt("unlocked_level") + 1);
        }


    }
    /// <summary>
    /// The cutter layout: indices 0 to 3 are each player's cutting tool and 4 to 7 are each
    /// player's picking tool. Level 0 shows cutter[player_no] and hides cutter[player_no + 4].
    /// </summary>
    public void level_designing()
    {
        if (level_no == 0)
        {
            treebar.SetActive(true);
            // Bush levels turn on more lines objects as they go. Level 0 uses index 2, level 2
            // adds index 1, and level 4 turns on all three.
            lines[2].SetActive(true);
            if (player_no == 0)
            {
                cutter[0].SetActive(true);
                cutter[4].SetActive(false);
            }
            if (player_no == 1)
            {
                cutter[1].SetActive(true);
                cutter[5].SetActive(false);
            }
            if (player_no == 2)
            {
                cutter[2].SetActive(true);
                cutter[6].SetActive(false);
            }
            if (player_no == 3)
            {
                cutter[3].SetActive(true);
                cutter[7].SetActive(false);
            }


        }
        if (level_no == 1)
        {
            treebar.SetActive(false);
            // Tree levels hide the fill bar and the cutter change button, and they swap to the
            // picking tool.
            cutter_change_button.SetActive(false);
            if (player_no == 0)
            {
                cutter[0].SetActive(false);
                cutter[4].SetActive(true);
            }
            if (player_no == 1)
            {
                cutter[1].SetActive(false);
                cutter[5].SetActive(true);
            }
            if (player_no == 2)
            {
                cutter[2].SetActive(false);
                cutter[6].SetActive(true);
            }
            if (player_no == 3)
            {
                cutter[3].SetActive(false);
                cutter[7].SetActive(true);
                Debug.Log("coming");
            }
            destination.SetActive(true);
            // One tree is shown, matching this level's target of one drop.
            trees[0].SetActive(true);
        }
        if (level_no == 2)
        {
            treebar.SetActive(true);
            lines[2].SetActive(true);
            lines[1].SetActive(true);
           
            // Levels 2 and 4 only show the cutting tool. The 4 to 7 entries keep their scene
            // state.
            if (player_no == 0)
            {
                cutter[0].SetActive(true);
            }
            if (player_no == 1)
            {
                cutter[1].SetActive(true);
            }
            if (player_no == 2)
            {
                cutter[2].SetActive(true);
            }
            if (player_no == 3)
            {
                cutter[3].SetActive(true);
            }
        }
        if (level_no == 3)
        {
            treebar.SetActive(false);
            cutter_change_button.SetActive(false);
            if (player_no == 0)
            {
                cutter[0].SetActive(false);
                cutter[4].SetActive(true);
            }
            if (player_no == 1)
            {
                cutter[1].SetActive(false);
                cutter[5].SetActive(true);
            }
            if (player_no == 2)
            {
                cutter[2].SetActive(false);
                cutter[6].SetActive(true);
            }
            if (player_no == 3)
            {
                cutter[3].SetActive(false);
                cutter[7].SetActive(true);
            }
            destination.SetActive(true);
            // Four trees are shown, matching the target of four drops on level 3.
            trees[0].SetActive(true);
            trees[1].SetActive(true);
            trees[2].SetActive(true);
            trees[3].SetActive(true);

        }
        if (level_no == 4)
        {
            treebar.SetActive(true);
            lines[0].SetActive(true);
            lines[1].SetActive(true);
            lines[2].SetActive(true);
            if (player_no == 0)
            {
                cutter[0].SetActive(true);
            }
            if (player_no == 1)
            {
                cutter[1].SetActive(true);
            }
            if (player_no == 2)
            {
                cutter[2].SetActive(true);
            }
            if (player_no == 3)
            {
                cutter[3].SetActive(true);
            }


        }
    }
}
