/*
 * Marks one bush as cut. The bush must be hit by the cutter while count_cut_bushes.once reports
 * the cutter inside the area. On that hit it gains a box collider and a rigidbody, adds one to the
 * shared total, and advances the fill bar.
 */
using UnityEngine;
using UnityEngine.UI;
public class adding_component : MonoBehaviour
{
    public Image fillimage;
    public float  fillvalue;
    public bool once=true;
	// Use this for initialization
	void Start () {
        // Each step is one over the level's bush target in level_design, so at 18 cuts on level 0
        // the bar reaches 18 × 1/18 = 1. Other levels add whatever fillvalue already holds.
        if(PlayerPrefs.GetInt("selected_level")==0)
        {
            Debug.Log("hello");
            fillvalue =  1.0f / 18.0f;
        }
        else if(PlayerPrefs.GetInt("selected_level")==2)
        {
            fillvalue = 1.0f / 120.0f;
        }
        else if(PlayerPrefs.GetInt("selected_level")==4)
        {
            fillvalue = 1.0f / 170.0f;
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void OnTriggerEnter(Collider other)
    {
       
        if(other.gameObject.tag=="cutter" && once&&count_cut_bushes.once)
        {
            gameObject.AddComponent<BoxCollider>();
            gameObject.AddComponent<Rigidbody>();
            // Cleared so the same bush counts only once.
            once = false;
            count_cut_bushes.bush_count++;
            fillimage.fillAmount += fillvalue;
            Debug.Log("fillvalue" + fillvalue);
            Debug.Log(count_cut_bushes.bush_count);
        }
       
    }
}
