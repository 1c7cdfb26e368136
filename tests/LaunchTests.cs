/*
 * End-to-end checks of launch and lobby. Each test builds a save folder holding chosen prefs, runs
 * the program on a command script through GameRun, and searches the printed text for lines. A
 * later run that reuses the same save folder sees what an earlier run stored.
 */
using Xunit;

public class LaunchTests
{
    [Fact]
    public void LaunchShowsLoadingByLanguageThenTheLobby()
    {
        // One second in, the launch loading screen is still up. Two more seconds reach the lobby,
        // where a fresh save shows 0 of 20 experience.
        string english = GameRun.Run(GameRun.NewSave(), "wait 1; show Canvas; inspect Canvas/UI_GameInit/Slider; wait 2; show Canvas");
        Assert.Contains("> Canvas/UI_GameInit/Loading/EN: Loading...", english);
        Assert.DoesNotContain("Loading/CN", english);
        Assert.Contains("> Canvas/UI_GameInit/LoadImage/LoadTitle: Walkthrough", english);
        // The slider stays hidden on this launch screen; the matching screen in MatchTests shows
        // it active.
        Assert.Contains("> Canvas/UI_GameInit/Slider: active=False", english);
        Assert.Contains("State_Welcome 状态切换至 StateMachines.Application.State_Lobby", english);
        Assert.Contains("> Canvas/UI_GameStart/Up/Exp: 0 /20", english);
        Assert.DoesNotContain("Exception", english);

        // Only the locale changes, through the LANG and LC_ALL that GameRun sets, and the Chinese
        // label and title appear in place of the English ones.
        string chinese = GameRun.Run(GameRun.NewSave(), "wait 1; show Canvas", "zh_CN.UTF-8");
        Assert.Contains("> Canvas/UI_GameInit/Loading/CN: 加载中...", chinese);
        Assert.DoesNotContain("Loading/EN", chinese);
        Assert.Contains("> Canvas/UI_GameInit/LoadImage/LoadTitle: 游戏攻略", chinese);
    }

    [Fact]
    public void LobbyShowsTheSaveAndItsSettingsAndSoundButtons()
    {
        // Exp 30 at level 1 shows as 30 /50, and the bar's fill is 30 / 50 = 0.60. ChangeSkinId 3
        // puts mesh Skin3 on the lobby ball.
        string save = GameRun.NewSave("Exp=30", "PlayerLevel=1", "DiamondCount=120", "ChangeSkinId=3");
        string output = GameRun.Run(save, "wait 3; show Canvas/UI_GameStart/Up; inspect Canvas/UI_GameStart/Up/ExpBar; inspect TempScene/Ball; "
            + "click Canvas/UI_GameStart/Up/SettingBtn; wait 1; inspect Canvas/UI_GameStart/Down/Sound; inspect Canvas/UI_GameStart/Down/SettingArea; "
            + "click Canvas/UI_GameStart/Down/Sound; inspect Canvas/UI_GameStart/Down/Sound; click Canvas/UI_GameStart/Up/SettingBtn; wait 1; inspect Canvas/UI_GameStart/Down/Sound");
        Assert.Contains("> Canvas/UI_GameStart/Up/Level: 1", output);
        Assert.Contains("> Canvas/UI_GameStart/Up/Exp: 30 /50", output);
        Assert.Contains("> Canvas/UI_GameStart/Up/Diamond: 120", output);
        Assert.Contains("ExpBar: active=True pos=(0.0, 0.0, 0.0) scale=(1.0, 1.0, 1.0) sprite=none fill=0.60", output);
        Assert.Contains("> TempScene/Ball: active=True pos=(0.0, 0.0, 0.0) scale=(1.0, 1.0, 1.0) mesh=Skin3", output);
        // The first SettingBtn click shows Sound at y -140 with sprite shengyin. Clicking Sound
        // swaps it to jingyin and stores GameMusic as False. The second SettingBtn click moves
        // Sound back to y 0 and keeps jingyin.
        Assert.Contains("Sound: active=True pos=(0.0, -140.0, 0.0) scale=(1.0, 1.0, 1.0) sprite=Image/shengyin", output);
        Assert.Contains("SettingArea: active=True pos=(0.0, 0.0, 0.0) scale=(1.0, 1.0, 1.0) alpha=1.00", output);
        Assert.Contains("Sound: active=True pos=(0.0, -140.0, 0.0) scale=(1.0, 1.0, 1.0) sprite=Image/jingyin", output);
        Assert.Contains("Sound: active=True pos=(0.0, 0.0, 0.0) scale=(1.0, 1.0, 1.0) sprite=Image/jingyin", output);
        Assert.Contains("GameMusic\tFalse", GameRun.Saved(save));
    }

    [Fact]
    public void SpaceAddsDiamondsAndDeleteWipesTheSave()
    {
        // The three runs share one save folder, so each starts from what the last one stored. Two
        // Space presses take 7 diamonds to 1007, Delete in the second run wipes the save, and the
        // third run finds 0.
        string save = GameRun.NewSave("DiamondCount=7");
        GameRun.Run(save, "wait 3; key Space; key Space");
        Assert.Contains("> Canvas/UI_GameStart/Up/Diamond: 1007", GameRun.Run(save, "wait 3; show Canvas/UI_GameStart/Up; key Delete"));
        Assert.Contains("> Canvas/UI_GameStart/Up/Diamond: 0", GameRun.Run(save, "wait 3; show Canvas/UI_GameStart/Up"));
    }

    [Fact]
    public void TipsQueueAndShowOneAtATime()
    {
        // The save already counts 4 games and 1 login, so this launch and match make the tips for
        // 5 games and 2 days of login. Both are due by the show that follows the wait of 40.
        string save = GameRun.NewSave("PlayeGameCOunt=4", "LoginCount=1");
        string output = GameRun.Run(save, "wait 3; click Canvas/UI_GameStart/Down/PlayBtn; wait 40; show Canvas/UI_Tips; "
            + "click Canvas/UI_Tips/Root/Frame/Btn; wait 1; show Canvas/UI_Tips; click Canvas/UI_Tips/Root/Frame/Btn; wait 1; inspect Canvas/UI_Tips");
        int first = output.IndexOf("> Canvas/UI_Tips/Root/Frame/Content: 累计游戏5局");
        int second = output.IndexOf("> Canvas/UI_Tips/Root/Frame/Content: 累计登录2天");
        // The games tip must come first, and the login tip only after the first Btn click closes
        // it.
        Assert.True(first >= 0 && second > first, output);
        // Exactly two Content lines across the two shows means each show found one tip, not both.
        // After the second click the panel is inactive.
        Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(output, "Content: ").Count);
        Assert.Contains("> Canvas/UI_Tips: active=False", output);
    }
}
