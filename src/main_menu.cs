/*
 * Main menu. Start resets time, starts the ad SDK and pre-fetches a rewarded ad. Play opens level
 * selection, and exit shows a confirm screen whose yes button quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class main_menu : MonoBehaviour
{
    public GameObject exit_screen;
	// Use this for initialization
	void Start () {
        // Restores time, since screens that lead here can leave timeScale at 0.
        Time.timeScale = 1;
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
        Heyzap.HZIncentivizedAd.Fetch();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void Gamelink(string str)
    {
        // Opens whatever URL the UI event passes in.
        Application.OpenURL(str);
    }
    public void on_play()
    {
        SceneManager.LoadScene("level_selection");
    }
    public void on_exit()
    {
        if (Heyzap.HZIncentivizedAd.IsAvailable())
        {
            Heyzap.HZIncentivizedAd.Show();
        }
        // Exit only shows the confirm screen. on_yes quits, and on_no hides the screen again.
        exit_screen.SetActive(true);
    }
    public void on_yes()
    {
        Application.Quit();
    }
    public void on_no()
    {
        exit_screen.SetActive(false);
    }


}
