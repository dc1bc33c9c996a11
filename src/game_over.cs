using UnityEngine;

public class game_over : MonoBehaviour
{
    public GameObject game_over_screen;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void OnTriggerEnter(Collider other)
    {
        // Hitting anything tagged "buildings" freezes time and shows the game-over screen.
        if (other.gameObject.tag == "buildings")
        {
            Time.timeScale = 0;
            game_over_screen.SetActive(true);
        }
    }

}
