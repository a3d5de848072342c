// The scenes, built in code as the editor would hold them: each object the scripts look up or are
// handed, with its name, tag, components, children and wired fields. Wiring only, no game logic;
// placed so that nothing overlaps or sits under another until moved.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Maps build indices to builders. Index 2 gets no entry, so Player.Load(2) logs that the level
    /// is not in the build list and leaves the current scene in place.
    /// </summary>
    public static void Register()
    {
        Player.buildList[0] = Menu;
        Player.buildList[1] = LevelSelection;
        // All ten level indices, 3 through 12, share one builder, so every level starts from the
        // same layout.
        for (int level = 3; level <= 12; level++)
        {
            Player.buildList[level] = Level;
        }
    }

    /// <summary>
    /// Sets the tag, world position, parent and active state, then adds the components in the order
    /// given. Named arguments let callers skip straight to tag, active, parent or components.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool active = true, Transform parent = null, params Type[] components)
    {
        GameObject g = new GameObject(name);
        g.tag = tag;
        g.transform.position = new Vector3(x, y, z);
        g.transform.parent = parent;
        // With active false the frame loop skips the object. Its behaviours get no Start, Update
        // or trigger, and its colliders are not tested, until something activates it.
        g.SetActive(active);
        foreach (Type t in components)
        {
            g.AddComponent(t);
        }
        return g;
    }

    static GameObject Make(string name, params Type[] components)
    {
        return Make(name, 0, 0, 0, "Untagged", true, null, components);
    }

    /// <summary>
    /// Like the short Make, but the object starts inactive. This is for dialogs, markers and other
    /// objects the scripts switch on later.
    /// </summary>
    static GameObject Hidden(string name, params Type[] components)
    {
        return Make(name, 0, 0, 0, "Untagged", false, null, components);
    }

    /// <summary>
    /// Assets are only named objects. The "show" command prints a Sprite by its name, so a name
    /// such as "select pressed" is what a run reports.
    /// </summary>
    static Sprite S(string name)
    {
        return new Sprite { name = name };
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    static GameObject Image(string name, string sprite)
    {
        GameObject g = Make(name, typeof(Image));
        g.GetComponent<Image>().sprite = S(sprite);
        return g;
    }

    /// <summary>
    /// The MainCamera tag lets Camera.main find this object, and the tap command projects through
    /// it. Camera and AudioSource are added first, then the scripts in the order passed.
    /// </summary>
    static GameObject MainCamera(params Type[] scripts)
    {
        return Make("Main Camera", 0, 0, -10, "MainCamera", true, null, new[] { typeof(Camera), typeof(AudioSource) }.Concat(scripts).ToArray());
    }

    static void Menu()
    {
        MainMenuScene menu = MainCamera(typeof(MainMenuScene)).GetComponent<MainMenuScene>();
        // The buttons sit 3 units apart on x while their boxes are 1 unit wide, so a tap at one
        // button's screen point can't fall inside another's box.
        menu.PlayButton = Make("PlayButton", 0, 0, 0, components: typeof(BoxCollider));
        menu.FeedBack = Make("FeedBack", -3, 0, 0, components: typeof(BoxCollider));
        menu.MoreApps = Make("MoreApps", 3, 0, 0, components: typeof(BoxCollider));
        menu.rateUsDialoge = Hidden("rateUsDialoge");
        menu.backGroundImage = Make("backGroundImage");
        menu.Click = Clip("Click");
    }

    static void LevelSelection()
    {
        GameObject camera = MainCamera(typeof(LevelSelectionSceneScript), typeof(ButtonEvents));
        LevelSelectionSceneScript selection = camera.GetComponent<LevelSelectionSceneScript>();
        // Two rows of five, with x = -6 + 3·(i % 5) and y 1.5 for the first five, -1.5 after. For
        // i = 7, Level8 sits at x 0, y -1.5.
        selection.LevelPictures = Enumerable.Range(0, 10).Select(i => Make("Level" + (i + 1), -6 + 3 * (i % 5), i < 5 ? 1.5f : -1.5f, 0, components: typeof(BoxCollider))).ToArray();
        // Lock names and level names line up by index: index i holds Level(i+1) and Lock(i+1). All
        // locks start hidden.
        selection.Locks = Enumerable.Range(1, 10).Select(i => Hidden("Lock" + i)).ToArray();
        selection.levelLockedDialogue = Hidden("levelLockedDialogue");
        selection.Backbutton = Make("Backbutton");
        selection.loading = Hidden("loading");
        // levelObj starts on LevelRefrence1, the first of the ten sprites set in LevelRefrence on
        // the next line.
        selection.levelObj = Image("levelObj", "LevelRefrence1");
        selection.LevelRefrence = Enumerable.Range(1, 10).Select(i => S("LevelRefrence" + i)).ToArray();
        selection.sound_touch = Clip("sound_touch");
        ButtonEvents buttons = camera.GetComponent<ButtonEvents>();
        // Each button gets an Image showing its normal sprite, plus a plain and a "pressed" sprite
        // to swap between.
        buttons.select = Image("select", "select");
        buttons.selectSprite = S("select");
        buttons.selectSprite2 = S("select pressed");
        buttons.back = Image("back", "back");
        buttons.backSprite = S("back");
        buttons.backSprite2 = S("back pressed");
        buttons.leftarrow = Image("leftarrow", "left");
        buttons.leftsprite = S("left");
        buttons.leftsprite2 = S("left pressed");
        buttons.rightarrow = Image("rightarrow", "right");
        buttons.rightsprite = S("right");
        buttons.rightsprite2 = S("right pressed");
    }

    /// <summary>
    /// Build indices 3 to 12: the UI camera with GameController, the bus and its stops, the
    /// harvester and its fields, the AI bike on its waypoints, the turret and an army tank.
    /// </summary>
    static void Level()
    {
        // Tagged "Uicamera" because Timer reaches GameController through FindWithTag("Uicamera").
        // It is not tagged MainCamera, so taps in a level project through the Main Camera at (0,
        // 5, -20).
        GameObject ui = Make("UICamera", 0, 0, -10, "Uicamera", true, null, typeof(Camera), typeof(AudioSource), typeof(GameController), typeof(CameraHandler));
        GameObject mainCamera = Make("Main Camera", 0, 5, -20, "MainCamera", true, null, typeof(Camera), typeof(CameraControl));
        Make("Names", 20.9f, 4, 0, components: typeof(SpriteRenderer));
        GameController game = ui.GetComponent<GameController>();
        game.Hcamera = ui.GetComponent<Camera>();
        game.MainCamera = mainCamera;
        // These dialogs start hidden but carry an Image, so "show" can report whatever sprite a
        // script gives them.
        game.MissionDialoug = Hidden("MissionDialoug", typeof(Image));
        game.FeulDialoug = Hidden("FeulDialoug", typeof(Image));
        game.PauseDialoge = Hidden("PauseDialoge", typeof(Image));
        game.Gamedialoge = Hidden("Gamedialoge", typeof(Image));
        game.Pausebutton = Make("Pausebutton");
        game.Nextbutton = Hidden("Nextbutton");
        game.okbtn = Make("okbtn");
        game.CameraButton = Make("CameraButton");
        // The Text objects start hidden. GameController holds the Text components themselves, not
        // their objects.
        game.MoneyScore = Hidden("MoneyScore", typeof(Text)).GetComponent<Text>();
        game.TimeScore = Hidden("TimeScore", typeof(Text)).GetComponent<Text>();
        game.Missions = new[] { S("Mission1"), S("Mission2"), S("Mission3") };
        game.TimeUp = S("TimeUp");
        game.crashed = S("crashed");
        game.rotate_script = new[] { Make("SteeringWheel", typeof(Rotation)).GetComponent<Rotation>(), Make("Steering", typeof(Rotation)).GetComponent<Rotation>() };
        game.BtnCarControls = new[] { Make("Accelerator"), Make("Brake"), Make("Left"), Make("Right") };
        game.UiItems = new[] { Make("Horn"), Make("Lights"), Make("Map") };
        game.TouchSound = Clip("TouchSound");
        game.Fail = Clip("Fail");
        game.Win = Clip("Win");
        game.FireSound = Clip("FireSound");
        CameraHandler cameras = ui.GetComponent<CameraHandler>();
        cameras.InsiderCam = Hidden("InsiderCam", typeof(Camera));
        cameras.SideViewCams = Hidden("SideViewCams");
        cameras.Dashboard = Hidden("Dashboard");
        cameras.LifeImage = Make("LifeImage");

        // Trigger enters fire only when the axis-aligned boxes start to overlap on all three axes.
        // The bus at y 3 spans 2.5 to 3.5 and clears the stop boxes at y 0 until it is moved. Its
        // Rigidbody moves it by its velocity each Step.
        Make("Bus", 0, 3, 0, components: new[] { typeof(Rigidbody), typeof(BoxCollider), typeof(BusStopDetection) });
        // Two stops built alike, at x 10 and x 20. The second's names and tags get the suffix "1":
        // BusStop1, parking1, drop1.
        foreach (var (suffix, x) in new[] { ("", 10), ("1", 20) })
        {
            Transform stop = Make("BusStop" + suffix, x, 0, 0, "parking" + suffix, components: new[] { typeof(BoxCollider), typeof(CharacterForward) }).transform;
            Make("StopMarker" + suffix, x, 1, 0, parent: stop);
            // The passengers stand 1.5 apart on z, more than their 1-unit boxes, so they don't
            // overlap each other at the start.
            Make("Passenger" + suffix + "a", x, 3, -2, "passenger", parent: stop, components: typeof(BoxCollider));
            Make("Passenger" + suffix + "b", x, 3, -3.5f, "passenger", parent: stop, components: typeof(BoxCollider));
            Transform drop = Make("Drop" + suffix, x, 0, 10, "drop" + suffix, components: typeof(BoxCollider)).transform;
            // A disabled collider is left out of Physics.Colliders. Until a script enables it, the
            // drop zone neither triggers nor stops raycasts, and its marker stays hidden too.
            drop.GetComponent<BoxCollider>().enabled = false;
            Make("DropMarker" + suffix, x, 1, 10, active: false, parent: drop);
        }

        // The harvester sits 20 units along z from the bus. Its TruckHarvest and TruckOver markers
        // are at x 10 and x 20 on the same z.
        HarvesterDetection harvester = Make("Harvester", 0, 3, 20, components: new[] { typeof(Rigidbody), typeof(BoxCollider), typeof(HarvesterDetection) }).GetComponent<HarvesterDetection>();
        Make("HarvestMarker", 10, 0, 20, "TruckHarvest", components: typeof(BoxCollider));
        Make("OverMarker", 20, 0, 20, "TruckOver", components: typeof(BoxCollider));
        // FieldsToCrop is a plain parent at x 30 holding Field1 and Field2 further along z.
        harvester.FieldsToCrop = Make("FieldsToCrop", 30, 0, 20);
        Make("Field1", 30, 0, 25, parent: harvester.FieldsToCrop.transform);
        Make("Field2", 30, 0, 30, parent: harvester.FieldsToCrop.transform);
        harvester.PointArrow = Make("PointArrow");
        harvester.OverParking = Hidden("OverParking");
        harvester.Dumper = Hidden("Dumper");
        // StartPostion and EndPostion have no collider. They are positions only, at y 3 like the
        // harvester.
        harvester.StartPostion = Make("StartPostion", 10, 3, 25);
        harvester.EndPostion = Make("EndPostion", 20, 3, 25);
        harvester.CropParticles = Hidden("CropParticles");
        harvester.InsideHump = Hidden("InsideHump");
        harvester.BtnHarvest = Hidden("BtnHarvest");

        // The bike sits at z 0, 5 units short of Waypoint1, so no trigger fires until it moves.
        // The last waypoint is tagged "LastWaypoint" instead of "waypoint".
        AiBikeController bike = Make("AiBike", -30, 0, 0, components: new[] { typeof(BoxCollider), typeof(AiBikeController) }).GetComponent<AiBikeController>();
        bike.waypoints = new[] { Make("Waypoint1", -30, 0, 5, "waypoint", components: typeof(BoxCollider)).transform, Make("Waypoint2", -25, 0, 5, "waypoint", components: typeof(BoxCollider)).transform, Make("Waypoint3", -25, 0, 0, "LastWaypoint", components: typeof(BoxCollider)).transform };

        // The turret has no collider. Its muzzle is one unit toward the army tank, which sits 20
        // units away along z.
        HitInRange turret = Make("Turret", 0, 0, -40, components: typeof(HitInRange)).GetComponent<HitInRange>();
        turret.muzzleTransform = Make("Muzzle", 0, 0, -39, parent: turret.transform).transform;
        Make("ArmyTank", 0, 0, -20, "armytank", components: typeof(BoxCollider));
    }
}
