/*
 * Builds one RunnerScene per runner class and drives it through the stub frame loop. Ready steps
 * one 0.02 s frame first, then each test sets runner fields through the scene's indexer, sends
 * messages to the robot, enters or leaves trigger colliders and advances time with Loop.Step or
 * Loop.Run before reading positions, fields and components. Theories pair a runner type with the
 * values in which the classes differ, and the All data runs the checks that hold for every runner.
 * Input acceleration, axes and buttons are static, so a test that sets them sets them back before
 * a later step depends on their value.
 */
using UnityEngine;
using Xunit;

// The runners whose track holder moves: prabhutestnew, prabhutestnew1,
// randomobjects, testingprabhu, withwater.
public class HolderRunnerTests : SceneTest
{
    /// <summary>
    /// One 0.02 s frame runs before any test touches the scene, so each test starts from state the
    /// runner has already set up.
    /// </summary>
    static RunnerScene Ready(Type runner)
    {
        RunnerScene s = new RunnerScene(runner);
        Loop.Step(0.02f);
        return s;
    }

    static Vector3 At(RunnerScene s) { return s.robot.transform.position; }

    /// <summary>
    /// Feeds the MemberData theories that hold for all five runners alike.
    /// </summary>
    public static TheoryData<Type> All = new TheoryData<Type>
    {
        typeof(prabhutestnew), typeof(prabhutestnew1), typeof(randomobjects), typeof(testingprabhu), typeof(withwater)
    };

    [Theory]
    [InlineData(typeof(prabhutestnew), 80)]
    [InlineData(typeof(prabhutestnew1), 120)]
    [InlineData(typeof(randomobjects), 80)]
    [InlineData(typeof(testingprabhu), 80)]
    [InlineData(typeof(withwater), 80)]
    public void PlayMovesTheHolderAndCountsTheClock(Type runner, int wrap)
    {
        RunnerScene s = Ready(runner);
        // dead and a speed of 9 are set first, so the asserts show that PlayerMove clears the one
        // and resets the other to 6.
        s.track.dead = true;
        s["speed"] = 9f;
        s.robot.SendMessage("PlayerMove");
        Assert.False(s.track.dead);
        Assert.Equal(6, s.Speed);
        Assert.True(s.animation.IsPlaying("Robot_run"));
        Loop.Run(1);
        // After one second at speed 6 the holder has moved 6 along z, within 0.15 to allow for
        // whole frame steps.
        Assert.Equal(6, s.holder.transform.position.z, 0.15);
        // eulerAngles.y lies in 0..360, so 356 is a turn of -4 degrees in that second.
        Assert.Equal(356, GameObject.Find("Cylinder").transform.eulerAngles.y, 0.1);
        Assert.Equal(1, s["time"]);
        s["time"] = wrap - 2;
        Loop.Run(2);
        Assert.Equal(0, s["time"]);
    }

    /// <summary>
    /// Each PassLevelend places one piece. Its name before '_' must come from the pool listed for
    /// the clock value, it must be parented to the holder and it must sit at z -69. Only the second
    /// piece sets the stage.
    /// </summary>
    [Theory]
    [InlineData(typeof(prabhutestnew), 0, "t1 t4 t5 t11", "tunnel")]
    [InlineData(typeof(prabhutestnew), 25, "t2 t7 t8 t12 t13 t14", "side")]
    [InlineData(typeof(prabhutestnew), 45, "t3 t9 t10", "air")]
    [InlineData(typeof(prabhutestnew), 65, "t2 t7 t8", "side")]
    [InlineData(typeof(prabhutestnew1), 0, "t1 t4 t5 t11", "tunnel")]
    [InlineData(typeof(prabhutestnew1), 25, "t2 t7 t8 t12 t13 t14 t55", "side")]
    [InlineData(typeof(prabhutestnew1), 45, "t3 t9 t10", "air")]
    [InlineData(typeof(prabhutestnew1), 65, "t2 t7 t8", "side")]
    [InlineData(typeof(prabhutestnew1), 85, "t20", "slide")]
    [InlineData(typeof(prabhutestnew1), 105, "t55", "side")]
    [InlineData(typeof(testingprabhu), 0, "t1", "tunnel")]
    [InlineData(typeof(testingprabhu), 25, "t2", "side")]
    [InlineData(typeof(testingprabhu), 45, "t3", "air")]
    [InlineData(typeof(testingprabhu), 65, "t2", "side")]
    [InlineData(typeof(withwater), 0, "t1", "water")]
    [InlineData(typeof(withwater), 25, "t2", "side")]
    [InlineData(typeof(withwater), 45, "t3", "air")]
    [InlineData(typeof(withwater), 65, "t2", "side")]
    public void ClockSelectsTheStageWhoseSecondPieceEntersIt(Type runner, int time, string pools, string stage)
    {
        RunnerScene s = Ready(runner);
        // The stage is cleared first, so any value seen after the second piece comes from that
        // piece and not from the start.
        s.track.stage = "";
        s["time"] = time;
        for (int i = 1; i <= 2; i++)
        {
            s.PassLevelend();
            GameObject piece = s.Pieces()[i - 1];
            Assert.Contains(piece.name.Split('_')[0], pools.Split(' '));
            Assert.Same(s.holder.transform, piece.transform.parent);
            Assert.Equal(-69, piece.transform.position.z, 3);
            Assert.Equal(i == 2 ? stage : "", s.track.stage);
        }
    }

