using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class level_selection : MonoBehaviour
{
    public  GameObject[] locks_image;
    public GameObject next_button;
    // Use this for initialization
    void Start () {
         Heyzap.HZIncentivizedAd.Fetch();

        level_unlocking();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
   public void level_unlocking()
    {
        // The loop is inclusive because unlocked_level is the highest playable index. With 0, the
        // default when unset, level 0 opens; with 2, levels 0 to 2 open. Finishing the last level
        // sets it past the last lock, so the loop stops at the end of the array.
        for(int c=0;c<=PlayerPrefs.GetInt("unlocked_level")&&c<locks_image.Length;c++)
        {
            locks_image[c].SetActive (false);
        }
    }
    public void on_level_select(int i)
    {
        Heyzap.HZInterstitialAd.Show();
        PlayerPrefs.SetInt("selected_level", i);
        // Next stays hidden until a level is picked, so selected_level is always set before
        // helicopter selection.
        next_button.SetActive(true);
    }
    public void on_back_button()
    {
        SceneManager.LoadScene("main_menu");
    }
    public void on_next()
    {
        SceneManager.LoadScene("heli_selection");
    }
}
