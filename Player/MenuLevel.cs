// The menu level (level 1) as its scene would give it to menus, built in code, plainly: engine scenes
// are not written, and each texture is a blank one named after its field (no art).
using UnityEngine;

/// <summary>
/// Builds the objects of level 1 and hands them to the menus script on menu_camera, in place of a
/// scene file. Host sends each message in GameObject.Scene order, so the objects made first get
/// Awake, Start and Update before the later ones.
/// </summary>
static class MenuLevel
{
    public static void Build()
    {
        // Made first, so the controller manager's scripts get each frame's messages before menus
        // does.
        new GameObject("MogaControllerManager").AddComponent<Moga_ControllerManager>();
        GameObject moga = new GameObject("MyMoga");
        // Both Moga scripts sit on one object named MyMoga. menus gets them through its fields,
        // not by search.
        My_Moga_Input myMoga = moga.AddComponent<My_Moga_Input>();
        Moga_Input mogaInput = moga.AddComponent<Moga_Input>();
        EldaDex eldadex = new GameObject("eldadex").AddComponent<EldaDex>();

        GameObject camera = new GameObject("menu_camera");
        // PrintScreen prints this fov as "camera menu_camera fov 35".
        camera.AddComponent<Camera>().fov = 35;
        camera.transform.localEulerAngles = new Vector3(3, 350, 0);
        menus menu = camera.AddComponent<menus>();
        menu.MyMoga = myMoga;
        menu.MogaInput = mogaInput;
        menu.eldadex = eldadex;

        // Each sound gets its own object named after the field. Component.name reads the object's
        // name, so playing this one prints "sound: menu_sound".
        menu.menu_sound = Sound("menu_sound");
        menu.pos_sound = Sound("pos_sound");
        menu.neg_sound = Sound("neg_sound");
        menu.stamp_sound = Sound("stamp_sound");
        menu.menu_music = Sound("menu_music");

        // Each blank texture carries the field's name. PrintScreen shows an enabled GUITexture's
        // texture name in brackets, which is the only way to tell which picture is shown.
        menu.fadeTexture = new Texture2D { name = "fadeTexture" };
        menu.Cars_menu = Textures("Cars_menu", 3);
        menu.Tracks_menu = Textures("Tracks_menu", 3);
        menu.Tracks_menu_dark = new Texture2D { name = "Tracks_menu_dark" };
        menu.control_menu = Textures("control_menu", 4);
        menu.control_tex = Textures("control_tex", 4);
        menu.camera_menu = Textures("camera_menu", 3);
        menu.camera_tex = Textures("camera_tex", 3);
        menu.option_menu = Textures("option_menu", 3);
        menu.setup_speed = Textures("setup_speed", 4);
        menu.race_type = Textures("race_type", 4);
        menu.left_butt_tex = Textures("left_butt_tex", 2);
        menu.right_butt_tex = Textures("right_butt_tex", 2);
        menu.check_tex = Textures("check_tex", 2);
        menu.dot_tex = Textures("dot_tex", 3);

        // The third car and the second and third tracks are locked until challenges are passed.
        menu.Cars = new[] { CarPrefab(0), CarPrefab(1), CarPrefab(2) };
        menu.cars_unlock = new[] { 0, 0, 2 };
        menu.tracks_unlock = new[] { 0, 1, 3 };
        // Level(0, 0, 2, 0, 0, 1) gives game type 0 on track 0 with 2 laps, no attack time, and
        // cars 0 and 1 on grid offsets -3 and 0. Level(2, 0, 1, 90, 2) gives a single car 2 with
        // an attack time of 90.
        menu.challengelist = new ChallengeList
        {
            levels = new[] { Level(0, 0, 2, 0, 0, 1), Level(1, 1, 3, 0, 1, 0, 2), Level(2, 0, 1, 90, 2), Level(0, 2, 3, 0, 2, 0, 1, 1) }
        };
        // Four slots of zeros. CarCount, track, laps and type stay 0 until the menu fills them.
        menu.single_level = new Challenge { car_id = new int[4], car_speed = new float[4], car_grid = new int[4] };

        // Out of the scene, so PrintScreen never lists the selection dot and tap can't find it.
        GameObject dot = new GameObject("select_dot", false);
        dot.transform.localScale = new Vector3(0.02f, 0.03f, 1);
        dot.AddComponent<GUITexture>().texture = menu.dot_tex[0];
        menu.select_dot = dot.transform;
        // A bare Transform with no GUITexture or GUIText, so it prints no screen line. tap and
        // drag still find it by the name "car_drag", starting at its position of (0.5, 0.5).
        menu.car_drag = new GameObject("car_drag").transform;
        Place(menu.car_drag, 0.5f, 0.5f, 0.6f, 0.5f);

        // Each button: x, y, width and height as fractions of the screen. The buttons that one
        // screen checks never overlap, also at the sizes DpadControl gives them.
        menu.main_butt = Butts("main_butt", true, .25f, .9f, .36f, .15f, .25f, .7f, .36f, .15f, .25f, .5f, .36f, .15f, .25f, .3f, .36f, .15f, .25f, .1f, .36f, .15f, .75f, .1f, .2f, .1f);
        menu.trial_butt = Butts("trial_butt", false, .75f, .9f, .36f, .15f);
        menu.credits_butt = Butts("credits_butt", false, .5f, .5f, 1, 1, .5f, -.8f, .6f, .8f, .25f, .1f, .36f, .15f, .75f, .1f, .36f, .15f);
        menu.quit_butt = Butts("quit_butt", false, .5f, .6f, .6f, .2f, .25f, .3f, .36f, .15f, .75f, .3f, .36f, .15f);
        menu.buy_butt = Butts("buy_butt", false, .5f, .6f, .6f, .2f, .25f, .3f, .36f, .15f, .75f, .3f, .36f, .15f);
        menu.car_butt = Butts("car_butt", false, .5f, .9f, .4f, .1f, .25f, .1f, .36f, .15f, .75f, .1f, .36f, .15f, .1f, .5f, .1f, .15f, .9f, .5f, .1f, .15f);
        menu.track_butt = Butts("track_butt", false, .15f, .9f, .2f, .08f, .25f, .1f, .36f, .15f, .75f, .1f, .36f, .15f, .5f, .9f, .36f, .15f,
            .1f, .51f, .1f, .15f, .9f, .51f, .1f, .15f, .501f, .51f, .4f, .3f, .8f, .25f, .1f, .08f, .9f, .25f, .1f, .08f, .7f, .25f, .06f, .08f);
        menu.challenge_butt = Butts("challenge_butt", false, .5f, .95f, .4f, .08f, .25f, .1f, .36f, .15f, .75f, .1f, .36f, .15f, .5f, .85f, .15f, .08f,
            .1f, .51f, .1f, .15f, .9f, .51f, .1f, .15f, 0, 0, 0, 0, .2f, .8f, .15f, .12f, .5f, .51f, .16f, .2667f, .8f, .8f, .1f, .08f,
            .8f, .7f, .15f, .08f, .35f, .75f, .1f, .08f, .2f, .65f, .1f, .08f, .65f, .6f, .3f, .3f, .8f, .9f, .1f, .08f);
        // The scene shares one track picture between the track and challenge screens.
        Object.Destroy(menu.challenge_butt[6].gameObject);
        // Destroy takes the zero-sized placeholder out of the scene and makes it compare equal to
        // null. The slot then holds the track screen's object, so both screens move one picture.
        menu.challenge_butt[6] = menu.track_butt[6];
        menu.setup_butt = Butts("setup_butt", false, .85f, .95f, .2f, .08f, .25f, .1f, .36f, .15f, .75f, .1f, .36f, .15f, .5f, .85f, .1f, .08f,
            .5f, .55f, .1f, .08f, .5f, .7f, .15f, .1f, .5f, .4f, .15f, .1f, .15f, .85f, .2f, .1f, .15f, .7f, .2f, .1f, .15f, .55f, .2f, .1f, .15f, .4f, .2f, .1f);
        menu.setup_buttB = Butts("setup_buttB", false, .35f, .85f, .08f, .1f, .65f, .85f, .08f, .1f, .35f, .7f, .08f, .1f, .65f, .7f, .08f, .1f,
            .35f, .55f, .08f, .1f, .65f, .55f, .08f, .1f, .35f, .4f, .08f, .1f, .65f, .4f, .08f, .1f);
        menu.unlock_butt = Butts("unlock_butt", false, .5f, .6f, .6f, .2f, .5f, .3f, .36f, .15f);
        menu.unlockcar_butt = Butts("unlockcar_butt", false, .5f, .85f, .6f, .1f, .5f, .15f, .36f, .15f, .5f, .7f, .3f, .08f, .5f, .45f, .3f, .25f);
        menu.unlocktrk_butt = Butts("unlocktrk_butt", false, .5f, .85f, .6f, .1f, .5f, .15f, .36f, .15f, .5f, .7f, .3f, .08f, .5f, .45f, .3f, .25f);
        menu.options_tab = Butts("options_tab", false, .2f, .9f, .25f, .1f, .5f, .9f, .25f, .1f, .8f, .9f, .25f, .1f);
        menu.options_buttA = Butts("options_buttA", false, .5f, .9f, .9f, .12f, .25f, .1f, .36f, .15f, .85f, .5f, .1f, .08f, .2f, .7f, .1f, .15f,
            .8f, .7f, .1f, .15f, .5f, .7f, .3f, .15f, .5f, .5f, .3f, .15f, .6f, .3f, .09f, .15f, .9f, .3f, .09f, .15f, .45f, .3f, .15f, .08f, .75f, .3f, .15f, .08f);
        menu.options_buttB = Butts("options_buttB", false, .5f, .9f, .9f, .12f, .25f, .1f, .36f, .15f, .5f, .6f, .3f, .15f, .2f, .6f, .1f, .15f,
            .8f, .6f, .1f, .15f, .5f, .35f, .3f, .2f);
        menu.options_buttC = Butts("options_buttC", false, .5f, .9f, .9f, .12f, .25f, .1f, .36f, .15f, .5f, .7f, .6f, .05f, .5f, .7f, .045f, .15f,
            .5f, .5f, .045f, .15f, .6f, .3f, .09f, .15f, .9f, .3f, .09f, .15f, .45f, .3f, .15f, .08f, .5f, .5f, .6f, .05f, .75f, .3f, .15f, .08f);
        // The scene shares one header between the three options tabs: leaving a tab sets its picture.
        Object.Destroy(menu.options_buttB[0].gameObject);
        Object.Destroy(menu.options_buttC[0].gameObject);
        // All three arrays now hold options_buttA[0]'s Transform at index 0.
        menu.options_buttB[0] = menu.options_buttC[0] = menu.options_buttA[0];
        menu.gamepad_butt = Butts("gamepad_butt", false, .5f, .1f, .36f, .15f, .25f, .9f, .36f, .15f, .25f, .7f, .36f, .15f, .25f, .5f, .36f, .15f,
            .25f, .3f, .36f, .15f, .75f, .9f, .36f, .15f, .75f, .7f, .36f, .15f, .75f, .5f, .36f, .15f);
        menu.gamepadset_butt = Butts("gamepadset_butt", false, .5f, .6f, .6f, .2f, .5f, .3f, .36f, .15f);
        menu.tilt_butt = Butts("tilt_butt", false, .25f, .1f, .36f, .15f, .5f, .5f, .6f, .05f, .5f, .5f, .045f, .15f);
    }