    [Theory]
    [InlineData(0, "t1", "tunnel")]
    [InlineData(1, "t2", "side")]
    [InlineData(2, "t3", "air")]
    public void RandomobjectsEntersItsRandomStageOnTheFourthPiece(int stage, string pool, string name)
    {
        RunnerScene s = Ready(typeof(randomobjects));
        s.track.stage = "";
        s["randomno"] = stage;
        s["changerandom"] = true;
        for (int i = 1; i <= 4; i++)
        {
            s.PassLevelend();
            GameObject piece = s.Pieces()[i - 1];
            Assert.StartsWith(pool + "_", piece.name);
            Assert.Equal(-204, piece.transform.position.z, 3);
            Assert.Equal(i == 4 ? name : "", s.track.stage);
        }
        // inair and the first air effect are on only for index 2, the air stage.
        Assert.Equal(stage == 2, (bool)s["inair"]);
        Assert.Equal(stage == 2, ((GameObject[])s["aireffect"])[0].active);
    }

    [Fact]
    public void StageEntriesSwitchMusicCameraEnemyFlightAndWater()
    {
        RunnerScene s = Ready(typeof(prabhutestnew1));
        Transform target = s.target.transform;
        GameObject enemy = (GameObject)s["robot"];
        // Sets the clock and passes two levelends, so the second piece enters the stage chosen by
        // that clock value.
        void Enter(int time)
        {
            s["time"] = time;
            s.PassLevelend();
            s.PassLevelend();
        }
        // Two full cycles show the entries work again after a first round; the speed check 6 + 2 *
        // cycle gives 8, then 10, and the key piece appears only on cycle 2.
        foreach (int cycle in new[] { 1, 2 })
        {
            Enter(0);
            Assert.Same(s.music.tunnelclip, s.music.audio.clip);
            // Vectors are compared as strings, so the check goes by their printed form rather than
            // exact floats.
            Assert.Equal(Vector3.zero.ToString(), target.position.ToString());
            Assert.Equal("tunnel", s.track.stage);
            // changestraight and straightno are set before the side entry, and the test then finds
            // the shield piece placed at the s1 transform.
            s["changestraight"] = true;
            s["straightno"] = 4;
            Enter(25);
            Assert.Same(s.music.sideclip, s.music.audio.clip);
            Assert.Equal(((Transform)s["s1"]).position.ToString(), s.holder.transform.Find("shieldobj(Clone)").position.ToString());
            Assert.Equal(328, target.eulerAngles.y, 1);
            Assert.Equal(2.5f, target.position.x);
            Assert.True(enemy.active);
            Assert.Contains("movefront", enemy.GetComponent<Animator>().triggers);
            Enter(45);
            Assert.Same(s.music.airclip, s.music.audio.clip);
            // The air entry raises speed by 2 from the 6 set at start, and ads.damage gets the
            // same value through the broadcast Damage.
            Assert.Equal(6 + 2 * cycle, s.Speed);
            Assert.Equal(6 + 2 * cycle, s.ads.damage);
            Assert.Contains("Jump_to_fly", s.animation.played);
            Assert.Equal("air", s.track.stage);
            Assert.True((bool)s["inair"]);
            Assert.False(enemy.active);
            Assert.True(((GameObject)s["tilt"]).active);
            Assert.Equal(cycle == 2, s.holder.transform.Find("key(Clone)") != null);
            Enter(65);
            // The last two animations played are the landing, then the run.
            Assert.Equal(new[] { "fly_landing", "Robot_run" }, s.animation.played.Skip(s.animation.played.Count - 2));
            Assert.False((bool)s["inair"]);
            Enter(85);
            Assert.Equal("slide", s.track.stage);
            Assert.True((bool)s["inair"] && (bool)s["slide"]);
            Enter(105);
            Assert.Equal("side", s.track.stage);
            Assert.False((bool)s["inair"] || (bool)s["slide"]);
        }
    }

