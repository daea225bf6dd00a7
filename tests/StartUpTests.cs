/*
 * Starts a fresh install through the Play harness and scripts it through loading, the daily reward
 * and the gift package to the start screen. The test checks the order of the first server
 * requests. A second run must reach the start screen on the same account, without the newcomer
 * title and without a second AutoRegister.
 */
using Xunit;

public class StartUpTests
{
    [Fact]
    public void NewInstallRegistersLogsInAndShowsTheDailyRewardThenTheStartScreen()
    {
        using (Play play = new Play())
        {
            string output = play.Run("wait 0.1", "look", "await DaylyRewardFragment", "look", "1.ButtonGetEvent", "await GiftPackageFragment", "look");
            Assert.Matches("LoadingText: \"[1-9][0-9]%\"", output);
            Assert.Contains("Day7", output);
            Assert.Contains("== StartFragment", output);
            Assert.Contains("Tittle: [TittleXinshou]", output);
            string user = play.Server.Find("player10001") != null ? "player10001" : null;
            Assert.NotNull(user);
            // Only the first word of each request is compared: the gift request, a failed login,
            // registration, then a login with the new account.
            Assert.Equal(new[] { "DaylyGift", "Login", "AutoRegister", "Login" }, play.Server.Requests.GetRange(0, 4).ConvertAll(r => r.Split(' ')[0]));

            // A second start logs in to the same account.
            string again = play.Run("await StartFragment", "look");
            Assert.Contains("== StartFragment", again);
            Assert.DoesNotContain("TittleXinshou", again);
            // Across both runs, exactly one registration happened.
            Assert.Single(play.Server.Requests.FindAll(r => r.StartsWith("AutoRegister")));
        }
    }
}
