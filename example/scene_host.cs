// The host: plays the engine's part for the game's four scenes. It builds each scene's objects and wires the
// scripts as the scene would (blank placeholders, no art), then turns typed commands into taps, joystick
// axes, contacts and passing time.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Stands in for the engine's scene loading and input, driven by typed commands. It registers four
/// scene builders and loads the main menu, then reads console lines until input ends or
/// Application.Quit sets Engine.quit. Each builder creates named objects, attaches the game's
/// scripts and fills their fields by hand, and the commands then look those objects up by name
/// among active objects only. Children of an inactive screen cannot be found until a script shows
/// that screen. A scene change requested by a script takes effect on the next Engine.Frame, which
/// is why a click runs one frame after its handler.
/// </summary>
public static class scene_host
{
    /// <summary>
    /// One frame advances 0.02 s before time scaling, so "wait 1" runs 50 frames.
    /// </summary>
    const float frame = 0.02f;
    /// <summary>
    /// The axis command accepts only these three names; any other name is reported and sets
    /// nothing.
    /// </summary>
    static readonly string[] axes = { "Horizontal", "Vertical", "Horizontal1" };

    static void Main()
    {
        start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) run(line);
    }

    public static void start()
    {
        // Register overwrites by name, so start can run again, as each test does, without
        // duplicate entries.
        Engine.Register("main_menu", main_menu_scene);
        Engine.Register("level_selection", level_selection_scene);
        Engine.Register("heli_selection", heli_selection_scene);
        Engine.Register("gameplay", gameplay_scene);
        // Cleared here so that a new start works after an earlier "click yes" has quit.
        Engine.quit = false;
        // LoadScene only marks the scene as pending; the Frame call below builds it and runs each
        // script's Start.
        SceneManager.LoadScene("main_menu");
        Engine.Frame(frame);
    }

    public static void run(string line)
    {
        // Splitting drops empty entries, so a blank line or extra spaces give no command.
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return;
        // A missing argument raises IndexOutOfRangeException and a bad number raises
        // FormatException; both print "cannot read" and leave the state untouched. Any other
        // exception is not caught here.
        try
        {
            switch (word[0])
            {
                case "click":
                    var button = find_button(word[1]);
                    if (button == null) return;
                    // A disabled button is reported and its handler is not called, as with a real
                    // button that cannot be clicked.
                    if (!button.interactable) Console.WriteLine(word[1] + " is not interactable");
                    else
                    {
                        button.onClick?.Invoke();
                        // The extra frame lets a scene load requested by the handler happen, and
                        // lets new scripts run Start, before the next command.
                        Engine.Frame(frame);
                    }
                    break;
                // Press and release run no frame; a later wait is needed before Update sees the
                // new state.
                case "press": find_button(word[1])?.onPointerDown?.Invoke(); break;
                case "release": find_button(word[1])?.onPointerUp?.Invoke(); break;
                case "axis":
                    // The value is parsed with the invariant culture, so "0.6" is read the same in
                    // any locale.
                    if (axes.Contains(word[1])) CrossPlatformInputManager.SetAxis(word[1], float.Parse(word[2], CultureInfo.InvariantCulture));
                    else Console.WriteLine("no axis " + word[1]);
                    break;
                case "touch":
                case "part":
                    GameObject a = find(word[1]), b = find(word[2]);
                    // Both objects must be active; find has already printed which one is missing.
                    if (a == null || b == null) return;
                    if (word[0] == "touch") Engine.Touch(a, b);
                    else Engine.Part(a, b);
                    break;
                case "wait":
                    // Seconds become a rounded frame count: "wait 0.1" gives 5 frames and "wait 1"
                    // gives 50. Zero, negative or very short waits run no frame.
                    for (int n = (int)Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) / frame); n > 0; n--) Engine.Frame(frame);
                    break;
                case "show": show(); break;
                default: Console.WriteLine("no command " + word[0]); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine("cannot read: " + line);
        }
    }

    static GameObject find(string name)
    {
        // Find returns the first active match in creation order, so names used more than once in a
        // scene, such as the restart buttons, resolve to the one on the screen now shown.
        var found = GameObject.Find(name);
        if (found == null) Console.WriteLine("no active object " + name);
        return found;
    }

    static Button find_button(string name)
    {
        // A missing object prints both "no active object" and "no button".
        var found = find(name)?.GetComponent<Button>();
        if (found == null) Console.WriteLine("no button " + name);
        return found;
    }

    static void show()
    {
        Console.WriteLine($"scene {Engine.scene}, timeScale {Time.timeScale}");
        // Lists active objects only, with any Text in quotes, any Image fill rounded to three
        // decimals and "(off)" on disabled buttons, for example fill=0.056 after one of eighteen
        // bushes.
        Console.WriteLine(string.Join(" ", Engine.objects.Where(o => o.activeInHierarchy).Select(o =>
            o.name + (o.GetComponent<Text>() is Text t ? $"=\"{t.text}\"" : "")
            + (o.GetComponent<Image>() is Image i ? $"={i.fillAmount:0.###}" : "")
            + (o.GetComponent<Button>() is Button b && !b.interactable ? "(off)" : ""))));
        // Prints every public static field of every type in the assembly that defines
        // level_design, which exposes the scripts' shared state.
        Console.WriteLine(string.Join(" ", typeof(level_design).Assembly.GetTypes().SelectMany(t =>
            t.GetFields(BindingFlags.Public | BindingFlags.Static).Select(f => $"{t.Name}.{f.Name}={f.GetValue(null)}"))));
    }

    static GameObject obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        // Parenting comes before SetActive; an active child still counts as hidden while its
        // parent is inactive.
        var made = new GameObject(name) { tag = tag };
        made.transform.SetParent(parent?.transform);
        made.SetActive(active);
        return made;
    }

    static GameObject button(string name, Action click, GameObject parent = null, bool active = true)
    {
        var made = obj(name, parent, active);
        made.AddComponent<Button>().onClick = click;
        return made;
    }

    /// <summary>
    /// Hold buttons have no onClick, so only press and release do anything with them.
    /// </summary>
    static void hold(string name, Action down, Action up)
    {
        var made = obj(name).AddComponent<Button>();
        made.onPointerDown = down;
        made.onPointerUp = up;
    }

    static void main_menu_scene()
    {
        var menu = obj("main_menu").AddComponent<main_menu>();
        // Yes and no are children of the hidden exit screen, so they cannot be clicked until
        // on_exit shows it.
        menu.exit_screen = obj("exit_screen", active: false);
        button("yes", menu.on_yes, menu.exit_screen);
        button("no", menu.on_no, menu.exit_screen);
        button("play", menu.on_play);
        button("exit", menu.on_exit);
        button("link", () => menu.Gamelink("https://example.com/"));
    }

    static void level_selection_scene()
    {
        var selection = obj("level_selection").AddComponent<level_selection>();
        selection.locks_image = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // Copies the loop variable, because the for loop's single variable is shared by every
            // closure and would read 5 in each of them.
            int level = i;
            selection.locks_image[i] = obj("lock" + i);
            button("level" + i, () => selection.on_level_select(level));
        }
        // Next starts hidden; level_selection shows it once a level is picked.
        selection.next_button = button("next", selection.on_next, active: false);
        button("back", selection.on_back_button);
    }

    static void heli_selection_scene()
    {
        var selection = obj("heli_selection").AddComponent<heli_selection>();
        // All four helicopters start hidden; heli_selection shows the current one.
        selection.heli = Enumerable.Range(0, 4).Select(i => obj("heli" + i, active: false)).ToArray();
        selection.right = button("right", selection.on_right_button).GetComponent<Button>();
        selection.left = button("left", selection.on_left_button).GetComponent<Button>();
        selection.loading = obj("loading", active: false);
        button("back", selection.on_back_button);
        button("next", selection.on_next);
    }

    static void gameplay_scene()
    {
        var ui = obj("ui_manager").AddComponent<Ui_manager>();
        button("pause", ui.on_pause_button);
        ui.pause_screen = obj("pause_screen", active: false);
        button("resume", ui.on_resume, ui.pause_screen);
        button("restart", ui.on_restart, ui.pause_screen);
        button("menu", ui.on_menu, ui.pause_screen);
        ui.objective_screen = obj("objective_screen", active: false);
        ui.objective = obj("objective", ui.objective_screen).AddComponent<Text>();
        button("okay", ui.on_okay, ui.objective_screen);
        var complete = obj("level_complete_screen", active: false);
        button("next", ui.on_next, complete);
        button("restart", ui.on_restart, complete);
        button("menu", ui.on_menu, complete);
        var over = obj("game_over_screen", active: false);
        button("restart", ui.on_restart, over);
        // Each screen gets its own restart and menu buttons under the same names; only the visible
        // screen's buttons can be found.
        button("menu", ui.on_menu, over);

        // Cutter_change comes before level_design, so the helicopter is active when the picker it holds is shown.
        var change = obj("cutter_change").AddComponent<Cutter_change>();
        var design = obj("level_design").AddComponent<level_design>();
        // Per helicopter p, the cutters go in change.cutter[2p] and [2p+1], its tool in
        // design.cutter[p] and its picker in design.cutter[p + 4]. For p = 2 that is
        // change.cutter[4] and [5], design.cutter[2] and design.cutter[6].
        change.player_active = new GameObject[4];
        change.cutter = new GameObject[8];
        design.cutter = new GameObject[8];
        for (int p = 0; p < 4; p++)
        {
            var heli = change.player_active[p] = obj("heli" + p, active: false);
            // Every helicopter carries a game_over that shows the shared game over screen.
            heli.AddComponent<game_over>().game_over_screen = over;
            var tool = design.cutter[p] = obj("cutting_tool", heli, false);
            change.cutter[2 * p] = obj("vertical_cutter", tool, tag: "cutter");
            change.cutter[2 * p + 1] = obj("horizontal_cutter", tool, false, "cutter");
            var picker = design.cutter[p + 4] = obj("picker", heli, false, "tree_picker");
            picker.AddComponent<Animator>();
            obj("claw", picker, tag: "pick_tree");
        }
        design.cutter_change_button = obj("cutter_switch");
        // The horizontal button is shown and the vertical one hidden, matching the vertical cutter
        // being the active one.
        change.cutter_change_buttons = new[]
        {
            button("horizontal", change.on_horizontal_cutter_change, design.cutter_change_button),
            button("vertical", change.on_vertical_cutter_change, design.cutter_change_button, false)
        };
        change.animation_button = button("clamp", change.animation, active: false);

        design.level_complete_screen = complete;
        design.lines = new GameObject[3];
        // Three areas are created hidden, each with its own count_cut_bushes.
        for (int i = 0; i < 3; i++) (design.lines[i] = obj("area" + i, active: false)).AddComponent<count_cut_bushes>();
        design.treebar = obj("treebar", active: false);
        var fill = obj("fill", design.treebar).AddComponent<Image>();
        // Image starts full, so the tree bar is emptied before any bush is cut.
        fill.fillAmount = 0;
        design.destination = obj("destination", active: false);
        var destination = design.destination.AddComponent<destiantion_trigger>();
        destination.drop_tree_button = button("drop", destination.on_drop_tree, active: false);
        // The destination and every tree share the clamp button created for cutter_change.
        destination.animtion_button = change.animation_button;
        design.trees = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            var tree = design.trees[i] = obj("tree" + i, active: false);
            var picking = tree.AddComponent<picking_tree>();
            picking.animation_button = change.animation_button;
            picking.arrow = new[] { obj("arrow0", tree), obj("arrow1", tree, false) };
        }
        // All 170 bushes report into the same fill image.
        for (int i = 0; i < 170; i++) obj("bush" + i).AddComponent<adding_component>().fillimage = fill;
        obj("building", tag: "buildings");

        var controls = obj("heli_controls").AddComponent<Heli_controls>();
        // Press and release are paired per button, as the scripts' handlers are named, and not
        // always symmetrically.
        hold("up", controls.on_up_press, controls.on_up);
        hold("down", controls.on_down_press, controls.on_down_up);
        hold("forward", controls.on_forward_press, controls.on_forward_up);
        hold("backwords", controls.on_backwords_press, controls.on_backword_up);
        hold("move_right", controls.on_move_right_press, controls.on_move_right_up);
        hold("move_left", controls.on_move_left_press, controls.on_move_left_up);
        hold("right", controls.on_right_press, controls.on_right_up);
        hold("left", controls.on_left_press, controls.on_left_up);
    }
}
