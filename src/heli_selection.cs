/*
 * Helicopter picker that shows one object of heli at a time. The left and right buttons step the
 * index and disable themselves at 0 and 3. on_next stores the index under "player", which
 * Cutter_change and level_design read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class heli_selection : MonoBehaviour
{
    public GameObject[] heli;
    int current_index;
    public Button  right;
    public Button left;
    public GameObject loading;
	// Use this for initialization
	void Start () {
        Heyzap.HZIncentivizedAd.Fetch();
        current_index = 0;
        // Relies on every heli entry other than index 0 starting inactive in the scene.
        heli[current_index].SetActive(true);
        left.interactable = false;
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void on_right_button()
    {
        left.interactable = true;
        heli[current_index].SetActive(false);
        current_index++;
        heli[current_index].SetActive(true);
        // 3 is the last index, so this carousel assumes four helicopters.
        if(current_index==3)
        {
            right.interactable = false;
        }
    }
    public void on_left_button()
    {
        right.interactable = true;
        heli[current_index].SetActive(false);
        current_index--;
        heli[current_index].SetActive(true);
        if (current_index == 0)
        {
            left.interactable = false;
        }
    }
    public void on_back_button()
    {
        SceneManager.LoadScene("level_selection");
    }
    public void on_next()
    {
        if( Heyzap.HZIncentivizedAd.IsAvailable())
        {
            Heyzap.HZIncentivizedAd.Show();
        }
        loading.SetActive(true);
        PlayerPrefs.SetInt("player", current_index);
        SceneManager.LoadScene("gameplay");
    }
}
