// Builds one scene around prabhutestnew1 in code, as the engine would load it, and
// plays it in the engine stand-in (stubs/): the Play press, one whole 120 s stage cycle with the
// contacts that the engine's physics would deliver, then a crash that a life buys back, the run
// going on until the first piece's levelend places a new piece, and a crash that ends the game.
// Lines that begin with "t=" are the example's; the rest are the scripts' own log.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays a scripted run by stepping the stub frame loop itself and by sending trigger messages to
/// the robot where the engine's physics would have sent them. Every member is static and shares the
/// fields below.
/// </summary>
public static class Example
{
    static prabhutestnew1 runner;
    static scorehandler score;
    static trackholder track;
    static GameObject robot, start;
    /// <summary>
    /// Markers of one-off events. HashSet.Add returns true only the first time, so a check such as
    /// Time.time &gt;= 8 &amp;&amp; done.Add("breath") fires in the first frame at or past 8 s and
    /// never again.
    /// </summary>
    static readonly HashSet<string> done = new HashSet<string>();
    /// <summary>
    /// Holder z at which Step next delivers a piece's contacts. Each delivery raises it by 69, so
    /// deliveries come at z 69, 138, 207 and so on.
    /// </summary>
    static float nextPiece = 69;

    public static void Main()
    {
        Build();
        // One frame runs before Play so that Loop.Step has called every behaviour's Start before
        // PlayerMove arrives.
        Loop.Step(0.02f);
        robot.SendMessage("PlayerMove");
        Print("Play pressed");
        bool tilting = false;
        // Game time runs one second past the 120 s cycle, and each pass steps one 0.02 s frame.
        while (Time.time < 121)
        {
            Step();
            if (Time.time >= 8 && done.Add("breath"))
            {
                robot.SendMessage("OnTriggerExit", Thing("breath"));
                Print("breath left behind");
            }
            Swipe(12, "swipeup", "SwipeLeft");
            Swipe(16, "swipedown", "SwipeDown");
            // Tilt follows inair: 0.3 on x while flying and 0 otherwise. It is set and printed
            // only when inair changes.
            if (runner.inair != tilting)
            {
                tilting = runner.inair;
                Input.acceleration = new Vector3(tilting ? 0.3f : 0, 0, 0);
                Print(tilting ? "tilting right while flying" : "tilt released");
            }
            // Snapshots at 50 s and 90 s of what the tilt has done to the robot's x and to the
            // holder's z angle.
            if (Time.time >= 50 && done.Add("steered"))
                Print("steered by tilt to x " + robot.transform.position.x.ToString("F2"));
            if (Time.time >= 90 && done.Add("rolled"))
                Print("holder rolled by tilt to " + runner.holder.transform.localEulerAngles.z.ToString("F0") + " degrees");
        }
        // The first crash comes in the first frame past 121 s.
        Crash("crash");
        // The continue put the holder back with the first piece on it.
        nextPiece = 69;
        while (runner.speed == 0 && Time.time < 130) Step();
        // The two waits above are capped at 130 s of game time so the example always ends. The
        // first waits for speed to be nonzero again after the continue. The second waits for
        // Pieces to hold at least two objects, that is, a Finish-tagged piece beside the first
        // one.
        Print("after the continue");
        while (Pieces().Length < 2 && Time.time < 130) Step();
        Crash("second crash");
        // Two more seconds (100 frames of 0.02 s) let whatever the second crash set off play out
        // before the best score is read. GetInt gives 0 if HighScore was never set.
        Loop.Run(2);
        Print("game over, best score kept: " + PlayerPrefs.GetInt("HighScore"));
    }