    /// <summary>
    /// Makes layout.Length / 4 buttons; with integer division, any leftover floats are dropped.
    /// Each button is named field[i], for example "main_butt[0]", which is the name the tap command
    /// takes. Each gets its own blank texture and an empty GUIText, both enabled only when shown is
    /// set.
    /// </summary>
    static Transform[] Butts(string field, bool shown, params float[] layout)
    {
        Transform[] butts = new Transform[layout.Length / 4];
        for (int i = 0; i < butts.Length; i++)
        {
            GameObject butt = new GameObject(field + "[" + i + "]");
            Place(butt.transform, layout[4 * i], layout[4 * i + 1], layout[4 * i + 2], layout[4 * i + 3]);
            GUITexture look = butt.AddComponent<GUITexture>();
            look.texture = new Texture2D { name = butt.name };
            look.enabled = shown;
            butt.AddComponent<GUIText>().enabled = shown;
            butts[i] = butt.transform;
        }
        return butts;
    }

    /// <summary>
    /// ButtRect multiplies a button's size by its localEulerAngles x and y, so they are (1, 1, 0).
    /// </summary>
    static void Place(Transform butt, float x, float y, float width, float height)
    {
        // The tap command multiplies this position by the screen size. On an 800 by 600 screen,
        // main_butt[0] at (0.25, 0.9) is pressed at (200, 540).
        butt.position = new Vector3(x, y, 0);
        butt.localScale = new Vector3(width, height, 1);
        butt.localEulerAngles = new Vector3(1, 1, 0);
    }