    [Theory]
    [InlineData(typeof(prabhutestnew), 6, 8)]
    [InlineData(typeof(prabhutestnew), 28, 31)]
    [InlineData(typeof(prabhutestnew), 33, 34)]
    [InlineData(typeof(prabhutestnew1), 6, 8)]
    [InlineData(typeof(prabhutestnew1), 28, 31)]
    [InlineData(typeof(prabhutestnew1), 33, 34)]
    public void GoodRaisesSpeedAndCapsItAtThirtyFour(Type runner, float speed, float raised)
    {
        RunnerScene s = Ready(runner);
        s["speed"] = speed;
        s.robot.SendMessage("Good");
        Assert.Equal(raised, s.Speed);
        Assert.Equal(raised, s.ads.damage);
    }

    [Theory]
    [InlineData(typeof(testingprabhu), 6, 11)]
    [InlineData(typeof(testingprabhu), 25, 31)]
    [InlineData(typeof(testingprabhu), 30, 31)]
    [InlineData(typeof(withwater), 6, 11)]
    [InlineData(typeof(withwater), 25, 31)]
    [InlineData(typeof(withwater), 30, 31)]
    public void AirStageAddsFiveBelowThirtyThenOneWithItsEffects(Type runner, float speed, float raised)
    {
        RunnerScene s = Ready(runner);
        GameObject effect = ((GameObject[])s["aireffect"])[0];
        s["speed"] = speed;
        s["time"] = 45;
        s.PassLevelend();
        s.PassLevelend();
        Assert.Equal(raised, s.Speed);
        Assert.Equal(raised, s.ads.damage);
        Assert.True(effect.active);
        s["time"] = 65;
        s.PassLevelend();
        s.PassLevelend();
        Assert.False(effect.active);
    }

    [Theory]
    [MemberData(nameof(All))]
    public void LevelendPlacesOnePieceUntilItsExit(Type runner)
    {
        RunnerScene s = Ready(runner);
        Collider levelend = RunnerScene.Trigger(s.start, "levelend");
        s.Enter(levelend);
        s.Enter(levelend);
        Assert.Single(s.Pieces());
        s.Leave(levelend);
        s.Enter(levelend);
        Assert.Equal(2, s.Pieces().Length);
    }

    [Theory]
    [InlineData(typeof(prabhutestnew), 6)]
    [InlineData(typeof(prabhutestnew1), 6)]
    [InlineData(typeof(randomobjects), 0)]
    [InlineData(typeof(testingprabhu), 0)]
    [InlineData(typeof(withwater), 0)]
    public void FlyingHoldsXInRangeAndHeightAndSteers(Type runner, float axisSpeed)
    {
        RunnerScene s = Ready(runner);
        s["inair"] = true;
        s.robot.transform.position = new Vector3(5, 3, 0);
        Input.acceleration = new Vector3(0.5f, 0, 0);
        Loop.Run(0.1f);
        Assert.Equal(5.6f, At(s).x, 0.05);
        Assert.Equal(0, At(s).y, 0.05);
        Loop.Run(1);
        Assert.InRange(At(s).x, 6.6f, 6.73f);
        Input.acceleration = new Vector3(-0.5f, 0, 0);
        Loop.Run(1);
        Assert.InRange(At(s).x, 3.47f, 3.6f);
        // Tilt is zeroed before the axis part, so any x change there comes from the axis alone.
        Input.acceleration = Vector3.zero;
        Input.SetAxis("Horizontal", 1);
        s.robot.transform.position = new Vector3(5, 0, 0);
        Loop.Run(0.1f);
        Assert.Equal(5 + axisSpeed * 0.1f, At(s).x, 0.05);
    }

