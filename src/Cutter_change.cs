/*
 * Swaps which cutter object is shown for the chosen player and runs a one-second clamp animation.
 * Start reads the stored player index and turns on that player's object. Each player owns a pair
 * of cutters at indices 2n and 2n+1, and the two change handlers turn on one of the pair and swap
 * which change button is visible. animation() closes the clamp and raises the static pick_tree
 * flag, and the wait coroutine clears both one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Cutter_change : MonoBehaviour
{
    public GameObject[] cutter;
    public GameObject[] player_active;
    public int player_no;
    public GameObject[] cutter_change_buttons;
    public Animator anim;
    public GameObject animation_button;
    /// <summary>
    /// Static, so it is shared by every instance. It is true only during the one-second clamp
    /// window, and Heli_controls clears it on scene start.
    /// </summary>
    public static bool pick_tree;
    // Use this for initialization
    void Start()
    {
        player_no = PlayerPrefs.GetInt("player");

        player_active[player_no].SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void on_horizontal_cutter_change()
    {
        // For example, player_no 2 hides cutter[4] and shows cutter[5]. A value outside 0 to 3
        // changes no cutter but still swaps the buttons.
        if(player_no==0)
        {
            cutter[0].SetActive(false);
            cutter[1].SetActive(true);
        }
        if(player_no==1)
        {
            cutter[2].SetActive(false);
            cutter[3].SetActive(true);
        }
        if(player_no==2)
        {
            cutter[4].SetActive(false);
            cutter[5].SetActive(true);
        }
        if (player_no == 3)
        {
            cutter[6].SetActive(false);
            cutter[7].SetActive(true);
        }
        cutter_change_buttons[0].SetActive(false);
       
        cutter_change_buttons[1].SetActive(true);
    }
    public void on_vertical_cutter_change()
    {
        if (player_no == 0)
        {
            cutter[0].SetActive(true);
            cutter[1].SetActive(false);
        }
        if (player_no == 1)
        {
            cutter[2].SetActive(true);
            cutter[3].SetActive(false);
        }
        if (player_no == 2)
        {
            cutter[4].SetActive(true);
            cutter[5].SetActive(false);
        }
        if (player_no == 3)
        {
            cutter[6].SetActive(true);
            cutter[7].SetActive(false);
        }
        cutter_change_buttons[0].SetActive(true);
        cutter_change_buttons[1].SetActive(false);
    }
    public void animation()
    {
        // Looked up by tag on every call, and wait reuses this same reference to open the clamp
        // again.
        anim = GameObject.FindGameObjectWithTag("tree_picker").GetComponent<Animator>();
        anim.SetBool("clamp", true);
        // Started by name, so the coroutine must keep the name wait.
        StartCoroutine("wait");
        pick_tree = true;
        animation_button.SetActive(false);
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(1f);
        anim.SetBool("clamp", false);
        animation_button.SetActive(true);
        pick_tree = false;
    }
}
