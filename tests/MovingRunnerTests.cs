/*
 * Runs each robot-moving runner in a RunnerScene against the Loop clock, then checks the robot's
 * transform, the runner's fields, the played clips and the drawn labels. Every test starts a run
 * through Started. It advances time with Loop.Run or Loop.Step and fires contacts through the
 * scene's Enter and Hit helpers. The theories repeat the same steps per runner type and branch on
 * playergame, which restarts in its own scene where the others get a rebuilt level.
 */
using UnityEngine;
using Xunit;

// The runners whose robot moves: TEST2PLAYER, charactercontrollermover, playergame.
public class MovingRunnerTests : SceneTest
{
    /// <summary>
    /// Builds the scene and starts a run. The skid clip is set to 0.5 s so the slide test has a
    /// known length. One 0.02 s step passes before the start input. A null message starts the run
    /// by pressing key f instead of sending a message.
    /// </summary>
    static RunnerScene Started(Type runner, string message = "MovePlayer")
    {
        RunnerScene s = new RunnerScene(runner);
        s.animation["Robot_skid"].length = 0.5f;
        Loop.Step(0.02f);
        if (message == null) Input.PressKey("f"); else s.robot.SendMessage(message);
        return s;
    }

    [Theory]
    [InlineData(typeof(TEST2PLAYER), null)]
    [InlineData(typeof(TEST2PLAYER), "MovePlayer")]
    [InlineData(typeof(charactercontrollermover), null)]
    [InlineData(typeof(charactercontrollermover), "MovePlayer")]
    [InlineData(typeof(playergame), "MovePlayer")]
    public void StartedRunMovesForwardAtSpeedUnitsASecond(Type runner, string message)
    {
        RunnerScene s = Started(runner, message);
        Loop.Run(1);
        Assert.True(s.animation.IsPlaying("Robot_run"));
        // RunnerScene places the robot at (5, 0, 0), so this is the distance covered in about a
        // second, within 0.2.
        Assert.Equal(6, s.robot.transform.position.z, 0.2);
        Assert.Equal(0, s.robot.transform.position.y);
        Assert.Equal(runner == typeof(playergame) ? 4.973457f : 5, s.robot.transform.position.x, 4);
    }

    [Fact]
    public void PlayergameRunRampsItsSpeedWithMusic()
    {
        // Started by PlayerMove, not MovePlayer. With MovePlayer, playergame covers only about 6
        // in the first second, while here its speed is already 15.
        RunnerScene s = Started(typeof(playergame), "PlayerMove");
        Loop.Run(1);
        Assert.Equal(15, s.Speed);
        Assert.Equal(15, s.robot.transform.position.z, 0.4);
        // The score label must appear exactly once among the drawn labels.
        Assert.Equal(1, GUI.labels.Count(l => "Score 0".Equals(l.Value)));
        // By 2.1 s the speed is 20 and clip a1 plays on the robot. It reaches 25 ten seconds later
        // and 30 ten more after that.
        Loop.Run(1.1f);
        Assert.Equal(20, s.Speed);
        Assert.Same(s["a1"], s.robot.audio.clip);
        Assert.True(s.robot.audio.isPlaying);
        Loop.Run(10);
        Assert.Equal(25, s.Speed);
        Loop.Run(10);
        Assert.Equal(30, s.Speed);
    }

    [Theory]
    [InlineData(typeof(TEST2PLAYER))]
    [InlineData(typeof(charactercontrollermover))]
    [InlineData(typeof(playergame))]
    public void SwipeLeftJumpsFromTheGround(Type runner)
    {
        RunnerScene s = Started(runner);
        Loop.Run(0.1f);
        s.robot.SendMessage("SwipeLeft");
        Loop.Run(0.1f);
        Assert.True(s.robot.transform.position.y > 0.5f);
        // Only the last two played clips are compared: the jump must be followed by a return to
        // the run clip.
        Assert.Equal(new[] { "Robot_jump", "Robot_run" }, s.animation.played.Skip(s.animation.played.Count - 2));
    }

    [Theory]
    [InlineData(typeof(TEST2PLAYER))]
    [InlineData(typeof(charactercontrollermover))]
    [InlineData(typeof(playergame))]
    public void SwipeDownSlidesForTheClipsLength(Type runner)
    {
        RunnerScene s = Started(runner);
        // The controller is short as soon as SwipeDown arrives and still at 0.44 s. At 0.54 s,
        // past the 0.5 s skid length, it is back to height 2.15 with centre y 0.97.
        s.robot.SendMessage("SwipeDown");
        Assert.True(s.controller.height < 2);
        Loop.Run(0.44f);
        Assert.True(s.controller.height < 2);
        Loop.Run(0.1f);
        Assert.Equal(2.15f, s.controller.height);
        Assert.Equal(0.97f, s.controller.center.y);
    }

