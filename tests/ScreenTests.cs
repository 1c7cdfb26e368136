/*
 * Runs the whole game through GameRun with a script of semicolon-separated commands and checks its
 * text output and saved preferences. Commands act on objects by hierarchy path. inspect and show
 * print lines starting with "> path", including active state and a children list. GameRun.NewSave
 * makes a save, optionally with key=value prefs, and GameRun.Saved returns its prefs as
 * tab-separated lines. Fixed seeds make rival lists comparable between steps.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ScreenTests
{
    [Fact]
    public void VideoForDoubleExpHasNoVideoToShow()
    {
        // GameRun.Play is a script prefix that enters a game. After ten seconds the end screen's
        // video button is pressed, the video callback reports false, and the screen still shows
        // the +3 line.
        string output = GameRun.Run(GameRun.NewSave(), GameRun.Play + "wait 10; click Canvas/UI_GameEnd/VideoBtn; show Canvas/UI_GameEnd", seed: 1);
        Assert.Contains("Warning: 显示视频广告", output);
        Assert.Contains("UI_GameEnd VideoCallBackFalse", output);
        Assert.Contains("> Canvas/UI_GameEnd/Exp: +3经验", output);
    }

    [Fact]
    public void SkinShopSellsChoosesShowsAchievementsAndDeclinesRemovingAds()
    {
        // The save starts with 50 diamonds, and the skin screen is opened from the start screen,
        // which hides it.
        string save = GameRun.NewSave("DiamondCount=50");
        string gold = "click Canvas/UI_Skin/Scroll/Content/Gold/Tile(Clone)/";
        string output = GameRun.Run(save, "wait 3; click Canvas/UI_GameStart/Down/SkinBtn; wait 1; inspect Canvas/UI_GameStart; "
            + "inspect Canvas/UI_Skin/Scroll/Content/Free; inspect Canvas/UI_Skin/Scroll/Content/Gold; inspect Canvas/UI_Skin/Scroll/Content/Gift; inspect Canvas/UI_Skin/Scroll/Content/Achieve; "
            + gold + "Gold; wait 1; show Canvas/UI_Tips/Root; click Canvas/UI_Tips/Root/Frame/Btn; wait 1; key Space; "
            + gold + "Gold; wait 1; show Canvas/UI_Tips/Root; show Canvas/UI_Skin/Diamond; " + gold + "Skin; inspect TempScene/Ball; "
            + "click Canvas/UI_Skin/Scroll/Content/Achieve/Tile(Clone)/Achieve; wait 0.5; show Canvas/UI_Achieve; inspect Canvas/UI_Achieve/Progress; "
            + "click Canvas/UI_Skin/GiftBtn; inspect Canvas/UI_Skin/Scroll; inspect Canvas/UI_Skin/GiftInfo; click Canvas/UI_Skin/SkinBtn; inspect Canvas/UI_Skin/Scroll; "
            + "click Canvas/UI_Skin/RemoveAdBtn; inspect Canvas/UI_Loading; click Canvas/UI_Skin/ExitBtn; wait 1; inspect Canvas/UI_Skin; show Canvas/UI_GameStart/Up");
        Assert.Contains("> Canvas/UI_GameStart: active=False", output);
        foreach (var (kind, count) in new[] { ("Free", 2), ("Gold", 7), ("Gift", 1), ("Achieve", 20) })
        {
            // Tiles are counted per tab as occurrences of "Tile(Clone)@" in that tab's inspect
            // line: 2 free, 7 gold, 1 gift and 20 achievement tiles.
            Assert.Equal(count, Regex.Matches(Regex.Match(output, "> Canvas/UI_Skin/Scroll/Content/" + kind + ":.*").Value, @"Tile\(Clone\)@").Count);
        }
        int poor = output.IndexOf("> Canvas/UI_Tips/Root/Frame/Content: 金币不足");
        // The first gold purchase shows one tip and the second, after Space is pressed, shows
        // another. The second must come after the first, and the purchase leaves 450 diamonds.
        Assert.True(poor > 0 && output.IndexOf("> Canvas/UI_Tips/Root/Frame/Content: 解锁成功") > poor, output);
        Assert.Contains("> Canvas/UI_Skin/Diamond: 450", output);
        // Choosing the bought skin gives the preview ball mesh Skin2. The save records skin 2 as
        // owned and chosen.
        Assert.Contains("mesh=Skin2", Regex.Match(output, "> TempScene/Ball:.*").Value);
        Assert.Contains("> Canvas/UI_Achieve/Description: 累计登录2天", output);
        Assert.Contains("> Canvas/UI_Achieve/ProgressText: 0/2", output);
        Assert.Contains("> Canvas/UI_Skin/Scroll: active=False", output);
        Assert.Contains("> Canvas/UI_Skin/GiftInfo: active=True", output);
        Assert.Contains("> Canvas/UI_Skin/Scroll: active=True", output);
        int declined = output.IndexOf("Store: purchase of 123 declined");
        // The remove-ads purchase of product 123 is declined, after which the loading screen is
        // inactive.
        Assert.True(declined > 0 && output.IndexOf("> Canvas/UI_Loading: active=False") > declined);
        Assert.Contains("> Canvas/UI_Skin: active=False", output);
        Assert.Contains("> Canvas/UI_GameStart/Up/Diamond: 450", output);
        foreach (string pref in new[] { "DiamondCount\t450", "GotGoldSkin\t,2,", "ChangeSkinId\t2" })
        {
            // Each pref is matched with its trailing newline so that a longer value cannot satisfy
            // it.
            Assert.Contains(pref + "\n", GameRun.Saved(save));
        }
    }

    [Fact]
    public void PauseMenuStopsTimeContinuesRestartsAndReturns()
    {
        string output = GameRun.Run(GameRun.NewSave(), GameRun.Play + "click Canvas/UI_GamePlay/PauseBtn; inspect Manager/EnemyManager; wait 2; inspect Manager/EnemyManager; "
            + "click Canvas/UI_Pause/RateBtn; wait 0.1; click Canvas/UI_Pause/ContinueBtn; wait 1; inspect Manager/EnemyManager; "
            + "click Canvas/UI_GamePlay/PauseBtn; click Canvas/UI_Pause/RestartBtn; wait 4; inspect Manager/EnemyManager; "
            + "drag 700 1200; click Canvas/UI_GamePlay/PauseBtn; click Canvas/UI_Pause/ReturnBtn; wait 3; release; show Canvas/UI_GameStart/Up; inspect Manager/EnemyManager; "
            + "click Canvas/UI_GameStart/Down/PlayBtn; wait 3.5; inspect Canvas/UI_GamePlay/DragRing", seed: 2);
        // Captures the EnemyManager children at five points: paused, after 2 s paused, after
        // continue, after restart and after return.
        var rivals = Regex.Matches(output, @"> Manager/EnemyManager:.*children=\[(.*)\]");
        // Equal lists across two seconds of pause show time stopped, and a changed list after
        // continue shows it ran again.
        Assert.Equal(rivals[0].Groups[1].Value, rivals[1].Groups[1].Value);
        Assert.NotEqual(rivals[1].Groups[1].Value, rivals[2].Groups[1].Value);
        Assert.DoesNotContain("Social: leaderboard shown", output);
        // Restart returns to State_GameInit without reaching a result state, and the new round has
        // 6 rivals.
        Assert.Contains("State_GamePlay 状态切换至 StateMachines.Game.State_GameInit", output);
        Assert.DoesNotContain("State_GameResult", output);
        Assert.Equal(6, Regex.Matches(rivals[3].Groups[1].Value, "@").Count);
        // Return switches to State_Welcome, shows 0 /20 experience and empties EnemyManager. The
        // drag held through it leaves DragRing hidden in the next game.
        Assert.Contains("State_Game 状态切换至 StateMachines.Application.State_Welcome", output);
        Assert.Contains("> Canvas/UI_GameStart/Up/Exp: 0 /20", output);
        Assert.Equal(string.Empty, rivals[4].Groups[1].Value);
        Assert.Contains("> Canvas/UI_GamePlay/DragRing: active=False", output);
    }

    [Fact]
    public void SettingsAndWinPopupsOpenByName()
    {
        string save = GameRun.NewSave();
        // Runs under a zh_CN.UTF-8 locale with seed 2, opening popups by name rather than through
        // buttons.
        string output = GameRun.Run(save, "wait 3; open UI_Setting; show Canvas/UI_Setting; click Canvas/UI_Setting/musicOn; click Canvas/UI_Setting/voiceOn; "
            + "inspect Canvas/UI_Setting; click Canvas/UI_Setting/ExitBtn; inspect Canvas/UI_Setting; open UI_Setting; inspect Canvas/UI_Setting; click Canvas/UI_Setting/RateBtn; "
            + GameRun.Play + "open UI_Win; show Canvas/UI_Win; inspect Manager/EnemyManager; wait 1; inspect Manager/EnemyManager; click Canvas/UI_Win/ContinueBtn; wait 1; inspect Manager/EnemyManager; inspect Manager/PlayerManager; inspect Manager/NameManager; wait 1; inspect Manager/EnemyManager", "zh_CN.UTF-8", 2);
        Assert.Contains("> Canvas/UI_Setting/Title: 设置", output);
        Assert.Contains("> Canvas/UI_Setting/musicOn/Text: 开", output);
        // After both toggles the panel lists voiceOff and musicOff, reopening keeps them, and both
        // prefs are saved as False.
        Assert.Matches(@"voiceOff@.*musicOff@", Regex.Match(output, "> Canvas/UI_Setting: active=True.*").Value);
        Assert.Contains("> Canvas/UI_Setting: active=False", output);
        Assert.Matches(@"> Canvas/UI_Setting: active=True .*voiceOff@.*musicOff@", output);
        Assert.Contains("GameMusic\tFalse\n", GameRun.Saved(save));
        Assert.Contains("GameVoice\tFalse\n", GameRun.Saved(save));
        // The win popup shows its title, the +90s time line, and levels 1 and 2.
        foreach (string line in new[] { "Title: 恭喜过关", "Tip: 时间+90s", "First: Lv1", "Last: Lv2" })
        {
            Assert.Contains("> Canvas/UI_Win/" + line, output);
        }
        var rivals = Regex.Matches(output, @"> Manager/EnemyManager:.*children=\[(.*)\]");
        // The rival list stays frozen while the win popup is open and changes after continue. The
        // next round has 6 or 7 rivals, one player, and a name tag for each ball, round + 1.
        Assert.Equal(rivals[0].Groups[1].Value, rivals[1].Groups[1].Value);
        Assert.NotEqual(rivals[2].Groups[1].Value, rivals[3].Groups[1].Value);
        int round = Regex.Matches(rivals[2].Groups[1].Value, "@").Count;
        Assert.InRange(round, 6, 7);
        Assert.Single(Regex.Matches(Regex.Match(output, "> Manager/PlayerManager:.*").Value, "@"));
        Assert.Equal(round + 1, Regex.Matches(Regex.Match(output, "> Manager/NameManager:.*").Value, "NameTag").Count);
        Assert.DoesNotContain("State_GameResult", output);
    }

    [Fact]
    public void NicknameFieldKeepsANonEmptyName()
    {
        string save = GameRun.NewSave("Name=Bob");
        // Typing a new name saves it, and typing nothing keeps it. The content log therefore
        // appears twice with the new name, and the pref holds it.
        string output = GameRun.Run(save, "wait 3; inspect Canvas/UI_GameStart/Up/Name; type Canvas/UI_GameStart/Up/Name Alice; type Canvas/UI_GameStart/Up/Name");
        Assert.Contains("text=Bob", output);
        Assert.Contains("文本内容:Alice", output);
        Assert.Equal(2, Regex.Matches(output, "文本内容:Alice").Count);
        Assert.Contains("Name\tAlice\n", GameRun.Saved(save));
    }

    [Fact]
    public void KeysAndAppLifeReachTheirServices()
    {
        // A timing pref set at the start survives the run, while RunTime is saved as 0.
        string save = GameRun.NewSave("timing=500");
        string output = GameRun.Run(save, "wait 3; key R; wait 0.2; key Escape; pause; sleep 10.5; resume; pause; resume");
        // R writes a 1080×1920 screenshot to cache/lastss.png, and Escape calls AppQuit on the
        // Android activity.
        Assert.Equal((1080, 1920), Kit.PngSize(Path.Combine(save, "cache", "lastss.png")));
        Assert.Contains("Android com.unity3d.player.UnityPlayer.currentActivity.AppQuit()", output);
        // Of the two pauses, only the one with a 10.5 s sleep logs the "Android_挂起插屏" line, once
        // and after an onResume. Both pauses log onPause, and the run ends with onKillProcess.
        int back = output.IndexOf("Android_挂起插屏");
        Assert.True(back > output.IndexOf("Umeng.Analytics.onResume") && back > 0, output);
        Assert.Single(Regex.Matches(output, "Android_挂起插屏"));
        Assert.Equal(2, Regex.Matches(output, "Umeng.Analytics.onPause").Count);
        Assert.EndsWith("Umeng.Analytics.onKillProcess", output.Trim());
        Assert.Contains("timing\t500\n", GameRun.Saved(save));
        Assert.Contains("RunTime\t0\n", GameRun.Saved(save));
    }

    [Fact]
    public void GameCenterSignsInNeverAndReportsNothing()
    {
        // Kit.Capture collects the log while Game Center is used. Sign-in reports false after a
        // frame, a score report calls back false, and neither UI logs being shown.
        string log = Kit.Capture(() =>
        {
            bool? signed = null, reported = null;
            GameCenterManager.Instance.SetGameCenterInitCallBack(ok => signed = ok);
            Host.Frame();
            Assert.False(signed);
            GameCenterManager.Instance.ReportScore(10, ok => reported = ok);
            Assert.False(reported);
            GameCenterManager.Instance.ShowLeaderboardUI();
            GameCenterManager.Instance.ShowAchievementsUI();
        });
        Assert.Contains("*** HandleAuthenticated: success = False", log);
        Assert.DoesNotContain("shown", log);
    }
}
