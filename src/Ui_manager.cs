/*
 * Runs the in-level UI: pause, resume, restart, menu, next level and an objective popup. Start
 * restores time, pre-fetches a rewarded ad, sets the objective text for the selected level and
 * schedules the popup. Pause and the popup stop time with timeScale 0 until on_resume or on_okay
 * sets it back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Ui_manager : MonoBehaviour
{
    public  GameObject pause_screen;
    public GameObject objective_screen;
    public Text objective;
    int level_no;
    // Use this for initialization
    void Start()
    {
        // timeScale carries across scene loads, so a restart from a paused or finished level would
        // otherwise stay frozen.
        Time.timeScale = 1;
        Heyzap.HZIncentivizedAd.Fetch();
        level_no = PlayerPrefs.GetInt("selected_level");
        assign_text();
        // Invoke counts game time, so the popup shows after one second of play.
        Invoke("activate_screen", 1);
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void on_pause_button()
    {
        Time.timeScale = 0;
        pause_screen.SetActive(true);
    }
    public void on_resume()
    {
        pause_screen.SetActive(false);
        Time.timeScale = 1;
    }
    public void on_restart()
    {
        Heyzap.HZInterstitialAd.Show();
        SceneManager.LoadScene("gameplay");
    }
    public void on_menu()
    {
        SceneManager.LoadScene("main_menu");
    }
    public void on_next()
    {
        if (Heyzap.HZIncentivizedAd.IsAvailable())
        {
            Heyzap.HZIncentivizedAd.Show();
        }
        // Advances the stored level and reloads the same gameplay scene, whose scripts read
        // selected_level in Start.
        PlayerPrefs.SetInt("selected_level", PlayerPrefs.GetInt("selected_level") + 1);
        SceneManager.LoadScene("gameplay");
    }
    public void assign_text()
    {
        // Levels 0, 2 and 4 are bush levels, and 1 and 3 are tree levels. Any other index keeps
        // the text set in the scene.
        if(level_no==0||level_no==2||level_no==4)
        {
            objective.text = "Cut the Bushes from the Trees With the help of Cutter Within Highlighted Aera";
        }
        if(level_no==1||level_no==3)
        {
            objective.text = "Pick the Trees Trunk and Dumped into Given Destination";
        }
    }
    public void activate_screen()
    {
        Time.timeScale = 0;
        objective_screen.SetActive(true);
    }
    public void on_okay()
    {
        Time.timeScale = 1;
        objective_screen.SetActive(false);
    }
}
