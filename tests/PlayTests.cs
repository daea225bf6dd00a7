/*
 * Drives the game through the Play harness and checks the text of the screens it returns. The
 * first test goes from the start screen into level 1 and pops until the next-level label reads 2.
 * The second starts a session at level 3 and pops until the game-over screen. It then checks that
 * one GameOver request was sent and that the high score matches the record the Server holds.
 */
using System.Text.RegularExpressions;
using Xunit;

public class PlayTests
{
    [Fact]
    public void MatchingColourPopsAndThePassScoreStartsTheNextLevel()
    {
        using (Play play = new Play())
        using (Play.Session game = play.Start())
        {
            game.Ask(Play.ToStartScreen);
            game.Ask(Play.ToLevel1);
            string screen = game.PopUntil("NextLabel: \"2\"");
            Assert.Contains("NextDscLabel: \"Pop 10 balloons\"", screen);
            // The pattern accepts a score from 8 to 19: 8 and 9 match the first branch, and 10 to
            // 19 match the second.
            Assert.Matches("ScoreLable: \"([89]|1[0-9])\"", screen);
        }
    }
}

public class WorldEndTests
{
    [Fact]
    public void PassingTheLastLevelOfAWorldEndsTheRunOnTheGameOverScreen()
    {
        using (Play play = new Play())
        using (Play.Session game = play.Level3())
        {
            string screen = game.PopUntil("== GameOverFragment");
            // Only two-digit scores from 30 to 99 match.
            Assert.Matches("ScoreLabel: \"([3-9][0-9])\"", screen);
            Assert.Contains("[sound] Clearance", screen);
            // The second of waiting gives any further GameOver request time to arrive, so the
            // single-request check below is meaningful.
            game.Ask("wait 1");
            Assert.Single(play.Server.Requests.FindAll(r => r.StartsWith("GameOver")));
            Assert.Equal(play.Server.Find("player10001").RecordHighest.ToString(), Regex.Match(screen, "HighScoreLabel: \"([0-9]+)\"").Groups[1].Value);
        }
    }
}
