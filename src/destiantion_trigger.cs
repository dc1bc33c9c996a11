/*
 * Drop zone for carried trees. While the pick_tree object stays inside, the drop button shows if
 * it holds a child. on_drop_tree detaches the first child and raises the static count that
 * level_design compares with 1 on level 1 and 4 on level 3.
 */
using UnityEngine;
using UnityEngine.UI;
public class destiantion_trigger : MonoBehaviour
{
    public GameObject drop_tree_button;
    public GameObject pick_tree;
    public GameObject child;
    public GameObject prefab;
    public GameObject animtion_button;
    public static int tree_drop_count;

    // Use this for initialization
    void Start () {
        pick_tree = GameObject.FindGameObjectWithTag("pick_tree");
        // The count is static, so it is reset when the scene loads.
        tree_drop_count = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
   public void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag=="pick_tree")
        {
            if (pick_tree.transform.childCount >0)
            {

                drop_tree_button.SetActive(true);
            }
            else
            {
                drop_tree_button.SetActive(false);
                animtion_button.SetActive(false);
            }

        }
    }
    // Leaving the destination hides the drop button, so a load is only dropped here.
    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "pick_tree")
        {
            drop_tree_button.SetActive(false);
        }
    }
    public void on_drop_tree()
    {
        // Needs at least one child, as GetChild(0) throws on an empty transform. The button is
        // shown only while childCount is above 0.
        child = pick_tree.transform.GetChild(0).gameObject;
        // Detaching lowers childCount, so on the next stay the button hides itself.
        child.transform.SetParent(null);
        tree_drop_count++;
    }
}
