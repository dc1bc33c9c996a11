/*
 * Plays the game through scene_host.run commands and checks the outcome by what is active, by
 * PlayerPrefs, by Time.timeScale and by the scripts' public static fields. Each test restarts the
 * host, and loading a scene clears the previous objects, scripts and timers. PlayerPrefs and the
 * scripts' statics are not cleared, so tests seed unlocked_level themselves and rely on the game
 * resetting its own counters. The helpers chain: enter reaches gameplay, play also dismisses the
 * objective, and cut scores bushes.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share statics and the engine is one, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class game_tests
{
    static void run(params string[] lines)
    {
        foreach (var line in lines) scene_host.run(line);
    }

    /// <summary>
    /// Shown means found by name while active in the hierarchy, so a hidden object and a missing
    /// one look the same.
    /// </summary>
    static bool shown(string name) => GameObject.Find(name) != null;

    // From the main menu into gameplay, as a player goes.
    static void enter(int level, int heli, int unlocked = 4)
    {
        // Seeded before start so level selection reads it when it is built.
        PlayerPrefs.SetInt("unlocked_level", unlocked);
        scene_host.start();
        run("click play", "click level" + level, "click next");
        // Each right click moves one helicopter on from index 0, so heli counts from 0 to 3.
        for (int i = 0; i < heli; i++) run("click right");
        run("click next");
    }

    static void play(int level, int heli, int unlocked = 4)
    {
        enter(level, heli, unlocked);
        // The objective appears after one second and stops time; okay dismisses it and restarts
        // time.
        run("wait 1", "click okay");
    }

    static void cut(int bushes)
    {
        // The cutter must be inside area2 first; the bushes are then touched one by one. The short
        // wait lets Update see the new count.
        run("touch vertical_cutter area2");
        for (int i = 0; i < bushes; i++) run("touch vertical_cutter bush" + i);
        run("wait 0.1");
    }

    [Fact]
    public void main_menu_plays_links_and_confirms_exit()
    {
        var output = new StringWriter();
        // Output is captured so the printed link can be checked.
        Console.SetOut(output);
        scene_host.start();
        run("click link");
        Assert.Contains("open https://example.com/", output.ToString());
        run("click exit");
        Assert.True(shown("exit_screen"));
        run("click no");
        Assert.False(shown("exit_screen"));
        run("click exit", "click yes");
        Assert.True(Engine.quit);
        run("click play");
        Assert.Equal("level_selection", Engine.scene);
    }

    [Fact]
    public void level_selection_unlocks_and_selects()
    {
        PlayerPrefs.SetInt("unlocked_level", 2);
        scene_host.start();
        run("click play");
        // With unlocked_level 2, locks 0 to 2 are hidden and locks 3 and 4 stay.
        Assert.Equal(new[] { false, false, false, true, true }, Enumerable.Range(0, 5).Select(i => shown("lock" + i)));
        Assert.False(shown("next"));
        run("click level2");
        Assert.Equal(2, PlayerPrefs.GetInt("selected_level"));
        run("click next");
        Assert.Equal("heli_selection", Engine.scene);
        // The first back returns to level selection and the second to the main menu.
        run("click back", "click back");
        Assert.Equal("main_menu", Engine.scene);
    }

    [Fact]
    public void heli_selection_stays_within_four_and_saves_player()
    {
        PlayerPrefs.SetInt("unlocked_level", 0);
        scene_host.start();
        run("click play", "click level0", "click next");
        Button right = GameObject.Find("right").GetComponent<Button>(), left = GameObject.Find("left").GetComponent<Button>();
        // The first helicopter is selected, so left cannot be used yet.
        Assert.False(left.interactable);
        run("click right", "click right", "click right");
        Assert.True(shown("heli3"));
        Assert.False(shown("heli2"));
        Assert.False(right.interactable);
        Assert.True(left.interactable);
        run("click next");
        Assert.Equal(3, PlayerPrefs.GetInt("player"));
        Assert.Equal("gameplay", Engine.scene);
    }

    [Fact]
    public void level_design_sets_up_carrying_and_cutting_levels()
    {
        // Level 3 is a carrying level: it shows the picker, the trees and the destination, but no
        // cutter or tree bar.
        enter(3, 2);
        foreach (var name in new[] { "heli2", "picker", "claw", "destination", "tree0", "tree1", "tree2", "tree3" })
            Assert.True(shown(name), name);
        foreach (var name in new[] { "heli0", "cutting_tool", "treebar", "cutter_switch", "area2" })
            Assert.False(shown(name), name);
        enter(0, 1);
        foreach (var name in new[] { "heli1", "vertical_cutter", "area2", "treebar", "cutter_switch" })
            Assert.True(shown(name), name);
        foreach (var name in new[] { "picker", "area1", "destination", "tree0" })
            Assert.False(shown(name), name);
    }

    [Fact]
    public void objective_shows_after_a_second_and_stops_time()
    {
        enter(1, 0);
        // 40 frames are not enough; the next 10 reach the one-second mark.
        run("wait 0.8");
        Assert.False(shown("objective_screen"));
        run("wait 0.2");
        Assert.Equal("Pick the Trees Trunk and Dumped into Given Destination", GameObject.Find("objective").GetComponent<Text>().text);
        Assert.Equal(0, Time.timeScale);
        run("click okay");
        Assert.False(shown("objective_screen"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void pause_restart_menu_and_next()
    {
        play(0, 0);
        run("click pause");
        Assert.Equal(0, Time.timeScale);
        run("click resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(shown("pause_screen"));
        run("click pause", "click restart");
        // Restart reloads gameplay with time running again after the pause stopped it.
        Assert.Equal(("gameplay", 1f), (Engine.scene, Time.timeScale));
        run("click pause", "click menu");
        Assert.Equal("main_menu", Engine.scene);
        play(0, 0);
        // Eighteen bushes finish level 0; next then selects level 1, a carrying level with a
        // destination.
        cut(18);
        run("click next");
        Assert.Equal(1, PlayerPrefs.GetInt("selected_level"));
        Assert.True(shown("destination"));
    }

    [Fact]
    public void flight_buttons_and_axes_set_and_clear_flags()
    {
        play(0, 0);
        foreach (var name in new[] { "up", "down", "forward", "backwords", "move_right", "move_left", "right", "left" })
        {
            // Each hold button sets a public static bool of the same name, read here by
            // reflection.
            var flag = typeof(Heli_controls).GetField(name);
            run("press " + name, "wait 0.1");
            Assert.True((bool)flag.GetValue(null), name);
            run("release " + name);
            Assert.False((bool)flag.GetValue(null), name);
        }
        // Joystick axes are read in Update, so each change needs at least one frame before the
        // flags are checked.
        run("axis Horizontal 0.6", "axis Vertical 0.7", "axis Horizontal1 1", "wait 0.02");
        Assert.True(Heli_controls.move_right && Heli_controls.right);
        run("axis Vertical 1", "wait 0.02");
        Assert.True(Heli_controls.forward && !Heli_controls.move_right);
        run("axis Vertical -1", "wait 0.02");
        Assert.True(Heli_controls.backwords);
        run("axis Horizontal 0", "axis Vertical 0", "axis Horizontal1 0", "wait 0.02");
        Assert.False(Heli_controls.forward || Heli_controls.backwords || Heli_controls.move_right || Heli_controls.right);
    }

    [Fact]
    public void cutter_switch_and_clamp()
    {
        play(2, 1);
        run("click horizontal");
        Assert.True(shown("horizontal_cutter") && shown("vertical"));
        Assert.False(shown("vertical_cutter") || shown("horizontal"));
        run("click vertical");
        Assert.True(shown("vertical_cutter") && shown("horizontal"));
        Assert.False(shown("horizontal_cutter") || shown("vertical"));
        play(1, 1);
        // The claw must be touching the trunk for at least one frame before clamp is clicked;
        // afterwards the clamp hides for a second and pick_tree resets.
        run("touch tree0 claw", "wait 0.1", "part tree0 claw", "click clamp");
        Assert.True(Cutter_change.pick_tree);
        Assert.False(shown("clamp"));
        run("wait 1");
        Assert.False(Cutter_change.pick_tree);
        Assert.True(shown("clamp"));
        // Restarting must clear pick_tree, since the static outlives the scene.
        run("click clamp", "click pause", "click restart", "wait 1", "click okay");
        Assert.False(Cutter_change.pick_tree);
    }

    [Fact]
    public void cutter_counts_each_bush_once_inside_the_area()
    {
        play(0, 0);
        // Touching bush0 a second time adds nothing to the count.
        run("touch vertical_cutter area2", "touch vertical_cutter bush0", "part vertical_cutter bush0", "touch vertical_cutter bush0");
        Assert.Equal(1, count_cut_bushes.bush_count);
        // Level 0 needs 18 bushes, so one cut fills 1/18 of the bar.
        Assert.Equal(1f / 18, GameObject.Find("fill").GetComponent<Image>().fillAmount, 5);
        // Once the cutter leaves the area, further bushes are not counted.
        run("part vertical_cutter area2", "touch vertical_cutter bush1");
        Assert.Equal(1, count_cut_bushes.bush_count);
        run("touch vertical_cutter area2", "click pause", "click restart", "wait 1", "click okay", "touch vertical_cutter bush1");
        Assert.Equal(0, count_cut_bushes.bush_count);
    }

    [Fact]
    public void clamped_trunk_is_carried_and_dropped()
    {
        play(1, 0);
        // Clamping parents the trunk to the claw so that it moves with the helicopter.
        run("touch tree0 claw", "wait 0.1", "click clamp");
        var tree = GameObject.Find("tree0").transform;
        Assert.Same(GameObject.Find("claw").transform, tree.parent);
        // Leaving the destination hides the drop button, and entering it again shows it.
        run("wait 1", "touch claw destination", "wait 0.1", "part claw destination");
        Assert.False(shown("drop"));
        run("touch claw destination", "wait 0.1");
        Assert.True(shown("drop"));
        run("click drop");
        // Dropping detaches the trunk and counts one drop.
        Assert.Null(tree.parent);
        Assert.Equal(1, destiantion_trigger.tree_drop_count);
    }

    [Fact]
    public void level_complete_unlocks_the_next_level_once()
    {
        // Finishing level 0 with nothing unlocked raises unlocked_level to 1. Finishing it again
        // leaves it at 1 rather than raising it further.
        play(0, 0, unlocked: 0);
        cut(18);
        Assert.True(shown("level_complete_screen"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("unlocked_level"));
        play(0, 0, unlocked: 1);
        cut(18);
        Assert.True(shown("level_complete_screen"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlocked_level"));
    }

    [Fact]
    public void building_hit_ends_the_game()
    {
        play(0, 3);
        // A helicopter touching a building ends the game and stops time.
        run("touch heli3 building");
        Assert.True(shown("game_over_screen"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void cutting_levels_need_their_own_target()
    {
        play(0, 0);
        cut(17);
        Assert.False(shown("level_complete_screen"));
        play(2, 0);
        cut(18);
        Assert.False(shown("level_complete_screen"));
        // Level 2 needs 120 bushes, so 18 only fill the bar to 0.15.
        Assert.Equal(18f / 120, GameObject.Find("fill").GetComponent<Image>().fillAmount, 5);
    }

    [Fact]
    public void carrying_needs_a_load_and_the_level_target()
    {
        play(3, 0);
        // Reaching the destination with nothing clamped offers no drop.
        run("touch claw destination", "wait 0.1");
        Assert.False(shown("drop"));
        // One trunk is not enough to finish level 3, and the second arrow stays hidden.
        run("part claw destination", "touch tree0 claw", "wait 0.1", "click clamp", "wait 1", "touch claw destination", "wait 0.1", "click drop", "wait 0.3");
        Assert.Equal(1, destiantion_trigger.tree_drop_count);
        Assert.False(shown("level_complete_screen"));
        Assert.False(shown("arrow1"));
    }
}