    /// <summary>
    /// The field's name goes on the object, because AudioSource.Play prints the name of its source.
    /// </summary>
    static AudioSource Sound(string field)
    {
        return new GameObject(field).AddComponent<AudioSource>();
    }

    /// <summary>
    /// Names run field[0] to field[count - 1], for example "Cars_menu[2]".
    /// </summary>
    static Texture[] Textures(string field, int count)
    {
        Texture[] textures = new Texture[count];
        for (int i = 0; i < count; i++) textures[i] = new Texture2D { name = field + "[" + i + "]" };
        return textures;
    }

    /// <summary>
    /// Not in the scene. Its components follow the Transform in the order Rigidbody, Controller,
    /// Car. Returning the Car means Instantiate hands back the copy's Car, found by the same
    /// component index.
    /// </summary>
    static Car CarPrefab(int index)
    {
        GameObject car = new GameObject("Car[" + index + "]", false);
        car.AddComponent<Rigidbody>();
        car.AddComponent<Controller>();
        return car.AddComponent<Car>();
    }

    /// <summary>
    /// A challenge level with the cars in grid order, player first, each at speed 1.
    /// </summary>
    static Challenge Level(int gameType, int track, int laps, float attackTime, params int[] cars)
    {
        // car_id keeps the params array itself, and CarCount follows its length.
        Challenge level = new Challenge { game_type = gameType, track_id = track, GameLaps = laps, CarCount = cars.Length, car_id = cars, attack_time = attackTime };
        level.car_speed = new float[cars.Length];
        level.car_grid = new int[cars.Length];
        for (int i = 0; i < cars.Length; i++)
        {
            level.car_speed[i] = 1;
            // The offset is (i - n + 1) * 3. With three cars this gives -6, -3 and 0, so the last
            // car listed gets offset 0.
            level.car_grid[i] = (i - cars.Length + 1) * 3;
        }
        return level;
    }
}