    [Fact]
    public void Prabhutestnew1InWaterRollsTheHolderByTiltUpToFifty()
    {
        RunnerScene s = Ready(typeof(prabhutestnew1));
        s["inair"] = true;
        s["slide"] = true;
        Input.acceleration = new Vector3(0.3f, 0, 0);
        Loop.Step(0.02f);
        Assert.Equal(27, s.holder.transform.localEulerAngles.z, 0.1);
        Input.acceleration = new Vector3(-1, 0, 0);
        Loop.Step(0.02f);
        Assert.Equal(310, s.holder.transform.localEulerAngles.z, 0.1);
    }

    [Fact]
    public void WithwaterInWaterKeepsTheRobotCrouchedAndSteersWithTheAxis()
    {
        RunnerScene s = Ready(typeof(withwater));
        s["water"] = true;
        Input.SetAxis("Horizontal", 1);
        Loop.Run(0.5f);
        Assert.Equal(0.5f, s.controller.height);
        Assert.Equal(0.5f, s.robot.GetComponent<CapsuleCollider>().height);
        Assert.Equal(11, At(s).x, 0.1);
        Assert.True(s.animation.IsPlaying("water"));
    }

    [Theory]
    [MemberData(nameof(All))]
    public void JumpsOnTheGroundAndSlidesOnlyOnFoot(Type runner)
    {
        RunnerScene s = Ready(runner);
        CapsuleCollider capsule = s.robot.GetComponent<CapsuleCollider>();
        s.robot.SendMessage("SwipeLeft");
        Loop.Run(0.1f);
        Assert.True(At(s).y > 0.5f);
        Assert.Contains("Robot_jump", s.animation.played);
        Loop.Run(1.5f);
        Input.HoldButton("Jump", true);
        Loop.Run(0.1f);
        Input.HoldButton("Jump", false);
        Assert.True(At(s).y > 0.5f);
        Loop.Run(1.5f);
        s.robot.SendMessage("SwipeDown");
        Assert.Equal(0.5f, capsule.height);
        Assert.Equal(0.5f, s.controller.height);
        s.robot.transform.position = new Vector3(5, 0, 2);
        Loop.Run(1.04f);
        Assert.Equal(new[] { 2.15f, 2.15f, 1.03f, 1.03f }, new[] { capsule.height, s.controller.height, capsule.center.y, s.controller.center.y });
        Assert.Equal(0, At(s).z);
        s["inair"] = true;
        s.robot.SendMessage("SwipeDown");
        Assert.Equal(2.15f, capsule.height);
    }

    [Theory]
    [InlineData(typeof(prabhutestnew), true)]
    [InlineData(typeof(prabhutestnew1), true)]
    [InlineData(typeof(randomobjects), false)]
    [InlineData(typeof(testingprabhu), false)]
    [InlineData(typeof(withwater), false)]
    public void PickupsScoreWithSoundAndGiveShieldAndLifeWhereTheClassHasThem(Type runner, bool full)
    {
        RunnerScene s = Ready(runner);
        Collider coin = RunnerScene.Trigger(s.start, "coin");
        s.Enter(coin);
        // One frame lets the coin's Destroy, which only takes effect at frame end, actually remove
        // it.
        Loop.Step(0.02f);
        Assert.Equal(1, s.score.score);
        Assert.False(coin.gameObject.isInScene);
        Assert.Same(s["coinsound"], s.robot.audio.clip);
        Assert.True(s.robot.audio.isPlaying);
        Assert.Equal(full, GameObject.Find("coineffect(Clone)") != null);
        s.Leave(Tagged("breath"));
        Assert.Equal(full ? 1 : 0, s.score.lives);
        if (!full) return;
        s.Enter(Tagged("shield"));
        Assert.Equal(new[] { s["mat2"], s["mat2"] }, s.robot.renderer.materials);
        Assert.True(((GameObject)s["shield"]).active);
    }