    [Theory]
    [InlineData(typeof(TEST2PLAYER))]
    [InlineData(typeof(charactercontrollermover))]
    public void LevelendPlacesTheNextPieceAndExitRemovesThePassedOne(Type runner)
    {
        RunnerScene s = Started(runner);
        // With Holder turned to yaw 10 and the start piece moved, the new piece must take Holder's
        // yaw.
        s.holder.transform.rotation = Quaternion.Euler(0, 10, 0);
        s.start.transform.position = new Vector3(5, 0, -10);
        s.Enter(RunnerScene.Trigger(s.start, "levelend"));
        // The clone is found under Holder by name. Its t1_ prefix shows it came from the pool that
        // RunnerScene built for field t1.
        Transform next = s.holder.transform.Find(((GameObject)s["clone"]).name);
        Assert.StartsWith("t1_", next.name);
        Assert.Equal(-79, next.position.z, 3);
        Assert.Equal(10, next.eulerAngles.y, 2);
        s.Enter(RunnerScene.Trigger(s.start, "exit"));
        Loop.Step(0.02f);
        Assert.False(s.start.isInScene);
        Assert.True(next.gameObject.isInScene);
    }

    [Fact]
    public void PlayergameTakesPooledPiecesNeverTheSameTwiceInARow()
    {
        RunnerScene s = Started(typeof(playergame));
        // RunnerScene gives playergame 14 inactive scene objects per pool, so the placed piece is
        // the one active entry.
        GameObject[] pool = (GameObject[])s["t1"];
        int last = -1;
        for (int i = 0; i < 40; i++)
        {
            s.Enter(RunnerScene.Trigger(s.start, "levelend"));
            int placed = Array.FindIndex(pool, p => p.active);
            Assert.NotEqual(last, placed);
            Assert.Equal(-69, pool[placed].transform.position.z, 3);
            // Turned off again so that the next levelend's piece is the only active one.
            pool[placed].SetActive(false);
            last = placed;
            Loop.Run(1.1f);
        }
        s.Enter(RunnerScene.Trigger(s.start, "exit"));
        Assert.False(s.start.active);
    }

    [Theory]
    [InlineData(typeof(TEST2PLAYER))]
    [InlineData(typeof(charactercontrollermover))]
    [InlineData(typeof(playergame))]
    public void CoinRaisesTheScore(Type runner)
    {
        RunnerScene s = Started(runner);
        GameObject coin = s.start.transform.Find("coin").gameObject;
        // Every runner scores the first coin. Only playergame is also checked to hide the coin,
        // show it again after 2.1 s and score it a second time through a controller hit.
        s.Enter(coin.collider);
        Assert.Equal(1, s.score.score);
        if (runner != typeof(playergame)) return;
        Assert.False(coin.active);
        Loop.Run(2.1f);
        Assert.True(coin.active);
        s.Hit(coin);
        Assert.Equal(2, s.score.score);
        Assert.False(coin.active);
    }