    // One frame, with the contacts of the piece that the holder has carried to the robot.
    static void Step()
    {
        Loop.Step(0.02f);
        // Nothing is delivered until the holder's z reaches the threshold.
        if (runner.holder.transform.position.z < nextPiece) return;
        // Raising the threshold first keeps this piece's contacts to one frame. A holder that
        // moved more than 69 in a frame still gets only one delivery per frame.
        nextPiece += 69;
        // The piece whose z is nearest 0 is taken as the one at the robot. Pieces always includes
        // the first piece, so First never runs on an empty list.
        GameObject piece = Pieces().OrderBy(p => Math.Abs(p.transform.position.z)).First();
        Collider levelend = piece.transform.Find("levelend").collider;
        // Enter and exit are sent in the same frame, as when the robot passes through the
        // levelend.
        robot.SendMessage("OnTriggerEnter", levelend);
        robot.SendMessage("OnTriggerExit", levelend);
        // The first piece is built without an exit, hence the null check.
        Transform exit = piece.transform.Find("exit");
        if (exit != null) robot.SendMessage("OnTriggerEnter", exit.collider);
        Print("levelend of " + piece.name);
        // A coin contact goes with each delivered piece only while the score is still 0.
        if (score.score == 0)
        {
            robot.SendMessage("OnTriggerEnter", piece.transform.Find("coin").collider);
            Print("coin");
        }
    }

    static void Swipe(float at, string marker, string gesture)
    {
        // Fires once, in the first frame at or after the given time.
        if (Time.time < at || !done.Add(marker)) return;
        robot.SendMessage("OnTriggerEnter", Thing(marker));
        robot.SendMessage(gesture);
        // One extra frame lets OnGUI draw the hint. GUI.labels is cleared each frame just before
        // OnGUI, so the count is of that frame's labels only.
        Loop.Step(0.02f);
        Print(marker + " hint and " + gesture + ", hint labels drawn: " + GUI.labels.Count);
    }

    static void Crash(string what)
    {
        // Each crash uses a new explosion-tagged trigger object.
        robot.SendMessage("OnTriggerEnter", Thing("explosion"));
        Print(what);
    }

    static void Print(string what)
    {
        // Fixed field widths keep the columns of successive lines aligned.
        Console.WriteLine("t={0,6:F2}s clock={1,3} stage={2,-6} speed={3,2} score={4} lives={5} inair={6,-5} pieces={7}  {8}",
            Time.time, runner.time, track.stage, runner.speed, score.score, score.lives, runner.inair, Pieces().Count(), what);
    }

    static GameObject[] Pieces()
    {
        // The first piece is added by hand, since FindGameObjectsWithTag finds only Finish-tagged
        // objects and the first piece is built with no tag set.
        return GameObject.FindGameObjectsWithTag("Finish").Append(start).ToArray();
    }

    // An object with a trigger collider and that tag.
    static Collider Thing(string tag)
    {
        // The object gets the same string as its name and tag, and each call makes a new object.
        Collider c = new GameObject(tag) { tag = tag }.AddComponent<Collider>();
        c.isTrigger = true;
        return c;
    }

    static GameObject Piece(string name, params string[] parts)
    {
        // A piece's parts are child triggers named after each part, which is how Step finds them
        // with transform.Find.
        GameObject piece = new GameObject(name);
        piece.AddComponent<destroyscript>();
        foreach (string part in parts)
            Thing(part).transform.parent = piece.transform;
        return piece;
    }

    static GameObject[] Pool(string name, int count)
    {
        // Makes count prefabs named name_0, name_1 and so on, each with a levelend, an exit and a
        // coin.
        return Enumerable.Range(0, count).Select(i => Piece(name + "_" + i, "levelend", "exit", "coin").ToPrefab()).ToArray();
    }

    static GameObject Blank(string name) { return new GameObject(name).ToPrefab(); }

