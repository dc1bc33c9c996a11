using UnityEngine;

/// <summary>
/// Holds the shared bush total and whether the cutter is inside this trigger, set on enter and
/// cleared on exit.
/// </summary>
public class count_cut_bushes : MonoBehaviour
{
    public static int bush_count;
    public static bool once;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void OnTriggerEnter(Collider other)
    {
       if(other.gameObject.tag=="cutter")
        {
            once = true;
        }
    }
    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "cutter")
        {
            once = false;
        }
    }
}