    [Theory]
    [InlineData(typeof(prabhutestnew), "missile")]
    [InlineData(typeof(prabhutestnew), "explosion")]
    [InlineData(typeof(prabhutestnew), "crate")]
    [InlineData(typeof(prabhutestnew1), "missile")]
    [InlineData(typeof(prabhutestnew1), "explosion")]
    [InlineData(typeof(prabhutestnew1), "crate")]
    [InlineData(typeof(prabhutestnew1), "wall")]
    [InlineData(typeof(prabhutestnew1), "last")]
    public void HazardCrashesOnceALife(Type runner, string tag)
    {
        RunnerScene s = Ready(runner);
        s.robot.SendMessage("PlayerMove");
        // 2.5 s of play lets the clock count first, so a frozen clock shows as an unchanged
        // non-zero value.
        Loop.Run(2.5f);
        for (int crash = 1; crash <= 3; crash++)
        {
            Collider hazard = Tagged(tag);
            hazard.transform.parent = new GameObject("wall piece").transform;
            // The clip is cleared before each crash, so the assert sees only what that crash set.
            s.robot.audio.clip = null;
            s.Enter(hazard);
            Assert.True(s.track.dead);
            Assert.Equal(crash == 2 ? null : s["expaudio"], s.robot.audio.clip);
            if (crash == 2) { Loop.Run(0.2f); continue; }
            Assert.Equal(0, s.Speed);
            Assert.False(s.music.audio.enabled);
            Assert.Contains("robot_relax", s.animation.played);
            Assert.True(s.score.showhighscore);
            int time = (int)s["time"];
            Loop.Run(0.9f);
            Assert.Equal(time, s["time"]);
        }
    }

    [Fact]
    public void TestingprabhuExplosionPutsTheRobotBackToItsStart()
    {
        RunnerScene s = Ready(typeof(testingprabhu));
        s.robot.transform.position = new Vector3(6, 2, 0);
        s.Enter(Tagged("explosion"));
        Assert.Equal(new Vector3(6, 0, 0).ToString(), At(s).ToString());
        Loop.Run(1.04f);
        Assert.Equal(5, At(s).x);
    }

    [Theory]
    [InlineData(typeof(randomobjects))]
    [InlineData(typeof(testingprabhu))]
    [InlineData(typeof(withwater))]
    public void CrateIsRemovedWithAnEffect(Type runner)
    {
        RunnerScene s = Ready(runner);
        Collider crate = Tagged("crate");
        crate.transform.position = new Vector3(5, 0, -3);
        s.Enter(crate);
        Loop.Step(0.02f);
        Assert.False(crate.gameObject.isInScene);
        Assert.Equal(-3, GameObject.Find("destroyeffect(Clone)").transform.position.z);
    }

    [Theory]
    [MemberData(nameof(All))]
    public void ExitDestroysThePieceThatHoldsIt(Type runner)
    {
        RunnerScene s = Ready(runner);
        s.Enter(RunnerScene.Trigger(s.start, "exit"));
        // A frame passes because Destroy only takes effect at frame end.
        Loop.Step(0.02f);
        Assert.False(s.start.isInScene);
    }

