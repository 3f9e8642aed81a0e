// The game's scenes, built in code as Unity's editor would have saved them: the objects that the scripts
// look up by name or tag, and the scripts on them with their public fields wired.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class scenes
{
    // Each level's mission script and its stops in order, pick first: "object name/tag".
    public static readonly (int level, bool bus, Type script, string stops)[] missions =
    {
        (2, false, typeof(animation_pick_drop_lvl2), two_stops(2)),
        (3, false, typeof(animation_pick_drop_lvl3), two_stops(3) + " scndDropPassanger3/scndPassengerDrop3"),
        (4, false, typeof(animation_pick_drop_lvl4), two_stops(4) + " scnd_DropPassanger4/scnd_PassengerDrop4"),
        (5, false, typeof(animation_pick_drop_lvl5), bus_stops(5)),
        (6, false, typeof(animation_pick_drop_lvl6), two_stops(6)),
        (7, false, typeof(animation_pick_drop_lvl7), two_stops(7)),
        (8, false, typeof(animaton_pick_drop_lvl8), two_stops(8)),
        (9, false, typeof(animation_pick_drop_lvl9), two_stops(9)),
        (10, false, typeof(animation_pick_drop_lvl10), two_stops(10)),
        (6, true, typeof(bus_animations_pick_drop_level6), bus_stops(6)),
        (7, true, typeof(bus_animation_pick_drop_level7), bus_stops(7)),
        (8, true, typeof(bus_animation_pick_drop_level8), bus_stops(8)),
        (9, true, typeof(bus_animation_pick_drop_level9), bus_stops(9)),
        (10, true, typeof(bus_animation_pick_drop_level10), bus_stops(10)),
    };

    // The mission fields that hold the stops, in the order of a mission's stops.
    static readonly string[] stop_fields = { "pickpassangercube", "droppassangercube", "scnd_droppassangercube", "third_droppassangercube", "fourth_droppassangercube" };

    /// <summary>
    /// One disabled Camera is made per entry, named vehicle_camCamera followed by the entry, the
    /// first with no suffix.
    /// </summary>
    static readonly string[] cameras = { "", "2", "3", "4", "5", "6", "7", "8", "55", "66", "77", "88", "99", "1010" };

    /// <summary>
    /// two_stops(3) gives "PickPassanger3/PassengerPick3 DropPassanger3/PassengerDrop3": the object
    /// name before each slash, the tag after it.
    /// </summary>
    static string two_stops(int n) => $"PickPassanger{n}/PassengerPick{n} DropPassanger{n}/PassengerDrop{n}";

    /// <summary>
    /// Object names keep the 5 of level 5 (55 for the fourth drop) while tags take n. Levels above
    /// 6 get a fourth drop, so bus_stops(6) has four stops and bus_stops(7) five.
    /// </summary>
    static string bus_stops(int n) => $"PickPassanger5/PassengerPick{n} DropPassanger5/PassengerDrop{n} scnd_DropPassanger5/scnd_PassengerDrop{n} third_DropPassanger5/third_PassengerDrop{n}"
        + (n > 6 ? $" fourth_DropPassanger55/fourth_PassengerDrop{n}" : "");

    /// <summary>
    /// The bus flag counts only from level 6, so level 5 finds its car entry either way. A level
    /// with no entry, such as 0 when SelectLevel is unset, gets a null script.
    /// </summary>
    public static (int level, bool bus, Type script, string stops) mission(int level, bool bus) =>
        missions.FirstOrDefault(m => m.level == level && m.bus == (bus && level >= 6));

    public static void build(int scene, bool bus)
    {
        Console.WriteLine("scene " + scene);
        if (scene == 1) menu();
        else if (scene == 2) level(PlayerPrefs.GetInt("SelectLevel"), bus);
        else Console.WriteLine("scene " + scene + " holds no script: it is empty");
    }

    static void menu()
    {
        add<AudioSource>("bg_music");
        add<AudioSource>("click");
        // Objects carry the names the scripts look them up by. levelSelection and loading are
        // shared by the two menu scripts, each field pair pointing at one object.
        var ui = add<mainUI>("mainUI");
        var levels = add<level_selection>("GameObject");
        ui.mainMenu = new GameObject("mainMenu");
        ui.levelSelection = levels.level_sel = new GameObject("levelSelection");
        ui.loading = levels.loading = new GameObject("loading");
        ui.quitPannel = new GameObject("quitPannel");
        ui.soundOn = new GameObject("soundOn");
        ui.soundOff = new GameObject("soundOff");
        levels.vechile_sel = add<Canvas>("VehicleSelection").gameObject;
        levels.vechile_sel.GetComponent<Canvas>().enabled = false;
        // Range(2, 9) yields 2 to 10, giving buttons level2_button to level10_button.
        levels.button = Enumerable.Range(2, 9).Select(n => add<Button>("level" + n + "_button").gameObject).ToArray();
    }

    static void level(int n, bool bus)
    {
        add<Image>("filled");
        add<Camera>("RCCMainCamera");
        foreach (var c in cameras) add<Camera>("vehicle_camCamera" + c).enabled = false;
        // The player's car is named bus and tagged vehicle on every level, for car and bus
        // missions alike.
        var car = new GameObject("bus") { tag = "vehicle" };
        car.AddComponent<Rigidbody>();
        car.AddComponent<RCCCarControllerV2>();
        var map = new GameObject("map");
        var level_comp = add<Text>("level_comp").gameObject;
        level_comp.SetActive(false);

        var play = add<playUI>("playUI");
        play.pauseUI = new GameObject("pauseUI");
        // Deactivating before adding musicONOFF means its OnEnable is not sent until the pause UI
        // is shown.
        play.pauseUI.SetActive(false);
        play.pauseUI.AddComponent<musicONOFF>();
        play.gameObject.AddComponent<level_timer>().level_time = 120;
        var panel = add<InstructionPanel>("InstructionPanel");
        play.InstructionPannel = panel.inst_panel = panel.gameObject;
        panel.instruction_text = add<Text>("instruction_text");
        panel.ok_btn = new GameObject("ok_btn");
        panel.map = map;
        panel.rccanavas = new GameObject("RCCCanvas");

        var traffic = add<pathFollower>("traffic_car");
        traffic.speed = 6;
        // The traffic car's path is a two-point road built by path().
        traffic.path = path("road", new Vector3(0, 0, 12), new Vector3(12, 0, 12));
        add<CapsuleCollider>("speed_breaker").gameObject.tag = "SpeedBreaker";
        add<CapsuleCollider>("stopVehicle");
        add<CapsuleCollider>("Taxi_trigger");
        add<changecubecolor>("cube").gameObject.AddComponent<Renderer>();

        var m = mission(n, bus);
        Console.WriteLine("level " + n + ": " + (m.script?.Name ?? "no mission script"));
        // The mission goes on the car, which is active, so its OnEnable runs before wire fills its
        // fields. Start comes only with the first frame, after the wiring.
        if (m.script != null) wire((MonoBehaviour)car.AddComponent(m.script), m.stops.Split(' '), car, map, level_comp);
    }

    // The editor's wiring of a mission: the car, the map, the level-complete panel and its text, the stops,
    // passengers that walk a short path once the mission lets them, map icons, and a plain object for the rest.
    static void wire(MonoBehaviour mission, string[] stops, GameObject car, GameObject map, GameObject level_comp)
    {
        // All passengers share this one two-point walk.
        var walk = path("walk", new Vector3(0, 0, 3), new Vector3(3, 0, 3));
        foreach (var f in mission.GetType().GetFields().Where(f => !f.IsStatic))
        {
            // Matching ignores case: a field named PickPassangerCube gets stops[0], the pick.
            int stop = Array.IndexOf(stop_fields, f.Name.ToLower());
            // Type checks come first, so Animator and Text fields never reach the name rules.
            // Unlisted names get a new object, with a KGFMapIcon when they end in _icon.
            if (f.FieldType == typeof(Animator)) f.SetValue(mission, passenger(f.Name, walk));
            else if (f.FieldType == typeof(Text)) f.SetValue(mission, level_comp.GetComponent<Text>());
            else if (stop >= 0) f.SetValue(mission, stop_object(stops[stop]));
            else f.SetValue(mission, f.Name switch
            {
                "my_car" => car,
                "kgfmap" => map,
                "level_comp" => level_comp,
                _ when f.Name.EndsWith("_icon") => add<KGFMapIcon>(f.Name).gameObject,
                _ => new GameObject(f.Name),
            });
        }
    }

    static GameObject stop_object(string name_tag)
    {
        // The capsule collider lets the trigger command use the stop as its other object, which
        // needs an enabled Collider.
        var o = add<CapsuleCollider>(name_tag.Split('/')[0]).gameObject;
        o.tag = name_tag.Split('/')[1];
        return o;
    }

    static Animator passenger(string name, Transform[] walk)
    {
        var p = add<pathFollower>(name);
        // While disabled, the passenger's pathFollower gets neither Start nor Update until a
        // script enables it. The Animator is added to the same object and is what the mission
        // field holds.
        p.enabled = false;
        p.path = walk;
        return p.gameObject.AddComponent<Animator>();
    }

    /// <summary>
    /// Each point is an object of its own: path("walk", a, b) makes walk_point1 at a and
    /// walk_point2 at b.
    /// </summary>
    static Transform[] path(string name, params Vector3[] points) => points.Select((p, i) =>
    {
        var t = new GameObject(name + "_point" + (i + 1)).transform;
        t.position = p;
        return t;
    }).ToArray();

    /// <summary>
    /// Creating the GameObject adds it to Engine.objects, so every object made here belongs to the
    /// current scene.
    /// </summary>
    static T add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();
}
