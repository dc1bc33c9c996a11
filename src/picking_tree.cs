using UnityEngine;
using UnityEngine.UI;

public class picking_tree : MonoBehaviour
{
    public GameObject animation_button;
    public GameObject pick_tree;
    public GameObject[] arrow;
    public bool once = true;
    // Use this for initialization
    void Start () {
        // check starts after 1.5 s and then runs every 0.1 s to update the pick button and the
        // arrows.
        InvokeRepeating("check",1.5f,0.1f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag=="pick_tree")
        {
            animation_button.SetActive(true);
            if(Cutter_change.pick_tree)
            {
                // While the clamp flag is set, this object is parented to the touching pick_tree
                // object, and once=false marks that a pickup happened.
                transform.parent = other.transform;
                once = false;
            }
        }
    }
    public void check()
    {
        pick_tree = GameObject.FindGameObjectWithTag("pick_tree");
        // Counts as carrying when the pick_tree object has a child or a pickup has happened. When
        // the pick_tree object is empty again the pickup is over: once is reset, and the next check
        // shows the other arrow.
        if (pick_tree.transform.childCount >0||!once)
        {
            if (pick_tree.transform.childCount == 0)
            {
                once = true;
            }
            animation_button.SetActive(false);
            arrow[1].SetActive(true);
            arrow[0].SetActive(false);
        }
        else
        {
            Debug.Log("enter");
            once = true;
            arrow[1].SetActive(false);
            arrow[0].SetActive(true);
        }
    }

}
