/*
 * Drives prabhutestnew through coins, crashes, lives, music stages and the holder's state, using
 * RunnerScene contacts. Shows looks for a drawn label by exact text.
 */
using UnityEngine;
using Xunit;

public class ReceiverTests : SceneTest
{
    static bool Shows(string text) { return GUI.labels.Any(l => text.Equals(l.Value)); }

    [Fact]
    public void CoinsRaiseTheScoreThatTheRunShows()
    {
        RunnerScene s = new RunnerScene(typeof(prabhutestnew));
        Loop.Step(0.02f);
        s.robot.SendMessage("PlayerMove");
        s.Enter(RunnerScene.Trigger(s.start, "coin"));
        Loop.Step(0.02f);
        Assert.Equal(1, s.score.score);
        Assert.True(Shows("Score 1"));
    }

    [Fact]
    public void CrashWithALifeBuysAContinueThatKeepsThePiecesPlacedAfterIt()
    {
        RunnerScene s = new RunnerScene(typeof(prabhutestnew));
        // Set before the first step, so the continue can be checked to return to 26.
        s["speed"] = 26f;
        Loop.Step(0.02f);
        s.robot.SendMessage("PlayerMove");
        Loop.Run(1);
        // Leaving a breath trigger grants one life, which the explosion spends.
        s.Leave(Tagged("breath"));
        Assert.Equal(1, s.score.lives);
        s.Enter(Tagged("explosion"));
        Assert.Equal(0, s.score.lives);
        float crash = Time.time;
        // Steps until the speed leaves 0, capped at 2 s. The halt must last 1.6 s within 0.03.
        for (int i = 0; i < 100 && s.Speed == 0; i++) Loop.Step(0.02f);
        Assert.Equal(1.6, Time.time - crash, 0.03);
        s.PassLevelend();
        Loop.Run(2);
        // After the continue and one levelend, a single Finish-tagged piece remains and the speed
        // is 26. GetInt's default of -1 shows that no best score was written.
        Assert.Single(s.Pieces());
        Assert.False((bool)s["test"]);
        Assert.Equal(26, s.Speed);
        Assert.Equal(-1, PlayerPrefs.GetInt("HighScore", -1));
    }

    [Fact]
    public void CrashWithoutALifeEndsTheGameAndKeepsTheBest()
    {
        RunnerScene s = new RunnerScene(typeof(prabhutestnew));
        Loop.Step(0.02f);
        s.robot.SendMessage("PlayerMove");
        for (int i = 0; i < 3; i++) s.Enter(Tagged("coin"));
        s.Enter(Tagged("explosion"));
        // Without a life, the crash stores the three coins as the best and resets the score. The
        // labels show after the next frame.
        Assert.Equal(3, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal(0, s.score.score);
        Loop.Step(0.02f);
        Assert.True(Shows("Best 3"));
        Assert.True(Shows("Score 0"));
    }

    [Fact]
    public void GamePlayAudioPlaysEachStagesClipAfterACrashTurnedItOff()
    {
        RunnerScene s = new RunnerScene(typeof(prabhutestnew));
        AudioSource source = s.music.audio;
        Loop.Step(0.02f);
        s.robot.SendMessage("PlayerMove");
        s.Enter(Tagged("explosion"));
        // After the crash turns the music off, the runner's time field picks the clip: 0 tunnel,
        // 25 side, 45 air.
        Assert.False(source.enabled);
        Loop.Run(1.1f);
        foreach (var (time, clip) in new[] { (0, s.music.tunnelclip), (25, s.music.sideclip), (45, s.music.airclip) })
        {
            s["time"] = time;
            s.PassLevelend();
            s.PassLevelend();
            Assert.Same(clip, source.clip);
            Assert.True(source.isPlaying);
        }
    }

    [Fact]
    public void TrackHolderKeepsWhetherTheRunIsDeadAndItsStage()
    {
        RunnerScene s = new RunnerScene(typeof(prabhutestnew));
        // Marked dead before the start, so PlayerMove is seen to clear it.
        s.track.dead = true;
        Loop.Step(0.02f);
        s.robot.SendMessage("PlayerMove");
        Assert.False(s.track.dead);
        s["time"] = 25;
        s.PassLevelend();
        s.PassLevelend();
        Assert.Equal("side", s.track.stage);
        s.Enter(Tagged("crate"));
        Assert.True(s.track.dead);
        s.holder.transform.rotation = Quaternion.Euler(0, 0, 20);
        s.holder.SendMessage("SetHolderRotation");
        Assert.Equal(0, s.holder.transform.eulerAngles.z);
    }
}
