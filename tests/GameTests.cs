using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class GameTests
{
    /// <summary>The text of a label or the name of a sprite as the last look showed it.</summary>
    static string Shown(string screen, string name)
    {
        // Matches lines indented by two spaces that hold either a quoted label text (group 1) or a
        // bracketed sprite name (group 2). The name goes into the pattern as it is, so it must be
        // a plain word.
        MatchCollection all = Regex.Matches(screen, "(?m)^  " + name + ": (?:\"([^\"]*)\"|\\[([^\\]]*)\\])");
        Assert.NotEmpty(all);
        // The last match wins because one output can hold several looks: two ScoreLable lines
        // reading "0" and then "1" give "1".
        Match last = all[all.Count - 1];
        return last.Groups[1].Success ? last.Groups[1].Value : last.Groups[2].Value;
    }

    [Fact]
    public void DailyRewardShowsSevenDaysAndOnlyTodaysGetWhichAddsToTheStock()
    {
        using (Play play = new Play())
        {
            using (Play.Session game = play.Start())
            {
                string reward = game.Ask("await DaylyRewardFragment", "look");
                for (int day = 1; day <= 7; day++) Assert.Contains("ItemDay: [Day" + day + "]", reward);
                Assert.Contains("ItemIcon: [PropYaoshui]", reward);
                Assert.Contains("ItemNum: [Num2]", reward);
                // Of the seven day items, six Get buttons are disabled, and the first one listed
                // is the only one enabled on a new install.
                Assert.Equal(6, Regex.Matches(reward, "GetButton: .*\\(disabled\\)").Count);
                Assert.DoesNotContain("(disabled)", reward.Split('\n').First(l => l.Contains("GetButton")));

                // Clicking a disabled day's button prints the disabled notice and must send no
                // LoginReward request.
                Assert.Contains("Disabled: 2 sends no click", game.Ask("2.ButtonGetEvent", "wait 0.2"));
                Assert.DoesNotContain(play.Server.Requests, r => r.StartsWith("LoginReward"));
                game.Ask("1.ButtonGetEvent", "await GiftPackageFragment", "GiftPackageFragment.ButtonCloseEvent");
                string playing = game.Ask(Play.ToLevel1);
                playing = game.Ask("wait 0.5", "look");
                // The good taken as the day-one reward shows in level 1, where the life point
                // counter must read 4.
                Assert.Equal("4", Regex.Match(playing, "LifePointNumObject:\\s+Label: \"(\\d+)\"").Groups[1].Value);
            }
            // Moving the server's day forward by one makes a new run enable the second Get button
            // instead of the first.
            play.Server.Today = () => DateTime.Today.AddDays(1);
            string tomorrow = play.Run("await DaylyRewardFragment", "look");
            Assert.DoesNotContain("(disabled)", tomorrow.Split('\n').Where(l => l.Contains("GetButton")).ElementAt(1));
        }
    }

    [Fact]
    public void StartScreenLocksUnboughtLevelsSendsUnlockToBillingSwitchesSoundAndShowsHelp()
    {
        using (Play play = new Play())
        {
            // A single run reaches the start screen, opens locked level 2's unlock pop-up, sends
            // the unlock, closes it, switches the sound, and visits help and back, with a look
            // between steps.
            string screen = play.Run(Play.ToStartScreen.Concat(new[] { "look", "StartFragment.SelectLevel2", "await UnlockPopFragment", "look",
                "UnlockPopFragment.Unlock", "UnlockPopFragment.Close", "wait 0.2", "StartFragment.SoundSwitch", "look",
                "StartFragment.GoToHelp", "await HelpFragment", "HelpFragment.BackToMain", "wait 0.2", "look" }).ToArray());
            Assert.Contains("IslandTwo: [] grey", screen);
            Assert.Contains("IslandThree: [] grey", screen);
            Assert.Contains("Lock: [Lock]", screen);
            Assert.Contains("ContextSprite: [Context1]", screen);
            Assert.Contains("[billing] PAYCODE_LEVEL2: unpaid", screen);
            Assert.Equal("ButtonSoundClose", Shown(screen, "ButtonSwitch"));
            // Everything printed after the switch first shows ButtonSoundClose must contain no
            // sound clip.
            string afterMute = screen.Substring(screen.IndexOf("ButtonSoundClose"));
            Assert.DoesNotContain("[sound]", afterMute);
            // After the last start screen header no help screen appears, which shows that
            // BackToMain left help.
            Assert.DoesNotContain("== HelpFragment", afterMute.Substring(afterMute.LastIndexOf("== StartFragment")));
        }
    }

    [Fact]
    public void LevelStartsOnlineAndOfflineWithItsCountersButtonsAndMusic()
    {
        using (Play play = new Play())
        {
            // Online, the run comes from a new install. Offline, it goes straight to the start
            // screen and uses ToLevel1Again, because the tip was already seen in the online pass.
            foreach (bool net in new[] { true, false })
            {
                play.Net = net;
                // Requests are counted before each pass, so only this pass's requests are searched
                // for GameStart, which must appear online and not offline.
                int asked = play.Server.Requests.Count;
                string[] lines = net ? Play.ToStartScreen.Concat(Play.ToLevel1).ToArray() : new[] { "await StartFragment" }.Concat(Play.ToLevel1Again).ToArray();
                string screen = play.Run(lines.Concat(new[] { "wait 0.5", "look" }).ToArray());
                Assert.Equal("0", Shown(screen, "ScoreLable"));
                Assert.Equal("5", Shown(screen, "AngelLable"));
                // The time label has already counted for a few seconds, so only a range of 35 to
                // 40 is asserted.
                Assert.InRange(int.Parse(Shown(screen, "TimeLable")), 35, 40);
                Assert.Contains("Difficuty1Buttons:\n      PinkButton: [PinkButton]\n      BlueButton: [BlueButton]\n", screen.Replace("\r", ""));
                Assert.Equal("2", Regex.Match(screen, "ChaorenNumObject:\\s+Label: \"(\\d+)\"").Groups[1].Value);
                Assert.Contains("[music] BGLevel1", screen);
                Assert.Equal(net, play.Server.Requests.Skip(asked).Any(r => r.StartsWith("GameStart")));
            }
        }
    }

    [Fact]
    public void WrongColourCostsAnAngelAndBelowZeroTheNoAngelPopUpPausesThePlay()
    {
        using (Play play = new Play())
        {
            using (Play.Session game = play.Level1With("angel", 1))
            {
                // With one angel in stock, a wrong colour costs it and plays the wrong-click sound
                // without a pop-up.
                string screen = game.Ask("wait 1", "BalloonButton.ButtonRedEvent", "wait 0.1", "look");
                Assert.Contains("[sound] ButtonWrongClick", screen);
                Assert.Equal("0", Shown(screen, "AngelLable"));
                Assert.DoesNotContain("PopFragment", screen);
                // A second wrong press at zero angels shows the no-angel context, and the count
                // stays at 0 instead of going negative.
                screen = game.Ask("BalloonButton.ButtonRedEvent", "wait 0.1", "look");
                Assert.Equal("ContextAngle", Shown(screen, "ContextSprite"));
                Assert.Equal("0", Shown(screen, "AngelLable"));
                string time = Shown(screen, "TimeLable");
                // The time reads the same before and after two seconds of waiting, which shows
                // that the pop-up paused the play.
                Assert.Equal(time, Shown(game.Ask("wait 2", "look"), "TimeLable"));
            }
        }
    }

    [Fact]
    public void BalloonAtTheTeethCostsALifeAndClearsThePlayAndBelowZeroTheNoLifePopUpShows()
    {
        using (Play play = new Play())
        {
            using (Play.Session game = play.Level1With("resurrection", 0))
            {
                // With no resurrection stock, the first balloon to break costs a life, plays
                // UsingYaoshui and prints no play section, and the no-life context shows.
                string screen = game.Ask("await [sound] BalloonBroke", "look");
                Assert.Contains("[sound] UsingYaoshui", screen);
                Assert.DoesNotContain("== play:", screen);
                Assert.Equal("ContextLife", Shown(screen, "ContextSprite"));
                // Yes sends the life purchase to billing, and closing the pop-up then leads to
                // game over.
                Assert.Contains("[billing] PAYCODE_LIFE: unpaid", game.Ask("PopFragment.EventButtonYes"));
                Assert.Contains("== GameOverFragment", game.Ask("PopFragment.EventClose", "await GameOverFragment", "look"));
            }
        }
    }

    [Fact]
    public void ItemBalloonPopsOnlyWithItsColourHeldAndTheItemButton()
    {
        using (Play play = new Play())
        using (Play.Session game = play.Level3())
        {
            Match item = null;
            // Looks every 0.1 s, up to 200 times, for an item balloon at y 1 or higher. Meanwhile
            // it presses the colour of any plain balloon between y -2.x and 2.x so the level keeps
            // running.
            for (int i = 0; i < 200 && (item == null || !item.Success); i++)
            {
                string look = game.Ask("wait 0.1", "look");
                item = Regex.Match(look, "balloon (\\w+) with (Dog|Bird) at y [1-9]");
                foreach (Match plain in Regex.Matches(look, "balloon (\\w+) at y -?[0-2]\\."))
                    game.Ask("BalloonButton.Button" + plain.Groups[1].Value + "Event");
            }
            Assert.True(item.Success);
            string colour = item.Groups[1].Value, kind = item.Groups[2].Value;
            string score = Shown(game.Ask("look"), "ScoreLable");
            // Pressing the item button alone must leave the item balloon in play.
            string screen = game.Ask("BalloonButton.Button" + kind + "Event", "look");
            Assert.Contains("balloon " + colour + " with " + kind, screen);
            // Holding the colour, pressing the item button and releasing pops the balloon and
            // raises the score by exactly one.
            screen = game.Ask("touch " + colour + "Button", "wait 0.05", "BalloonButton.Button" + kind + "Event", "release", "look");
            Assert.Equal((int.Parse(score) + 1).ToString(), Shown(screen, "ScoreLable"));
        }
    }

    [Fact]
    public void PropsDoTheirSkillsWhileInStockAndOfferTheGoodWhenOut()
    {
        using (Play play = new Play())
        {
            using (Play.Session game = play.Level1With("superman", 1))
            {
                // Waiting two seconds into play puts balloons on screen. The superman prop then
                // scores one point for each balloon counted here.
                string screen = game.Ask("await == play:", "wait 2", "look");
                int balloons = Regex.Matches(screen, "balloon \\w+ at").Count;
                screen = game.Ask("PropButtons.ButtonChaorenEvent", "look");
                Assert.Contains("[sound] UsingChaoren", screen);
                Assert.Equal(balloons.ToString(), Shown(screen, "ScoreLable"));
                // Using the only unit in stock removes the prop's counter.
                Assert.DoesNotContain("ChaorenNumObject", screen);
                // With none left, the same button opens the get-item screen showing the prop, and
                // OK goes to billing.
                screen = game.Ask("PropButtons.ButtonChaorenEvent", "wait 0.1", "look");
                Assert.Equal("PropChaoren", Shown(screen, "ItemSprite"));
                Assert.Contains("[billing] PAY_CODE_03: unpaid", game.Ask("GetItemFragment.ButtonOKEvent", "GetItemFragment.ButtonClose"));

                screen = game.Ask("await == play:", "PropButtons.ButtonFanEvent", "wait 3", "look");
                Assert.Contains("[sound] Fan", screen);
                Assert.Equal("1", Regex.Match(screen, "FanNumObject:\\s+Label: \"(\\d+)\"").Groups[1].Value);
                string[] heights = Regex.Matches(screen, "at y (-?[0-9.]+)").Select(m => m.Groups[1].Value).ToArray();
                // After three seconds of fan, every balloon shown must be above y 5.
                Assert.All(heights, y => Assert.True(double.Parse(y, System.Globalization.CultureInfo.InvariantCulture) > 5));

                // Waits up to 100 looks for a balloon between y -2.x and 2.x. The eraser is then
                // used, and for 8 seconds no balloon breaks while some stay at y -3.8 or -3.9.
                for (int i = 0; i < 100 && !Regex.IsMatch(screen, "at y -?[0-2]\\."); i++) screen = game.Ask("wait 0.2", "look");
                screen = game.Ask("PropButtons.ButtonXiangpiniEvent", "wait 8", "look");
                Assert.Contains("[sound] UsingXiangpini", screen);
                Assert.DoesNotContain("[sound] BalloonBroke", screen);
                Assert.Matches("at y -3\\.[89]", screen);

                // The yaoshui button here goes to billing instead of using a prop.
                Assert.Contains("[billing] PAY_CODE_01: unpaid", game.Ask("PropButtons.ButtonYaoshuiEvent"));
            }
        }
    }

    [Fact]
    public void OfflineRunKeepsItsProgressAndHighScoreAndTheNextOnlineStartUploadsIt()
    {
        using (Play play = new Play())
        {
            play.Net = false;
            // The account has no angels, so the first wrong press brings the no-angel pop-up, and
            // No ends the run.
            using (Play.Session game = play.Level1With("angel", 0))
            {
                // Pops balloons until the score reads 3 before ending the run, so both the score
                // and the high score must read 3.
                game.PopUntil("ScoreLable: \"3\"");
                string screen = game.Ask("BalloonButton.ButtonRedEvent", "await PopFragment", "PopFragment.EventButtonNo", "await GameOverFragment", "look");
                Assert.Equal("3", Shown(screen, "ScoreLabel"));
                Assert.Equal("3", Shown(screen, "HighScoreLabel"));
                screen = game.Ask("GameOverFragment.ReplayEvent", "await GiftPackageFragment", "look");
                Assert.Matches("Tittle: \\[Tittle(Haohua|Tuhao)\\]", screen);
                screen = game.Ask("GiftPackageFragment.ButtonCloseEvent", "wait 0.2", "look");
                Assert.Contains("[music] MainView", screen);
                Assert.Contains("== StartFragment", screen);
            }
            // The offline progress is kept in the prefs file under RecoverData, and no GameStart
            // or GameOver request was sent.
            Assert.Contains("RecoverData", File.ReadAllText(play.Prefs));
            Assert.DoesNotContain(play.Server.Requests, r => r.StartsWith("GameOver") || r.StartsWith("GameStart"));

            // A second offline run that ends at score 0 keeps the high score of 3.
            string again = play.Run(new[] { "await StartFragment" }.Concat(Play.ToLevel1Again).Concat(new[] { "BalloonButton.ButtonRedEvent", "await PopFragment", "PopFragment.EventButtonNo", "await GameOverFragment", "look" }).ToArray());
            Assert.Equal("0", Shown(again, "ScoreLabel"));
            Assert.Equal("3", Shown(again, "HighScoreLabel"));

            play.Net = true;
            // The next online start uploads the kept record as a DataRecovery request. The server
            // then holds a highest record of 3, and RecoverData is gone from the prefs file.
            play.Run("await StartFragment", "wait 0.5");
            Assert.Contains(play.Server.Requests, r => r.StartsWith("DataRecovery") && r.Contains("\"record_highest\":3") && r.Contains("\"angel\":0"));
            Assert.Equal(3, play.Server.Find("player10001").RecordHighest);
            Assert.DoesNotContain("RecoverData", File.ReadAllText(play.Prefs));
        }
    }

    [Fact]
    public void ShopListsTheGoodsAndBuyGoesToBilling()
    {
        using (Play play = new Play())
        {
            string screen = play.Run(Play.ToStartScreen.Concat(new[] { "StartFragment.GoToShop", "await ItemGood", "look", "ItemGood.ButtonBuy" }).ToArray());
            // The shop lists ten goods, each with a price sprite.
            Assert.Equal(10, Regex.Matches(screen, "ItemPrice: \\[Price").Count);
            Assert.Contains("ItemIcon: [PackTuhao]", screen);
            Assert.Matches("\\[billing\\] PAY_CODE_\\d\\d: unpaid", screen);
            Assert.Contains(play.Server.Requests, r => r.StartsWith("Goods"));
        }
    }

    [Fact]
    public void HeartBeatGoesAboutEveryTenSecondsWhileLoggedIn()
    {
        using (Play play = new Play())
        {
            play.Run(Play.ToStartScreen.Concat(new[] { "wait 0.5" }).ToArray());
            int before = play.Server.Requests.Count(r => r.StartsWith("HeartBeat"));
            // Thirty-one seconds at a beat about every ten seconds gives 3 beats, or 4 when a beat
            // falls at an edge of the window.
            play.Run("await StartFragment", "wait 31");
            int beats = play.Server.Requests.Count(r => r.StartsWith("HeartBeat")) - before;
            Assert.InRange(beats, 3, 4);
        }
    }
}

