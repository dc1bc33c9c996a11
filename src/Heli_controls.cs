/*
 * Turns joystick axes and on-screen button presses into static movement flags that other scripts
 * read. Update polls three axes each frame. A vertical push past half sets a sideways flag, the
 * Horizontal1 axis sets turning, and a near-full push or full pull sets forward or backwords and
 * clears the sideways flags. Each button handler sets or clears one flag, so sticks and buttons
 * write the same statics.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
public class Heli_controls : MonoBehaviour
{
    public static bool up;
    public static bool down;
    public static bool forward;
    public static  bool backwords;
    public static bool move_right;
    public static bool move_left;
    public static bool right;
    public static bool left;
    /// <summary>
    /// Last read axis values. vertical1 holds the Horizontal1 axis.
    /// </summary>
    public float horizontal;
    public float vertical;
    public float vertical1;
    public   float value;

    
    void Start()
    {
        // Statics survive a reload of the gameplay scene, so the bush total, the in-area flag and the
        // clamp flag are reset here.
        count_cut_bushes.bush_count = 0;
        count_cut_bushes.once = false;
        Cutter_change.pick_tree = false;
    }
	void Update () {
        // The fields still hold last frame's axes, so the clears below can tell a stick that has just
        // come back to centre from one at rest.
        float last_horizontal = horizontal, last_vertical = vertical, last_vertical1 = vertical1;
        horizontal = CrossPlatformInputManager.GetAxis("Horizontal");
        vertical = CrossPlatformInputManager.GetAxis("Vertical");
        vertical1 = CrossPlatformInputManager.GetAxis("Horizontal1");

        // Sideways needs both axes. With vertical 0.8 and horizontal 0.6, move_right is set. At
        // vertical 0.95 the forward check below clears it again.
        if (vertical <= -0.5 || vertical > 0.5)
        {
            if (horizontal >= 0.5)
            {
                move_right = true;

            }

        }
        if (vertical <= -0.5 || vertical > 0.5)
        {

            if (horizontal < -0.5)
            {
                move_left = true;

            }

        }
        // There is no dead zone here, so any nonzero reading turns.
        if ( vertical1 < 0)
        {
            left = true;

        }
        if (vertical1 > 0)
        { 
            right = true;
        }

        // Forward also needs a nonzero horizontal reading. A straight push with horizontal exactly
        // 0 sets nothing here.
        if (horizontal > 0 && vertical >= 0.9 )
        {
            move_left = false;
            move_right = false;
            forward = true;          
        }
        if (horizontal < 0 && vertical >= 0.9 )
        {
            move_left = false;
            move_right = false;
            forward = true;
        }
        // Backwards needs the vertical axis at exactly -1, a full pull. A pull to -0.9 only sets a
        // sideways flag.
        if (horizontal < 0 && vertical == -1)
        {
            backwords = true;
            move_left = false;
            move_right = false;
        }
        if (horizontal > 0 && vertical == -1)
        {
            backwords = true;
            move_left = false;
            move_right = false;
        }
        // These clears run only in the frame an axis comes back to centre, so a held button keeps
        // its flag while the stick rests.
        if (horizontal == 0 && last_horizontal != 0)
        {

            forward = false;
            backwords = false;
        }
        if (vertical == 0 && last_vertical != 0)
        {
            move_left = false;
            move_right = false;
          
           

        }
        if (vertical1 == 0 && last_vertical1 != 0)
        {
            left = false;
            right = false;

        }
    }
    /// <summary>
    /// Press and release handlers come in pairs. A flag set by a press stays set until its release
    /// handler runs or an axis clear in Update resets it.
    /// </summary>
    public void on_up_press()
    {
        up = true;
    }
    public void on_up()
    {
        up = false;
    }
    public void on_down_press()
    {
        down = true;
    }
    public void on_down_up()
    {
        down = false;
    }
    public void on_forward_press()
    {
        
        forward = true;
    }
    public void on_forward_up()
    {
      
        forward = false;
    }
    public void on_backwords_press()
    {
      
        backwords = true;
    }
    public void on_backword_up()
    {
       
        backwords = false;
    }
    public void on_move_right_press()
    {
        
        move_right = true;
    }
    public void on_move_right_up()
    {
        
        move_right = false;
    }
    public void on_move_left_press()
    {
        
        move_left = true;
    }
    public void on_move_left_up()
    {
        
        move_left = false;
    }
    public void  on_right_press()
    {
        
        right = true;
    }
    public void on_right_up()
    {
        
        right = false;
    }
    public void on_left_press()
    {
        
        left = true;
    }
    public void on_left_up()
    {
       
        left = false;
    }
}
