/*
 * Checks the small scripts one at a time, each on a bare object from SceneTest.Add with only the
 * fields and components it uses. Each test runs Loop time or sends the script's message, then
 * reads transforms, materials, renderers, animator triggers or Holder's children. ShieldOnRobot
 * pairs a shield with a disabled prabhutestnew so the shield's effect on the robot's materials can
 * be seen.
 */
using UnityEngine;
using Xunit;

public class SmallScriptTests : SceneTest
{
    [Fact]
    public void BulletIsGoneFiveSecondsAfterItStarts()
    {
        GameObject bullet = Add<bulletdestroy>("bullet").gameObject;
        Loop.Run(4.9f);
        Assert.True(bullet.isInScene);
        Loop.Run(0.2f);
        Assert.False(bullet.isInScene);
    }

    [Fact]
    public void DestroyMessageRemovesThePieceAndItsChildren()
    {
        GameObject piece = Add<destroyscript>("piece").gameObject;
        GameObject exit = new GameObject("exit");
        exit.transform.parent = piece.transform;
        // The first step runs the piece for a frame before the message. The second lets the
        // deferred removal take effect.
        Loop.Step(0.02f);
        piece.SendMessage("Destroy");
        Loop.Step(0.02f);
        Assert.False(piece.isInScene);
        Assert.Null(GameObject.Find("exit"));
    }

    [Fact]
    public void MissileAudioPlaysClipT1()
    {
        missile m = Add<missile>("missile");
        m.t1 = new AudioClip();
        AudioSource source = m.gameObject.AddComponent<AudioSource>();
        m.gameObject.SendMessage("MissileAudio");
        Assert.Same(m.t1, source.clip);
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void RotatorsTurnAtTheirRates()
    {
        Transform ed = Add<rotateed>("ed").transform;
        Transform shieldRing = Add<rotateshield>("ring").transform;
        Transform cam = Add<stratingcamera>("cam").transform;
        cam.position = new Vector3(10, 0, 0);
        Loop.Run(1);
        // After one second, ed has turned 90 degrees about z and the ring 90 degrees about y. The
        // camera, starting at x 10, has moved round the origin by π/9 rad, which is 20 degrees and
        // also shows as its z angle.
        Assert.Equal(90, ed.localEulerAngles.z, 1);
        Assert.Equal(90, shieldRing.localEulerAngles.y, 1);
        Assert.Equal(10 * (float)Math.Cos(Math.PI / 9), cam.position.x, 2);
        Assert.Equal(10 * (float)Math.Sin(Math.PI / 9), cam.position.y, 2);
        Assert.Equal(20, cam.eulerAngles.z, 1);
    }

    [Fact]
    public void TextureScrollsWithTimeUntilCheck()
    {
        texturescroll scroll = Add<texturescroll>("water");
        Material material = new Material { mainTexture = new Texture() };
        scroll.gameObject.AddComponent<Renderer>().material = material;
        Loop.Run(2);
        // An offset of 1.0 after 2 s means 0.5 per second. Check puts it back to 0 by the next
        // frame.
        Assert.Equal(1.0f, material.mainTextureOffset.x, 3);
        Assert.Equal(TextureWrapMode.Repeat, material.mainTexture.wrapMode);
        scroll.gameObject.SendMessage("Check");
        Loop.Step(0.02f);
        Assert.Equal(0, material.mainTextureOffset.x);
    }

    [Fact]
    public void TiltHintHidesThreeSecondsAfterShownWithItsTextureOn()
    {
        GameObject hint = Add<tilt>("tilt").gameObject;
        GUITexture texture = hint.AddComponent<GUITexture>();
        texture.enabled = false;
        // At 2.9 s the hint is still active, and by 3.1 s it is hidden with its GUITexture
        // switched on.
        Loop.Run(2.9f);
        Assert.True(hint.active);
        Loop.Run(0.2f);
        Assert.False(hint.active);
        Assert.True(texture.enabled);
    }
}

public class MendedScriptTests : SceneTest
{
    [Fact]
    public void MenuSpinsBloomAndClampsCameraYawFromTwoSeconds()
    {
        move menu = Add<move>("menu");
        menu.speed = 30;
        menu.bloom = new GameObject("bloom");
        menu.camera1 = new GameObject("camera1");
        Animation cameraAnimation = menu.camera1.AddComponent<Animation>();
        Input.acceleration = new Vector3(0.5f, 0, 0);
        // A speed of 30 over 1.5 s gives the bloom 45 degrees of yaw. Acceleration x of 0.5 has
        // turned the camera to 7.5.
        Loop.Run(1.5f);
        Assert.Equal(45, menu.bloom.transform.eulerAngles.y, 0.5);
        Assert.Equal(7.5, menu.camera1.transform.eulerAngles.y, 0.5);
        Assert.True(cameraAnimation.IsPlaying("camera1"));
        Input.acceleration = Vector3.zero;
        Loop.Run(1);
        // After two seconds, a yaw set below range comes back as 11 and one set above range as 18
        // after one step.
        menu.camera1.transform.eulerAngles = new Vector3(0, -3, 0);
        Loop.Step(0.02f);
        Assert.Equal(11, menu.camera1.transform.eulerAngles.y, 0.01);
        menu.camera1.transform.eulerAngles = new Vector3(0, 30, 0);
        Loop.Step(0.02f);
        Assert.Equal(18, menu.camera1.transform.eulerAngles.y, 0.01);
    }

