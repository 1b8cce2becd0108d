/*
 * Builds the objects a runner expects to find in play and gives tests handles to them. The
 * constructor makes the shared named objects first, then the robot, its components and the runner,
 * and last fills the runner's public fields through Wire. Wire can therefore rely on the runner's
 * type and the controller already existing. Tests read and write runner fields by name through the
 * indexer, and they deliver contacts by sending the engine's callback messages to the robot.
 */
using System.Reflection;
using UnityEngine;

// A scene around one runner, built as the engine would load it: the robot with its components
// and the runner, the named objects with their receivers, and placeholder prefabs for every pool
// that the runner indexes, wired to the runner's public fields by name.
public class RunnerScene
{
    public readonly GameObject robot, holder, target, start;
    public readonly MonoBehaviour runner;
    public readonly scorehandler score;
    public readonly trackholder track;
    public readonly gameplayaudio music;
    public readonly adsetup ads;
    public readonly CharacterController controller;
    public readonly Animation animation;

    public RunnerScene(Type runnerType)
    {
        score = new GameObject("ScoreHandler").AddComponent<scorehandler>();
        holder = new GameObject("Holder");
        track = holder.AddComponent<trackholder>();
        music = new GameObject("GamePlayAudio").AddComponent<gameplayaudio>();
        music.gameObject.AddComponent<AudioSource>();
        music.tunnelclip = new AudioClip { name = "tunnel" };
        music.sideclip = new AudioClip { name = "side" };
        music.airclip = new AudioClip { name = "air" };
        new GameObject("Cylinder");
        // testingprabhu and withwater get the ads object under the other name; the component is
        // adsetup either way.
        bool version3 = runnerType == typeof(testingprabhu) || runnerType == typeof(withwater);
        ads = new GameObject(version3 ? "AdsetupVer3.0" : "MironoAdsetupOct2014").AddComponent<adsetup>();
        target = new GameObject("target");
        start = Piece("start");
        start.transform.parent = holder.transform;
        robot = new GameObject("robot");
        robot.transform.position = new Vector3(5, 0, 0);
        controller = robot.AddComponent<CharacterController>();
        robot.AddComponent<CapsuleCollider>();
        animation = robot.AddComponent<Animation>();
        robot.AddComponent<AudioSource>();
        robot.AddComponent<Renderer>().materials = new Material[2];
        // The runner type is known only at run time, so AddComponent<T> is closed over it by
        // reflection and invoked on the robot.
        runner = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(runnerType).Invoke(robot, null);
        score.player = robot;
        // GetFields with no flags yields only public fields. This must come after the runner
        // exists because Pool tests its type and every value is set on it.
        foreach (FieldInfo f in runnerType.GetFields()) Wire(f);
    }

    /// <summary>
    /// An unknown name makes GetField return null, and the access throws NullReferenceException.
    /// </summary>
    public object this[string field]
    {
        get { return runner.GetType().GetField(field).GetValue(runner); }
        set { runner.GetType().GetField(field).SetValue(runner, value); }
    }

    /// <summary>
    /// Unboxes as float, so it throws if the speed field has another type.
    /// </summary>
    public float Speed { get { return (float)this["speed"]; } }

    /// <summary>
    /// Chooses a value by field type, and by name for GameObject and GameObject[] fields. A
    /// Transform field named holder gets Holder's transform; any other name gets a new object's.
    /// Other types, and names Part does not know, give null and leave the field as the runner set
    /// it.
    /// </summary>
    void Wire(FieldInfo f)
    {
        Type t = f.FieldType;
        object value = t == typeof(GameObject[]) ? Pool(f.Name)
            : t == typeof(GameObject) ? Part(f.Name)
            : t == typeof(Transform) ? (f.Name == "holder" ? holder : new GameObject(f.Name)).transform
            : t == typeof(Material) ? new Material { name = f.Name }
            : t == typeof(AudioClip) ? new AudioClip { name = f.Name }
            : t == typeof(Texture) ? new Texture { name = f.Name }
            : t == typeof(CharacterController) ? controller
            : null;
        if (value != null) f.SetValue(runner, value);
    }

