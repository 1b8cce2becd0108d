/*
 * Runs Example.Main with the console sent to a buffer and keeps only the lines that start with
 * "t=". It checks that those lines show all four stages, a breath at one life, a last crash, a
 * continue that resumes at speed 20, and the closing game-over line, with no "Error" anywhere in
 * the output.
 */
using Xunit;

public class ExampleTests : SceneTest
{
    [Fact]
    public void ExamplePlaysAStageCycleThenAContinueThatRunsOnAndAGameOver()
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try { Example.Main(); }
        finally { Console.SetOut(console); }
        string[] lines = output.ToString().Split('\n').Where(l => l.StartsWith("t=")).ToArray();
        foreach (string stage in new[] { "tunnel", "side", "air", "slide" })
            Assert.Contains(lines, l => l.Contains("stage=" + stage));
        Assert.Contains(lines, l => l.Contains("lives=1") && l.Contains("breath"));
        Assert.Contains(lines, l => l.Contains("lives=0") && l.EndsWith(" crash"));
        // FindIndex gives -1 when no line ends this way, and lines[-1] then throws
        // IndexOutOfRangeException, which fails the test.
        int resumed = Array.FindIndex(lines, l => l.EndsWith("after the continue"));
        Assert.Contains("speed=20", lines[resumed]);
        Assert.Contains(lines.Skip(resumed), l => l.Contains("pieces=2") && l.EndsWith("levelend of first piece"));
        Assert.EndsWith("game over, best score kept: 1", lines.Last().TrimEnd());
        Assert.DoesNotContain("Error", output.ToString());
    }
}