    [Fact]
    public void MovingObjectTurnsBackAtTheBoundsAndReturnsFromOutside()
    {
        moveobj inside = Add<moveobj>("inside");
        inside.speed = 2;
        moveobj outside = Add<moveobj>("outside");
        outside.speed = 2;
        outside.transform.localPosition = new Vector3(5, 0, 0);
        // The inside object ends at x 1 rather than 6, so it turned back. The one starting at x 5
        // must come back within -3.6 to 3.5.
        Loop.Run(3);
        Assert.Equal(1, inside.transform.localPosition.x, 0.1);
        Assert.InRange(outside.transform.localPosition.x, -3.6f, 3.5f);
    }

    [Fact]
    public void EnemyFiresEveryThreeSecondsUntilSentBack()
    {
        GameObject holder = new GameObject("Holder");
        newenemy enemy = Add<newenemy>("enemy");
        Animator animator = enemy.gameObject.AddComponent<Animator>();
        enemy.bullet = new GameObject("bullet").ToPrefab();
        enemy.t1 = new GameObject("muzzle").transform;
        enemy.t1.position = new Vector3(1, 2, 3);
        missile sound = Add<missile>("missile sound");
        AudioSource source = sound.gameObject.AddComponent<AudioSource>();
        enemy.s2 = sound.gameObject;
        // At 3.1 s there is one shot: movefront is triggered, a bullet clone sits under Holder at
        // the muzzle's z of 3 and the missile sound plays. At 6.1 s there are two shots and up is
        // true.
        Loop.Run(3.1f);
        Assert.Equal(new[] { "movefront" }, animator.triggers);
        Transform shot = holder.transform.Find("bullet(Clone)");
        Assert.Equal(3, shot.position.z, 3);
        Assert.True(source.isPlaying);
        Assert.False(animator.GetBool("up"));
        Loop.Run(3);
        Assert.Equal(2, holder.transform.childCount);
        Assert.True(animator.GetBool("up"));
        // Key a sends the enemy back. It ends on moveback, inactive, and ten more seconds leave
        // exactly three shots.
        Input.PressKey("a");
        Loop.Run(3.1f);
        Assert.Equal("moveback", animator.triggers.Last());
        Assert.False(enemy.gameObject.active);
        Loop.Run(10);
        Assert.Equal(3, holder.transform.childCount);
    }

