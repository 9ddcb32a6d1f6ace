/*
 * Builds the game's three scenes and its prefabs in code, as build callbacks for Engine. Register
 * stores the level-button prefab and the scene builders. Engine.Load later runs one builder in a
 * world emptied of unkept roots, then wakes the new roots. Each builder makes a canvas with its
 * scripts and wires their fields and button listeners the way the editor would. The race scene
 * adds a level manager holding two inactive courses, five racers in parallel lanes, a crown and a
 * camera rig. Every object goes through Obj, which parents it before giving it a world position.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes and prefabs, built in code from the game's classes with their fields wired as the
/// editor wires them. Art is blank: objects carry no meshes.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The prefab gets a child named Text, so Game.Label reads its caption from that label
        // rather than from the object name.
        var button = new GameObject("LevelButton");
        button.AddComponent<Button>();
        button.AddComponent<LevelItem>();
        Label(button.transform, "Text", "");
        Engine.AddResource("Prefabs/LevelButton", button);
        // Registration order sets the build indices: start 0, 1 1 and menu 2. Game.Start loads
        // index 0, and LoadScene by name looks the index up in this list.
        Engine.AddScene("start", StartScene);
        Engine.AddScene("1", RaceScene);
        Engine.AddScene("menu", MenuScene);
    }

    static void StartScene()
    {
        // A scene load destroys every root not kept, so each scene builds its own AdManager.
        Ads();
        var canvas = Obj("Canvas", null, 0, 0, 0);
        var p = canvas.AddComponent<PLayburt>();
        Button(canvas, "Play", p.PLay);
        Button(canvas, "Skip", p.Skip);
    }

    static void MenuScene()
    {
        Ads();
        var canvas = Obj("Canvas", null, 0, 0, 0);
        Label(canvas.transform, "title", "Select level").gameObject.AddComponent<Menu1>();
        var content = Obj("content", canvas.transform, 0, 0, 0);
        content.AddComponent<Menu>().tr = content.transform;
        content.AddComponent<LevelManager>();
    }

    static void RaceScene()
    {
        Ads();
        var canvas = Obj("Canvas", null, 0, 0, 0);
        var ui = canvas.AddComponent<UImanager>();
        // Panels start inactive, and Live skips inactive objects, so TapToStart can be clicked
        // only after a script activates its panel.
        ui.taptostartpanel = Panel(canvas, "taptostartpanel");
        Button(ui.taptostartpanel, "TapToStart", ui.taptostart);
        var hint = Obj("hint", ui.taptostartpanel.transform, 0, 0, 0);
        hint.AddComponent<Image>();
        hint.AddComponent<FadeText>();
        ui.levelcompletepanel = Panel(canvas, "levelcompletepanel");
        Button(ui.levelcompletepanel, "Next", ui.nextbutton);
        ui.levelfailpanel = Panel(canvas, "levelfailpanel");
        Button(ui.levelfailpanel, "Restart", ui.restartbuton);
        ui.rankpanel = Panel(canvas, "rankpanel");
        ui.myranktxt = Label(ui.rankpanel.transform, "myranktxt", "");
        ui.skip = Panel(canvas, "skip");
        Button(ui.skip, "Skip", ui.AdsSkip);

        var levels = Obj("LEVELMANAGER", null, 0, 0, 0).AddComponent<LEVELMANAGER>();
        levels.levnotext = Label(canvas.transform, "levnotext", "");
        // The ball is registered as a prefab before its Rigidbody is added. The body still belongs
        // to the prefab and is handed to each launcher.
        var ball = Box("ball", null, 0, 0, 0, 0.5f, 0.5f, 0.5f, "OBSTACLES", false);
        Engine.AddResource("Prefabs/Ball", ball);
        var balls = ball.AddComponent<Rigidbody>();
        levels.levels = new[] { Course(1, 20, 35, 55, 45, 70, balls), Course(2, 30, 50, 60, 72, 90, balls) };

        var crown = Obj("crown", null, 0, 0, 0, "CROWN");
        var gm = Obj("Gamemanager", null, 0, 0, 0).AddComponent<Gamemanager>();
        // Index 0 is the player in the centre lane, x = 0. The AIs run at -4, -2, 2 and 4, clear
        // of the mover and block, which are 1.8 wide at x = 0 and span -0.9 to 0.9.
        float[] lanes = { 0, -4, -2, 2, 4 };
        for (int i = 0; i < lanes.Length; i++)
        {
            var racer = Box(i == 0 ? "Player" : "AI" + i, null, lanes[i], 0, 0, 1, 2, 1, i == 0 ? "Player" : "AI", false);
            // With height 2 and centre 1, the box spans y 0 to 2, so a racer at y 0 rests on the
            // ground's top face at y 0.
            racer.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
            // Only X and Z rotation are frozen, so Physics.Simulate still moves the racer by
            // gravity and velocity.
            racer.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
            racer.AddComponent<Animator>();
            if (i == 0) racer.AddComponent<playerm>();
            else racer.AddComponent<AIrun>();
            racer.AddComponent<Ranking>().crown = crown;
            // Obj sets world positions after parenting, so this model sits at local (0, 0, 0) on
            // its racer.
            Obj("model", racer.transform, lanes[i], 0, 0);
            gm.players.Add(racer);
        }
        var rig = Obj("CameraRig", null, 0, 8, -10);
        rig.AddComponent<Animator>().enabled = false;
        Obj("Main Camera", rig.transform, 0, 8, -10, "MainCamera");
    }

    /// <summary>One level root, inactive: ground, jump pad, checkpoint, obstacles, ball launcher and
    /// finish, each at its z. The player's lane (x = 0) holds the moving blocks; the others run clear.</summary>
    static GameObject Course(int n, float jump, float checkpoint, float mover, float block, float end, Rigidbody ball)
    {
        var root = Obj("Level" + n, null, 0, 0, 0).transform;
        // Slabs are 10 deep and placed every 10 units. For end 70, z runs 0 to 80, so nine slabs
        // cover z -5 to 85, and their width of 12 covers every lane.
        for (float z = 0; z <= end + 10; z += 10) Box("ground", root, 0, -0.5f, z, 12, 1, 10, "GROUND", false);
        Box("jump", root, 0, 0.1f, jump, 12, 0.2f, 1, "JUMP", true);
        var cp = Box("checkpoint", root, 0, 1.5f, checkpoint, 12, 3, 1, "CHECKPOINT", true);
        cp.AddComponent<Animator>().enabled = false;
        cp.AddComponent<Checkpoint>();
        var m = Box("mover", root, 0, 3, mover, 1.8f, 2, 1, "OBSTACLES", false).AddComponent<SS_TrignometricMovement>();
        m.Distance = new Vector3(0, 3, 0);
        m.MovementFrequency = new Vector3(0, 2, 0);
        Box("block", root, 0, 1, block, 1.8f, 2, 1, "OBSTACLES", false).AddComponent<OBJMOVE>();
        var hammer = Box("hammer", root, 0, 5, checkpoint + 5, 12, 0.5f, 0.5f, "OBSTACLES", false);
        var r = hammer.AddComponent<SS_TrignometricRotation>();
        r.AngleLimit = new Vector3(0, 0, 45);
        r.RotationFrequency = new Vector3(0, 0, 1);
        hammer.AddComponent<hAMMER>();
        Box("spinner", root, 8, 1, mover, 1, 2, 1, "OBSTACLES", false).AddComponent<SS_move>().RotationSpeed = new Vector3(0, 90, 0);
        var launcher = Obj("launcher", root, -9, 6, jump + 10).AddComponent<ballinsst>();
        launcher.pos = launcher.transform;
        launcher.ball = ball;
        launcher.speed = 500;
        var f = Box("finish", root, 0, 1.5f, end, 12, 3, 1, "FINISH", true).AddComponent<finish>();
        // World y 3 under a finish at y 1.5 gives PE1 and PE2 a local offset of (0, 1.5, 0).
        f.PE1 = Obj("PE1", f.transform, 0, 3, end);
        f.PE2 = Obj("PE2", f.transform, 0, 3, end);
        // While inactive, the course is skipped by Live, so it gets no physics, Start or Update
        // until something activates it.
        root.gameObject.SetActive(false);
        return root.gameObject;
    }

    static void Ads()
    {
        var g = Obj("AdManager", null, 0, 0, 0);
        g.AddComponent<AdmobInterface>().ttadManager = g.AddComponent<TtadManager>();
    }

    static GameObject Obj(string name, Transform parent, float x, float y, float z, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        // The parent is set first because the position setter stores the value minus the parent's
        // position, which makes x, y and z world coordinates.
        g.transform.parent = parent;
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    static GameObject Box(string name, Transform parent, float x, float y, float z, float w, float h, float d, string tag, bool trigger)
    {
        var g = Obj(name, parent, x, y, z, tag);
        var c = g.AddComponent<BoxCollider>();
        c.size = new Vector3(w, h, d);
        c.isTrigger = trigger;
        return g;
    }

    static GameObject Panel(GameObject canvas, string name)
    {
        var g = Obj(name, canvas.transform, 0, 0, 0);
        g.SetActive(false);
        return g;
    }

    /// <summary>
    /// These buttons have no Text child, so Game.Label falls back to the object name, which is what
    /// click NAME matches.
    /// </summary>
    static void Button(GameObject parent, string name, Action click) => Obj(name, parent.transform, 0, 0, 0).AddComponent<Button>().onClick.AddListener(click);

    static Text Label(Transform parent, string name, string text)
    {
        var t = Obj(name, parent, 0, 0, 0).AddComponent<Text>();
        t.text = text;
        return t;
    }
}