/// <summary>
/// Follows one session from level 1 through game over and back to the start screen, then mutes and
/// plays again.
/// </summary>
public class SoundTests
{
    [Fact]
    public void EventsPlayTheirClipsAndNothingPlaysWhileMuted()
    {
        using (Play play = new Play())
        using (Play.Session game = play.Start())
        {
            game.Ask(Play.ToStartScreen);
            string sounds = game.Ask(Play.ToLevel1);
            Assert.Contains("[sound] ButtonClick", sounds);
            Assert.Contains("[music] BGLevel1", sounds);
            sounds = game.Ask("await == play:", "BalloonButton.ButtonRedEvent", "wait 0.1");
            Assert.Contains("[sound] ButtonWrongClick", sounds);
            Assert.Contains("[sound] GetABalloon", game.PopUntil("ScoreLable: \"1\""));

            // Starting from five angels, the earlier wrong press and four of these use them up,
            // and the fifth brings the no-angel pop-up. The run then goes through game over and
            // replay to the start screen and switches the sound off.
            string muted = game.Ask("BalloonButton.ButtonRedEvent", "BalloonButton.ButtonRedEvent", "BalloonButton.ButtonRedEvent", "BalloonButton.ButtonRedEvent",
                "BalloonButton.ButtonRedEvent", "await PopFragment", "PopFragment.EventButtonNo", "await GameOverFragment", "GameOverFragment.ReplayEvent", "await GiftPackageFragment",
                "GiftPackageFragment.ButtonCloseEvent", "await StartFragment", "StartFragment.SoundSwitch");
            Assert.Contains("[sound] Lose", muted);
            Assert.Contains("[music] MainView", muted);
            Assert.Contains("[music] stop", muted);
            muted = game.Ask(Play.ToLevel1Again);
            muted += game.Ask("await == play:", "BalloonButton.ButtonRedEvent", "wait 0.1");
            // Once muted, level 1 and a wrong press print neither a sound clip nor music.
            Assert.DoesNotContain("[sound]", muted);
            Assert.DoesNotContain("[music]", muted);
        }
    }
}