    static void Build()
    {
        GameObject holder = new GameObject("Holder");
        // The holder carries the track state and the first piece, which becomes its child.
        track = holder.AddComponent<trackholder>();
        // A scene's first section stays on the holder: it has no exit.
        start = Piece("first piece", "levelend", "coin");
        start.transform.parent = holder.transform;
        new GameObject("Cylinder");
        new GameObject("MironoAdsetupOct2014").AddComponent<adsetup>();
        gameplayaudio music = new GameObject("GamePlayAudio").AddComponent<gameplayaudio>();
        // PlayClip plays through this AudioSource, and the three clips give it something to play
        // for each stage.
        music.gameObject.AddComponent<AudioSource>();
        music.tunnelclip = new AudioClip();
        music.sideclip = new AudioClip();
        music.airclip = new AudioClip();

        robot = new GameObject("robot");
        // The robot starts at x 5 on the plane y = 0, which the stub CharacterController treats as
        // ground.
        robot.transform.position = new Vector3(5, 0, 0);
        robot.AddComponent<CharacterController>();
        robot.AddComponent<CapsuleCollider>();
        robot.AddComponent<Animation>();
        robot.AddComponent<AudioSource>();
        // Two empty material slots on the robot's renderer.
        robot.AddComponent<Renderer>().materials = new Material[2];
        GameObject shieldRing = new GameObject("shield");
        shieldRing.AddComponent<shield>();
        shieldRing.AddComponent<rotateshield>();
        shieldRing.AddComponent<Renderer>();
        shieldRing.transform.parent = robot.transform;
        // The shield ring, the enemy and the tilt hint all begin inactive.
        shieldRing.SetActive(false);

        score = new GameObject("ScoreHandler").AddComponent<scorehandler>();
        // scorehandler sends RestartPlayer1, PlayerMove and ShowScore to this object.
        score.player = robot;

        GameObject enemy = new GameObject("enemy robot");
        newenemy enemyScript = enemy.AddComponent<newenemy>();
        enemyScript.anim = enemy.AddComponent<Animator>();
        GameObject bullet = new GameObject("bullet");
        bullet.AddComponent<bulletdestroy>();
        enemyScript.bullet = bullet.ToPrefab();
        enemyScript.t1 = new GameObject("muzzle").transform;
        enemyScript.t1.parent = enemy.transform;
        enemyScript.s2 = new GameObject("missile sound");
        enemyScript.s2.AddComponent<missile>().t1 = new AudioClip();
        enemyScript.s2.AddComponent<AudioSource>();
        enemy.SetActive(false);

        GameObject tiltHint = new GameObject("tilt hint");
        tiltHint.AddComponent<tilt>();
        tiltHint.AddComponent<GUITexture>().enabled = false;
        tiltHint.SetActive(false);

        // The runner goes on the robot and is handed the scene's objects and assets, starting at
        // speed 20.
        runner = robot.AddComponent<prabhutestnew1>();
        runner.speed = 20;
        runner.holder = holder;
        runner.scorehandler = score.gameObject;
        runner.controller = robot.GetComponent<CharacterController>();
        runner.robotmesh = robot;
        runner.robot = enemy;
        runner.shield = shieldRing;
        runner.tilt = tiltHint;
        runner.maincam = new GameObject("Main Camera");
        runner.targetobj = new GameObject("camera target");
        runner.s1 = new GameObject("shield spot").transform;
        runner.s2 = new GameObject("key spot").transform;
        runner.mat1 = new Material();
        runner.mat2 = new Material();
        runner.expaudio = new AudioClip();
        runner.jumpaudio = new AudioClip();
        runner.coinsound = new AudioClip();
        runner.shieldobj = Blank("shield pickup");
        runner.key = Blank("key");
        runner.coineffect = Blank("coin effect");
        runner.destroyeffect = Blank("destroy effect");
        runner.swipup = new Texture();
        runner.swipdown = new Texture();
        runner.swipleft = new Texture();
        runner.swipright = new Texture();
        runner.tiltTexture = new Texture();
        // Fifteen pools: four tunnel and seven side pools of 4 pieces each, three air pools of 3,
        // and one water pool of 5.
        runner.t1 = Pool("tunnel A", 4);
        runner.t4 = Pool("tunnel B", 4);
        runner.t5 = Pool("tunnel C", 4);
        runner.t11 = Pool("tunnel D", 4);
        runner.t2 = Pool("side A", 4);
        runner.t7 = Pool("side B", 4);
        runner.t8 = Pool("side C", 4);
        runner.t12 = Pool("side D", 4);
        runner.t13 = Pool("side E", 4);
        runner.t14 = Pool("side F", 4);
        runner.t55 = Pool("side G", 4);
        runner.t3 = Pool("air A", 3);
        runner.t9 = Pool("air B", 3);
        runner.t10 = Pool("air C", 3);
        runner.t20 = Pool("water", 5);
    }
}