    [Fact]
    public void EnemyTimerCountsSecondsUntilCancelled()
    {
        newenemy enemy = Add<newenemy>("enemy");
        enemy.gameObject.AddComponent<Animator>();
        // Disabled so that only the timer messages drive it. Two full seconds count 2, and
        // CancelTimer stops the count.
        enemy.enabled = false;
        enemy.gameObject.SendMessage("StartTimer");
        Loop.Run(2.1f);
        Assert.Equal(2, enemy.time);
        enemy.gameObject.SendMessage("CancelTimer");
        Loop.Run(2);
        Assert.Equal(2, enemy.time);
    }

    [Fact]
    public void ShakingMovesWithinDistanceThenPutsBack()
    {
        shake s = Add<shake>("camera");
        s.shakeTime = 0.5f;
        s.shakeDist = 0.2f;
        s.transform.position = new Vector3(1, 1, 1);
        s.gameObject.SendMessage("Shaking");
        // The first frame offsets the camera by exactly shakeDist. A second Shaking 0.2 s into the
        // first still ends back at (1, 1, 1).
        Loop.Step(0.02f);
        Assert.Equal(0.2, (s.transform.position - new Vector3(1, 1, 1)).magnitude, 3);
        Loop.Run(0.6f);
        Assert.Equal(new Vector3(1, 1, 1).ToString(), s.transform.position.ToString());
        s.gameObject.SendMessage("Shaking");
        Loop.Run(0.2f);
        s.gameObject.SendMessage("Shaking");
        Loop.Run(0.8f);
        Assert.Equal(new Vector3(1, 1, 1).ToString(), s.transform.position.ToString());
    }

    static (shield, Renderer robotRenderer, prabhutestnew robot) ShieldOnRobot()
    {
        prabhutestnew robot = Add<prabhutestnew>("robot");
        // Disabled so that only the shield acts. Both robot materials start as mat2, so the change
        // to mat1 is visible.
        robot.enabled = false;
        robot.robotmesh = robot.gameObject;
        robot.mat1 = new Material();
        robot.mat2 = new Material();
        Renderer robotRenderer = robot.gameObject.AddComponent<Renderer>();
        robotRenderer.materials = new[] { robot.mat2, robot.mat2 };
        shield s = Add<shield>("shield");
        s.gameObject.AddComponent<Renderer>();
        s.transform.parent = robot.transform;
        return (s, robotRenderer, robot);
    }

    [Fact]
    public void ShieldBlinksFromFiveSecondsAndGivesMaterialBackAtTen()
    {
        var (s, robotRenderer, robot) = ShieldOnRobot();
        Loop.Run(4.9f);
        Assert.True(s.renderer.enabled);
        var seen = new HashSet<bool>();
        // Ten steps around the five-second mark must see the renderer both on and off.
        for (int i = 0; i < 10; i++) { Loop.Step(0.02f); seen.Add(s.renderer.enabled); }
        Assert.Equal(2, seen.Count);
        Loop.Run(5);
        Assert.Equal(new[] { robot.mat1, robot.mat1 }, robotRenderer.materials);
        Assert.False(s.gameObject.active);
    }

    [Fact]
    public void ShieldDestroysHazardsAndHidesOnLast()
    {
        shield s = ShieldOnRobot().Item1;
        Loop.Step(0.02f);
        // Each hazard is removed on contact while the shield stays active; a contact tagged last
        // hides the shield at once.
        foreach (string tag in new[] { "explosion", "shield", "missile", "crate" })
        {
            Collider hazard = Tagged(tag);
            s.gameObject.SendMessage("OnTriggerEnter", hazard);
            Loop.Step(0.02f);
            Assert.False(hazard.gameObject.isInScene, tag);
        }
        Assert.True(s.gameObject.active);
        s.gameObject.SendMessage("OnTriggerEnter", Tagged("last"));
        Assert.False(s.gameObject.active);
    }
}
