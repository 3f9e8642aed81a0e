/*
 * Drives the play scene (scene 2) level by level through the shared host and checks panels,
 * controls, traffic, fill bar, timer and payout. Each test loads a level with level(n), then feeds
 * command strings and reads back GameObjects, components and PlayerPrefs. hold stays at one stop
 * for 150 counts, the count the fill-bar test shows is needed, so a whole mission is replayed by
 * holding its stops in order.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class level_tests : play
{
    static Vector3 traffic => find("traffic_car").transform.position;

    /// <summary>
    /// Stores the chosen level before scene 2 is loaded, then lets 0.02 s of play pass so
    /// assertions see the scene after it has started.
    /// </summary>
    static void level(int n, bool bus = false)
    {
        PlayerPrefs.SetInt("SelectLevel", n);
        start(2, bus);
        run("wait 0.02");
    }

    /// <summary>
    /// After the 150 counts in the stop's trigger, waits 11 s before the next step.
    /// </summary>
    static void hold(string stop) => run("trigger stay bus " + stop + " 150", "wait 11");

    [Fact]
    public void play_screen_opens_on_the_instructions_pauses_resumes_and_leaves()
    {
        level(2);
        Assert.True(active("InstructionPanel"));
        // Until OK is pressed the pause panel is hidden and playUI.isTime is false, which is what
        // keeps level_timer from counting down.
        Assert.False(active("pauseUI") || playUI.isTime);
        run("click playUI pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(active("pauseUI"));
        run("click playUI resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(active("pauseUI"));
        run("click playUI press_ok");
        Assert.True(playUI.isTime);
        Assert.False(active("InstructionPanel"));
        var ui = find("playUI");
        run("click playUI restart");
        // restart must replace the play UI with a fresh object, not keep the old one.
        Assert.NotSame(ui, find("playUI"));
        run("click playUI complete");
        // complete leaves no objects at all in the engine.
        Assert.Empty(Engine.objects);
        level(2);
        run("click playUI menu");
        Assert.NotNull(find("mainUI"));
    }

    [Fact]
    public void change_control_switches_the_steering_wheel_control_each_time()
    {
        level(2);
        var car = find("bus").GetComponent<RCCCarControllerV2>();
        run("click playUI changeControl");
        // Each click flips the flag, so two clicks bring it back to false.
        Assert.True(car.steeringWheelControl);
        run("click playUI changeControl");
        Assert.False(car.steeringWheelControl);
    }

    [Fact]
    public void instruction_is_typed_letter_by_letter_then_ok_shows_the_map_and_the_car_controls()
    {
        level(1);
        run("wait 0.1");
        var text = find("instruction_text").GetComponent<Text>();
        // text.text is passed as the expected start, so this checks that what has been typed after
        // 0.1 s is a prefix of "Pick the".
        Assert.StartsWith(text.text, "Pick the");
        Assert.InRange(text.text.Length, 1, 4);
        Assert.False(active("ok_btn") || active("map") || active("RCCCanvas"));
        run("wait 6");
        // After 6 more seconds the whole sentence is shown, spelling included.
        Assert.Equal("Pick the Passanger from one point and drop it to another. Be Careful from the traffic.", text.text);
        Assert.True(active("ok_btn"));
        run("click InstructionPanel okbtn");
        Assert.False(active("InstructionPanel"));
        Assert.True(active("map", "RCCCanvas"));
    }

    [Fact]
    public void other_levels_type_the_default_instruction()
    {
        level(3);
        run("wait 1");
        // Levels with no instruction of their own show this default text.
        Assert.Equal("Jordan", find("instruction_text").GetComponent<Text>().text);
    }

    [Fact]
    public void pause_panel_pauses_all_audio_while_it_is_open()
    {
        level(2);
        run("click playUI pause");
        Assert.True(AudioListener.pause);
        run("click playUI resume");
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void traffic_car_drives_its_path_in_a_loop_and_waits_at_a_stop()
    {
        level(2);
        var car = find("traffic_car").GetComponent<pathFollower>();
        run("wait 1");
        // At full speed the car covers about 6 units of z per second; the float overload compares
        // within 0.2.
        Assert.Equal(6, traffic.z, 0.2f);
        run("wait 1.5");
        Assert.Equal(1, car.currentPoint);
        run("wait 1.5");
        // After 4 s the follower is back at point 0, so the path wraps around to its start.
        Assert.Equal(0, car.currentPoint);
        run("trigger enter traffic_car stopVehicle");
        var at = traffic;
        run("wait 1");
        // While inside stopVehicle the car doesn't move at all.
        Assert.Equal(at, traffic);
        run("trigger exit traffic_car stopVehicle", "wait 1");
        // Once it has left the trigger, a second of driving moves it 6 units again.
        Assert.Equal(6, (at - traffic).magnitude, 0.2f);
    }

    [Fact]
    public void traffic_car_slows_on_a_speed_breaker_and_stops_at_the_taxi_trigger()
    {
        level(2);
        run("trigger enter traffic_car speed_breaker", "wait 1");
        // The speed breaker halves the speed: 3 units in 1 s.
        Assert.Equal(3, traffic.z, 0.2f);
        run("trigger enter traffic_car Taxi_trigger", "wait 1");
        // Taxi_trigger stops it entirely, and leaving the speed breaker alone doesn't restart it;
        // only after the taxi exit does it move at full speed, from 3 to 9.
        Assert.Equal(3, traffic.z, 0.2f);
        Assert.Contains("inner", output);
        run("trigger exit traffic_car speed_breaker", "wait 1");
        Assert.Equal(3, traffic.z, 0.2f);
        run("trigger exit traffic_car Taxi_trigger", "wait 1");
        Assert.Equal(9, traffic.z, 0.2f);
    }

    [Fact]
    public void cube_turns_red()
    {
        level(2);
        var c = find("cube").GetComponent<Renderer>().material.color;
        // The tuple compares all four channels at once.
        Assert.Equal((1f, 0.4f, 0.4f, 1f), (c.r, c.g, c.b, c.a));
    }

    [Fact]
    public void level_timer_counts_down_once_ok_is_pressed_and_pays_the_seconds_left()
    {
        PlayerPrefs.SetInt("TotalCoins", 100);
        level(2);
        run("wait 5");
        // Before OK, isTime is false, so the value level_timer.Start wrote stays.
        Assert.Equal(120, PlayerPrefs.GetInt("TimeLeft"));
        run("click playUI press_ok", "wait 10.5");
        // 10.5 s of counting gives 120 - 10.5 = 109.5, which the (int) cast stores as 109.
        Assert.Equal(109, PlayerPrefs.GetInt("TimeLeft"));
        run("trigger stay bus PickPassanger2 150", "wait 3.5", "trigger stay bus DropPassanger2 150", "wait 10");
        int left = PlayerPrefs.GetInt("TimeLeft");
        // The range leaves room for the time spent at the stops; coins are paid at 10 per second
        // left, e.g. 97 left gives 100 + 970 = 1070.
        Assert.InRange(left, 96, 98);
        Assert.Equal(100 + left * 10, PlayerPrefs.GetInt("TotalCoins"));
    }

    [Fact]
    public void level_timer_stops_at_zero()
    {
        level(2);
        run("click playUI press_ok", "wait 125");
        // 125 s runs past 120, and level_timer clamps time_left at 0 instead of going negative.
        Assert.Equal(0, PlayerPrefs.GetInt("TimeLeft"));
    }

    [Theory]
    [InlineData(2, false)]
    [InlineData(3, false)]
    [InlineData(4, false)]
    [InlineData(5, false)]
    [InlineData(6, false)]
    [InlineData(7, false)]
    [InlineData(8, false)]
    [InlineData(9, false)]
    [InlineData(10, false)]
    [InlineData(6, true)]
    [InlineData(7, true)]
    [InlineData(8, true)]
    [InlineData(9, true)]
    [InlineData(10, true)]
    public void mission_is_played_stop_by_stop_to_the_level_complete_panel(int n, bool bus)
    {
        // One below n, so the final check can see it raised to n.
        PlayerPrefs.SetInt("HighestLevel", n - 1);
        PlayerPrefs.SetInt("TotalCoins", 100);
        level(n, bus);
        // Set after loading: level_timer writes TimeLeft only while isTime is true, and OK is
        // never pressed here, so 30 stays and pays 100 + 30 × 10 = 400.
        PlayerPrefs.SetInt("TimeLeft", 30);
        var mission = scenes.mission(n, bus);
        // The bus's last component must be the mission script chosen for this level and vehicle.
        Assert.IsType(mission.script, find("bus").components.Last());
        // mission.stops is space-separated; the text before '/' in each entry is the stop's
        // trigger name.
        foreach (var stop in mission.stops.Split(' ').Select(s => s.Split('/')[0]))
        {
            // Until the last stop is held, the complete panel stays hidden and the fill bar image
            // stays enabled.
            Assert.False(active("level_comp"));
            Assert.True(find("filled").GetComponent<Image>().enabled);
            hold(stop);
        }
        Assert.True(active("level_comp"));
        // Completion pauses time.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(400, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("400", find("level_comp").GetComponent<Text>().text);
        Assert.Equal(n, PlayerPrefs.GetInt("HighestLevel"));
        Assert.DoesNotContain("couldn't be called", output);
    }

    [Theory]
    [InlineData(2, "vehicle_camCamera4")]
    [InlineData(6, "vehicle_camCamera2")]
    public void after_the_drop_the_driving_camera_comes_back(int n, string drop_camera)
    {
        level(n);
        hold("PickPassanger" + n);
        hold("DropPassanger" + n);
        Assert.True(find("RCCMainCamera").GetComponent<Camera>().enabled);
        // After the drop the main camera is back on and the stop's own camera, which differs by
        // level, is off.
        Assert.False(find(drop_camera).GetComponent<Camera>().enabled);
    }

    [Theory]
    [InlineData(2, "level_2_passanger")]
    [InlineData(8, "level8_passangerpick")]
    public void leaving_a_stop_before_150_frames_empties_the_fill_bar(int n, string passenger)
    {
        level(n);
        run($"trigger stay bus PickPassanger{n} 100");
        run($"trigger exit bus PickPassanger{n}");
        // Leaving early resets the fill to 0.
        Assert.Equal(0, find("filled").GetComponent<Image>().fillAmount);
        run($"trigger stay bus PickPassanger{n} 100");
        var walking = find(passenger).GetComponent<Animator>();
        Assert.False(walking.GetBool("is_walk"));
        run($"trigger stay bus PickPassanger{n} 50");
        // The count restarts after the exit: 100 more isn't enough, but 50 beyond that, 150 since
        // the exit, starts the passenger walking.
        Assert.True(walking.GetBool("is_walk"));
    }

    [Theory]
    [InlineData(9, "Level9_passangerdrop")]
    [InlineData(10, "Level10_passangerdrop")]
    public void the_drop_animation_stops_the_dropped_passenger(int n, string passenger)
    {
        level(n);
        hold("PickPassanger" + n);
        run($"trigger stay bus DropPassanger{n} 150", "click bus drop_passenger_stop");
        Assert.Equal(0, find(passenger).GetComponent<pathFollower>().speed);
    }

    [Fact]
    public void the_map_of_level_3_marks_the_next_drop_stop()
    {
        level(3);
        hold("PickPassanger3");
        Assert.True(active("first_drop_icon"));
        hold("DropPassanger3");
        Assert.True(active("second_drop_icon"));
        // Serving the first drop moves the map marker on to the second drop.
        Assert.False(active("first_drop_icon"));
    }

    [Fact]
    public void a_drop_stop_does_nothing_before_the_pick()
    {
        level(2);
        hold("DropPassanger2");
        // Holding the drop stop first leaves the passenger idle and the level unfinished.
        Assert.False(find("Level_2_passanger1").GetComponent<Animator>().GetBool("is_walk"));
        Assert.False(active("level_comp"));
    }

    [Fact]
    public void finishing_a_lower_level_again_keeps_the_highest_level()
    {
        PlayerPrefs.SetInt("HighestLevel", 5);
        level(2);
        hold("PickPassanger2");
        hold("DropPassanger2");
        Assert.True(active("level_comp"));
        // Completing level 2 doesn't lower HighestLevel from 5.
        Assert.Equal(5, PlayerPrefs.GetInt("HighestLevel"));
    }
}