    [Theory]
    [MemberData(nameof(All))]
    public void RestartsPutEverythingBackAndClearTheRun(Type runner)
    {
        RunnerScene s = Ready(runner);
        foreach (string restart in new[] { "RestartPlayer", "RestartPlayer1" })
        {
            s["time"] = 30;
            s.PassLevelend();
            s.PassLevelend();
            s.holder.transform.position = new Vector3(0, 0, 50);
            s.target.transform.position = new Vector3(1, 1, 1);
            s.robot.transform.position = new Vector3(6, 0, 0);
            s.robot.SendMessage(restart);
            Assert.Equal(0, s.holder.transform.position.z);
            Assert.Equal(0, s.target.transform.position.x);
            Assert.Equal(restart == "RestartPlayer" ? 5 : 6, At(s).x);
            if (restart == "RestartPlayer1")
            {
                Loop.Run(0.6f);
                Assert.Equal(new Vector3(5, 2, 0).ToString(), At(s).ToString());
            }
            // The pieces placed before the restart are still there until the delayed clear runs.
            Assert.Equal(2, s.Pieces().Length);
            Loop.Run(1.04f);
            Assert.Empty(s.Pieces());
            Assert.Equal(0, s["time"]);
            Assert.Equal(0, s["n1"]);
            Assert.Equal("tunnel", s.track.stage);
        }
        // ShowScore stores the score of 2 as HighScore and then resets the score to 0.
        s.score.score = 2;
        s.robot.SendMessage("ShowScore");
        Assert.Equal(2, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal(0, s.score.score);
    }

    [Fact]
    public void RandomobjectsStraightensOnlyARolledHolder()
    {
        RunnerScene s = Ready(typeof(randomobjects));
        s.holder.transform.rotation = Quaternion.Euler(0, 30, 0);
        s.robot.SendMessage("CheckRotation");
        Assert.Equal(30, s.holder.transform.eulerAngles.y, 0.01);
        s.holder.transform.rotation = Quaternion.Euler(0, 0, 20);
        s.robot.SendMessage("CheckRotation");
        Assert.Equal(0, s.holder.transform.eulerAngles.z);
    }

    /// <summary>
    /// 245 steps of 0.02 s, 4.9 s, keep the ring steady. The next 10 steps, up to 5.1 s, show it
    /// both on and off, and after 5.2 s more it is gone. The second pickup shows the timer starts
    /// again each time.
    /// </summary>
    [Fact]
    public void EveryShieldPickupStartsSteadyAndBlinksFromFiveSeconds()
    {
        RunnerScene s = Ready(typeof(prabhutestnew));
        GameObject ring = (GameObject)s["shield"];
        for (int pickup = 1; pickup <= 2; pickup++)
        {
            s.Enter(Tagged("shield"));
            var steady = new HashSet<bool>();
            for (int i = 0; i < 245; i++) { Loop.Step(0.02f); steady.Add(ring.renderer.enabled); }
            Assert.Equal(new[] { true }, steady);
            var blinking = new HashSet<bool>();
            for (int i = 0; i < 10; i++) { Loop.Step(0.02f); blinking.Add(ring.renderer.enabled); }
            Assert.Equal(2, blinking.Count);
            Loop.Run(5.2f);
            Assert.False(ring.active);
        }
    }

    [Fact]
    public void WithwaterSideStageTakesTheRobotOutOfTheWater()
    {
        RunnerScene s = Ready(typeof(withwater));
        s.PassLevelend();
        Loop.Run(0.5f);
        Assert.Equal(0.5f, s.controller.height);
        s["time"] = 25;
        s.PassLevelend();
        s.PassLevelend();
        Assert.False((bool)s["water"]);
        Loop.Run(1.04f);
        CapsuleCollider capsule = s.robot.GetComponent<CapsuleCollider>();
        Assert.Equal(new[] { 2.15f, 2.15f, 1.03f, 1.03f }, new[] { capsule.height, s.controller.height, capsule.center.y, s.controller.center.y });
        Assert.True(s.animation.IsPlaying("Robot_run"));
        s.robot.SendMessage("SwipeLeft");
        Loop.Run(0.1f);
        Assert.True(At(s).y > 0.5f);
    }

    [Theory]
    [InlineData(typeof(randomobjects))]
    [InlineData(typeof(testingprabhu))]
    [InlineData(typeof(withwater))]
    public void PlayAfterARestartCountsTheClockOneASecond(Type runner)
    {
        RunnerScene s = Ready(runner);
        s.robot.SendMessage("PlayerMove");
        Loop.Run(2);
        s.robot.SendMessage("RestartPlayer");
        Loop.Run(1.1f);
        s.robot.SendMessage("PlayerMove");
        int time = (int)s["time"];
        Loop.Run(2.5f);
        Assert.Equal(time + 2, s["time"]);
    }

    [Fact]
    public void Prabhutestnew1RestartsLeaveWaterModeAndItsCount()
    {
        RunnerScene s = Ready(typeof(prabhutestnew1));
        Input.acceleration = new Vector3(0.3f, 0, 0);
        foreach (string restart in new[] { "RestartPlayer", "RestartPlayer1", "" })
        {
            s["time"] = 85;
            s.PassLevelend();
            s.PassLevelend();
            Assert.Equal("slide", s.track.stage);
            if (restart == "") return;
            s.robot.SendMessage(restart);
            Loop.Run(0.5f);
            Assert.Equal(0, s.holder.transform.eulerAngles.z, 0.01);
            Loop.Run(1.2f);
        }
    }

    [Fact]
    public void Prabhutestnew1LivesCheckStoresTotalSpeed()
    {
        RunnerScene s = Ready(typeof(prabhutestnew1));
        s.robot.SendMessage("LivesCheck", true);
        Assert.Equal(34, PlayerPrefs.GetInt("TotalSpeed"));
    }
}