    [Theory]
    [InlineData(typeof(TEST2PLAYER), "Respawn")]
    [InlineData(typeof(TEST2PLAYER), "explosion")]
    [InlineData(typeof(charactercontrollermover), "Respawn")]
    [InlineData(typeof(charactercontrollermover), "explosion")]
    [InlineData(typeof(playergame), "Respawn")]
    [InlineData(typeof(playergame), "explosion")]
    public void HittingAnObstacleKillsAndRestartsTwoSecondsLater(Type runner, string tag)
    {
        RunnerScene s = Started(runner);
        // The coin brings the score to 1, so the later checks can tell a kept score from a reset.
        Loop.Run(0.5f);
        s.Enter(RunnerScene.Trigger(s.start, "coin"));
        GameObject obstacle = Tagged(tag).gameObject;
        // The obstacle at z 4 and Holder rolled 15 degrees let the test check where the effect
        // appears and that the roll is undone on restart.
        obstacle.transform.position = new Vector3(5, 0, 4);
        s.holder.transform.rotation = Quaternion.Euler(0, 0, 15);
        s.Hit(obstacle);
        Assert.True((bool)s["dead"]);
        Assert.Equal(0, s.Speed);
        Assert.True(s.animation.IsPlaying("robot-dead"));
        Assert.True(s.track.dead);
        Loop.Step(0.02f);
        // The step lets the Respawn obstacle's removal take effect. The destroy effect clone must
        // sit at the obstacle's z of 4.
        if (tag == "Respawn")
        {
            Assert.False(obstacle.isInScene);
            Assert.Equal(4, GameObject.Find("destroyeffect(Clone)").transform.position.z);
        }
        else if (runner != typeof(playergame)) Assert.Equal("Untagged", obstacle.tag);
        RunnerScene level = null;
        // Captures the scene built when the level reloads, so the rebuilt runner can be checked.
        Loop.BuildLevel = index => level = new RunnerScene(runner);
        Loop.Run(1.9f);
        // About 1.92 s after the hit the score still holds. A second obstacle is hit while dead,
        // and by 2.12 s the score is 0.
        Assert.Equal(1, s.score.score);
        s.Hit(Tagged(tag).gameObject);
        Loop.Run(0.2f);
        Assert.Equal(0, s.score.score);
        if (runner != typeof(playergame))
        {
            Assert.False(s.robot.isInScene);
            Loop.Step(0.02f);
            Assert.False((bool)level["dead"]);
            Assert.Equal(new Vector3(5, 0, 0).ToString(), level.robot.transform.position.ToString());
            Assert.Equal(0, level.score.score);
            level.robot.SendMessage("MovePlayer");
            Loop.Run(1);
            Assert.True(level.robot.transform.position.z > 5);
            return;
        }
        // playergame restarts in place. The best score of 1 is stored, the track is live, the
        // robot is near z 0 on clip fa, Holder's roll is 0 and no pooled piece is active.
        Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
        Assert.False(s.track.dead);
        Assert.Equal(0, s.robot.transform.position.z, 1);
        Assert.True(s.animation.IsPlaying("fa"));
        Assert.Equal(0, s.holder.transform.eulerAngles.z);
        Assert.DoesNotContain((GameObject[])s["t1"], p => p.active);
        // The obstacle touched while dead started no second death: the new round goes on.
        s.robot.SendMessage("PlayerMove");
        s.Enter(RunnerScene.Trigger(s.start, "coin"));
        Loop.Run(2);
        Assert.Equal(1, s.score.score);
        Assert.False((bool)s["dead"]);
    }

    [Fact]
    public void PlayergamePauseHoldsUntilResumeAndEachRoundRampsAfresh()
    {
        RunnerScene s = Started(typeof(playergame), "PlayerMove");
        // Speed is 20 at 3 s. Counting the ten paused seconds, 4.1 s of run would be 14.1 s and
        // speed 25. Seeing 20 after resuming shows the pause held the ramp.
        Loop.Run(3);
        s.robot.SendMessage("PauseGame");
        Loop.Run(10);
        Assert.Equal(0, s.Speed);
        s.robot.SendMessage("ResumeGame");
        Loop.Run(1.1f);
        Assert.Equal(20, s.Speed);
        Loop.Run(5);
        // The ramp restarts after RestartPlayer. At 7 s the speed is 20, where the carried-over
        // 16.1 s would give 25. At 12.1 s it is 25.
        s.robot.SendMessage("RestartPlayer");
        s.robot.SendMessage("PlayerMove");
        Loop.Run(7);
        Assert.Equal(20, s.Speed);
        Loop.Run(5.1f);
        Assert.Equal(25, s.Speed);
    }

    [Theory]
    [InlineData(typeof(playergame))]
    [InlineData(typeof(prabhutestnew))]
    [InlineData(typeof(prabhutestnew1))]
    [InlineData(typeof(randomobjects))]
    [InlineData(typeof(testingprabhu))]
    [InlineData(typeof(withwater))]
    public void SwipeMarkersShowTheirHintsForOneSecond(Type runner)
    {
        // Each marker tag is entered in turn, and the drawn texture names are joined with spaces.
        // The plain swipe marker must show both side hints in that order, and one second later no
        // texture label remains.
        RunnerScene s = Started(runner, "Start");
        foreach (var (tag, hints) in new[] { ("swipeup", "swipup"), ("swipedown", "swipdown"), ("swipe", "swipleft swipright") })
        {
            s.Enter(Tagged(tag));
            Loop.Step(0.02f);
            Assert.Equal(hints, string.Join(" ", GUI.labels.Select(l => l.Value).OfType<Texture>().Select(t => t.name)));
            Loop.Run(1);
            Assert.DoesNotContain(GUI.labels, l => l.Value is Texture);
        }
    }
}