    GameObject[] Pool(string field)
    {
        if (field == "aireffect") return new[] { Hidden(new GameObject("aireffect")) };
        // playergame gets 14 hidden scene pieces, the others 5 prefabs, named field_index, such as
        // t1_0 to t1_4.
        bool scenePool = runner is playergame;
        GameObject[] pool = new GameObject[scenePool ? 14 : 5];
        for (int i = 0; i < pool.Length; i++)
        {
            GameObject piece = Piece(field + "_" + i);
            pool[i] = scenePool ? Hidden(piece) : piece.ToPrefab();
        }
        return pool;
    }

    /// <summary>
    /// robotmesh is the robot itself, while a field named robot gets a separate hidden enemy. The
    /// shield ring is hidden and parented to the robot.
    /// </summary>
    GameObject Part(string field)
    {
        switch (field)
        {
            case "holder": return holder;
            case "scorehandler": return score.gameObject;
            case "gameplayaudio": return music.gameObject;
            case "targetobj": case "target": return target;
            case "maincam": case "cam": return new GameObject("Main Camera");
            case "robotmesh": return robot;
            case "robot": return Enemy();
            case "shield":
                GameObject ring = Hidden(new GameObject("shield"));
                ring.AddComponent<shield>();
                ring.AddComponent<rotateshield>();
                ring.AddComponent<Renderer>();
                ring.transform.parent = robot.transform;
                return ring;
            case "tilt":
                GameObject hint = Hidden(new GameObject("tilt hint"));
                hint.AddComponent<tilt>();
                hint.AddComponent<GUITexture>().enabled = false;
                return hint;
            case "shieldobj": case "key": case "coineffect": case "destroyeffect":
                return new GameObject(field).ToPrefab();
            default: return null;
        }
    }

    static GameObject Enemy()
    {
        GameObject enemy = Hidden(new GameObject("enemy"));
        newenemy e = enemy.AddComponent<newenemy>();
        e.anim = enemy.AddComponent<Animator>();
        e.bullet = new GameObject("bullet").ToPrefab();
        e.t1 = new GameObject("muzzle").transform;
        e.s2 = new GameObject("missile sound");
        e.s2.AddComponent<missile>();
        e.s2.AddComponent<AudioSource>();
        return enemy;
    }

    static GameObject Hidden(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    // A track piece: destroyscript, with levelend, exit and coin triggers under it.
    public static GameObject Piece(string name)
    {
        GameObject piece = new GameObject(name);
        piece.AddComponent<destroyscript>();
        foreach (string part in new[] { "levelend", "exit", "coin" })
        {
            // Each trigger is tagged with its own name, and Trigger finds it by that name.
            GameObject trigger = new GameObject(part) { tag = part };
            trigger.AddComponent<Collider>().isTrigger = true;
            trigger.transform.parent = piece.transform;
        }
        return piece;
    }

    public static Collider Trigger(GameObject piece, string part) { return piece.transform.Find(part).collider; }

    /// <summary>
    /// These send the callbacks the engine would send the robot, so the runner reacts as it would
    /// to real contact.
    /// </summary>
    public void Enter(Collider other) { robot.SendMessage("OnTriggerEnter", other); }
    public void Leave(Collider other) { robot.SendMessage("OnTriggerExit", other); }
    public void Hit(GameObject other) { robot.SendMessage("OnControllerColliderHit", new ControllerColliderHit(other)); }

    // The start piece's levelend, entered and left: one new piece.
    public void PassLevelend()
    {
        Enter(Trigger(start, "levelend"));
        Leave(Trigger(start, "levelend"));
    }

    public GameObject[] Pieces() { return GameObject.FindGameObjectsWithTag("Finish"); }
}
