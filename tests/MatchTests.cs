/*
 * End-to-end checks of a match, from the matching screen through play to the results and back to
 * the lobby. Each run goes through GameRun with a fixed seed, and the exact names, kills and
 * figures asserted depend on that seed. An inspect line lists children as name@(x, y, z), which
 * Positions turns into vectors. Two tests also build balls in this test process and drive
 * AIController and Transparent directly, then destroy what they made.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MatchTests
{
    /// <summary>
    /// The positions an `inspect` line lists for the named children, in order.
    /// </summary>
    static List<Vector3> Positions(string output, string path, string child)
    {
        // child is a regex matched inside each inspect line of path, so \d+ takes every numbered
        // child. For a line holding 400@(-30.0, 0.0, -20.0), asking for 400 gives (-30, 0, -20),
        // parsed with the invariant culture.
        return Regex.Matches(output, "> " + Regex.Escape(path) + ":.*").SelectMany(line => Regex.Matches(line.Value, child + @"@\(([-\d.]+), ([-\d.]+), ([-\d.]+)\)"))
            .Select(m => new Vector3(float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture)))
            .ToList();
    }

    [Fact]
    public void PlayMatchesThePlayerAgainstNamedAiBalls()
    {
        string output = GameRun.Run(GameRun.NewSave("Name=Tester", "ChangeSkinId=5"), "wait 3; click Canvas/UI_GameStart/Down/PlayBtn; wait 0.7; show Canvas/UI_GameInit; "
            + "inspect Canvas/UI_GameInit/Slider; inspect Canvas/UI_GameStart; wait 2.5; inspect Manager/PlayerManager; show Manager/NameManager; "
            + "inspect Manager/NameManager/NameTag(Clone)/Area; inspect Manager/EnemyManager; show Manager/MonsterIndicator", seed: 2);
        // A wait of 0.7 after PlayBtn catches the matching screen, which must be printed before
        // the switch into play.
        int matching = output.IndexOf("> Canvas/UI_GameInit/Loading/EN: matching...");
        Assert.True(matching > 0 && output.IndexOf("State_GameStart 状态切换至 StateMachines.Game.State_GamePlay") > matching, output);
        Assert.Contains("> Canvas/UI_GameInit/Slider: active=True", output);
        Assert.Contains("> Canvas/UI_GameStart: active=False", output);
        // A line of exactly 400 is printed; 400 is also the name of the player's ball under
        // PlayerManager in the tests below.
        Assert.Contains("\n400\n", output);
        Assert.Contains("mesh=Skin5", Regex.Match(output, "> Manager/PlayerManager:.*").Value);
        Assert.Single(Positions(output, "Manager/PlayerManager", @"\d+"));
        // Seven name tags cover the player, shown as Tester from the Name pref, and the six rivals
        // counted under EnemyManager. Each rival also has one MonsterIndicator entry.
        Assert.Equal(7, Regex.Matches(output, @"> Manager/NameManager/NameTag\(Clone\)/Text: ").Count);
        Assert.Contains("> Manager/NameManager/NameTag(Clone)/Text: Tester", output);
        Assert.Contains("Area: active=True pos=(0.0, 0.0, 0.0) scale=(1.0, 1.0, 1.0) sprite=Flags/0", output);
        Assert.Equal(6, Positions(output, "Manager/EnemyManager", @"\d+").Count);
        Assert.Equal(6, Regex.Matches(output, @"> Manager/MonsterIndicator/\d+/Text: ").Count);
    }

    [Fact]
    public void DragRollsThePlayerAndReleaseStopsIt()
    {
        string output = GameRun.Run(GameRun.NewSave(), GameRun.Play + "drag 540 1230; wait 1; inspect Canvas/UI_GamePlay/DragRing; inspect Canvas/UI_GamePlay/DragBall; "
            + "inspect Manager/PlayerManager; release; inspect Canvas/UI_GamePlay/DragRing; inspect Manager/PlayerManager; wait 1; inspect Manager/PlayerManager", seed: 2);
        Assert.Contains("> Canvas/UI_GamePlay/DragRing: active=True", output);
        // The drag point 540, 1230 puts DragBall at (0, 135, 0) on the canvas.
        Assert.Contains("> Canvas/UI_GamePlay/DragBall: active=True pos=(0.0, 135.0, 0.0)", output);
        Assert.Contains("> Canvas/UI_GamePlay/DragRing: active=False", output);
        List<Vector3> player = Positions(output, "Manager/PlayerManager", "400");
        // After one second of dragging, the player is at x -30 to one decimal and z near -20. The
        // positions just after release and one second later are equal, so the ball stops at once.
        Assert.Equal(-30, player[0].x, 1);
        Assert.InRange(player[0].z, -21f, -19f);
        Assert.Equal(player[1], player[2]);
    }

    [Fact]
    public void PlayerEatsSmallerFoodAndGrows()
    {
        // After hunt 6.5 at seed 2, the AddScore text shows a gain as +0.ddd米 with three decimals.
        string output = GameRun.Run(GameRun.NewSave(), GameRun.Play + "hunt 6.5; show Canvas/UI_GamePlay", seed: 2);
        Assert.Matches(@"> Canvas/UI_GamePlay/AddScore(\(Clone\))?/Text: \+0\.\d{3}米", output);
        // The player's rank row may start with a rank such as -5-. Group 2 is the size, which must
        // pass 1.5 after eating.
        float radius = float.Parse(Regex.Match(output, @"Text: (-\d+-  )?玩家  ([\d.]+)米").Groups[2].Value, CultureInfo.InvariantCulture);
        Assert.True(radius > 1.5f, output);
    }

    [Fact]
    public void CrushingCountsKillsTellsOfThemAndCrownsTheLeader()
    {
        string output = GameRun.Run(GameRun.NewSave(), GameRun.Play + "hunt 10; show Canvas/UI_GamePlay; inspect Manager/PlayerManager/400; hunt 50", seed: 16);
        Assert.Contains("> Canvas/UI_GamePlay/Killer: 1", output);
        // The printed kill tip holds a backslash and an n, not a line break, between the
        // First_Blood header and the kill line.
        Assert.Contains("> Canvas/UI_GamePlay/KillTips/Text: 玩家First_Blood\\n玩家碾碎了阿杰", output);
        // At seed 4 the player ranks fifth, and its row is Row3 with a -5- prefix. At seed 16 the
        // leading player fills Row0 with no prefix, and its ball lists a Crown child after Root.
        Assert.Contains("> Canvas/UI_GamePlay/Rank/Row3/Text: -5-  玩家  1.68米", GameRun.Run(GameRun.NewSave(), GameRun.Play + "hunt 30; show Canvas/UI_GamePlay/Rank", seed: 4));
        Assert.Contains("> Canvas/UI_GamePlay/Rank/Row0/Text: 玩家  1.73米", output);
        Assert.Matches(@"> Manager/PlayerManager/400: .*children=\[Root@\([^)]*\) Crown@", output);
        // The player's next kill comes over 10 s later, after rivals' kills: no streak header.
        Assert.Contains("玩家碾碎了Seoyeon", output);
        Assert.DoesNotContain("Double_Kill\\n玩家碾碎了Seoyeon", output);

        // At seed 3 the rival 飞鱼 crushes the player under a Double_Kill header, and the match then
        // moves to the result state.
        string crushed = GameRun.Run(GameRun.NewSave(), GameRun.Play + "hunt 30", seed: 3);
        int streak = crushed.IndexOf("飞鱼Double_Kill\\n飞鱼碾碎了玩家");
        Assert.True(streak > 0 && crushed.IndexOf("State_GamePlay 状态切换至 StateMachines.Game.State_GameResult") > 0, crushed);
    }

    [Fact]
    public void AiBallsEatCrushEachOtherAndTurnAtTheEdges()
    {
        string output = GameRun.Run(GameRun.NewSave(), GameRun.Play + "hunt 30; show Canvas/UI_GamePlay/Rank", seed: 7);
        Assert.Contains("RenFirst_Blood\\nRen碾碎了Jiho", output);
        Assert.Contains("Yuki碾碎了Seoyeon", output);
        Assert.Contains("> Canvas/UI_GamePlay/Rank/Row0/Text: Minjun  5.17米", output);

        // The rest drives one AIController by hand. Update is private, so it is called through
        // reflection, once for each frame it stands for.
        Ball ball = Kit.Ball(0, new Vector3(250, 0, 0));
        var ai = ball.gameObject.AddComponent<AIController>();
        ball.gameObject.SetActive(true);
        Ball target = Kit.Ball(0, new Vector3(300, 0, 0));
        ai.Enable = true;
        ai.NowAnalyzePoint = new AnalyzePoint(target) { State = AnalyzePoint.AnalyzedState.Advance };
        MethodInfo update = typeof(AIController).GetMethod("Update", BindingFlags.Instance | BindingFlags.NonPublic);
        update.Invoke(ai, null);
        // In both cases dir equals the ball's position minus the target's, without normalising.
        // (250, 0, 0) - (300, 0, 0) gives (-50, 0, 0), and after both move it is (-50, 0, -50).
        Assert.Equal(new Vector3(-50, 0, 0), ai.dir);
        ball.transform.position = new Vector3(250, 0, 250);
        target.transform.position = new Vector3(300, 0, 300);
        update.Invoke(ai, null);
        Assert.Equal(new Vector3(-50, 0, -50), ai.dir);
        // These objects live in the test process, so they are destroyed once the checks are done.
        Object.DestroyImmediate(ball.gameObject);
        Object.DestroyImmediate(target.gameObject);
    }

    [Fact]
    public void CameraFollowsAndMarkersTrackRivals()
    {
        // Each look inspects the camera, the player, the rival markers, the rival list and rivals
        // 401 to 406 one by one.
        string look = "inspect Main Camera; inspect Manager/PlayerManager; inspect Manager/MonsterIndicator; inspect Manager/EnemyManager; "
            + string.Concat(Enumerable.Range(401, 6).Select(n => "inspect Manager/EnemyManager/" + n + "; "));
        // One look first, then fifteen rounds of hunt 2 each followed by a look, give sixteen
        // snapshots.
        string output = GameRun.Run(GameRun.NewSave(), GameRun.Play + look + string.Concat(Enumerable.Repeat("hunt 2; " + look, 15)), seed: 2);
        List<Vector3> camera = Positions(output, "Main Camera", "Flash"), player = Positions(output, "Manager/PlayerManager", "400");
        float first = (camera[0] - player[0]).magnitude, last = (camera.Last() - player.Last()).magnitude;
        // The camera-to-player distance must grow by more than 3 over the run. The flat distance
        // is smaller than the full one, so part of the gap is height.
        Assert.True(last > first + 3, first + " " + last);
        Assert.True(Vector3.Distance(new Vector3(player.Last().x, 0, player.Last().z), new Vector3(camera.Last().x, 0, camera.Last().z)) < last);
        var pointers = Regex.Matches(output, @"> Manager/MonsterIndicator:.*children=\[(.*)\]").Select(m => Regex.Matches(m.Groups[1].Value, "@").Count).ToList();
        var rivals = Regex.Matches(output, @"> Manager/EnemyManager:.*children=\[(.*)\]").Select(m => Regex.Matches(m.Groups[1].Value, "@").Count).ToList();
        // There is one marker per rival at first, and at some snapshot there are fewer markers
        // than rivals.
        Assert.Equal(rivals[0], pointers[0]);
        Assert.Contains(pointers.Zip(rivals), p => p.First < p.Second);
        Assert.Contains("outline=True", output);
        // Some ball has its outline on, while rival 401 has it off in its first inspect line;
        // Regex.Match reads only that first line.
        Assert.Contains("outline=False", Regex.Match(output, @"> Manager/EnemyManager/401:.*").Value);

        // A root-level collider with no parent hides a ball as well.
        var eye = new GameObject("Eye").AddComponent<Transparent>();
        Ball ball = Kit.Ball(0, new Vector3(0, 0, -10));
        GameObject hidden = Kit.Child(ball.gameObject, "Look/Body");
        var outline = hidden.AddComponent<cakeslice.Outline>();
        outline.enabled = false;
        Kit.Set(ball, "body", hidden.transform.parent);
        var wall = new GameObject("Wall").AddComponent<BoxCollider>();
        wall.transform.position = new Vector3(0, 0, -5);
        eye.InitTransParent(new List<Ball> { ball });
        Host.Frame();
        Assert.True(outline.enabled);
        foreach (Component part in new Component[] { eye, ball, wall })
        {
            Object.DestroyImmediate(part.gameObject);
        }
    }

    [Fact]
    public void EachEndingShowsTheResultAndSavesIt()
    {
        string save = GameRun.NewSave("DiamondCount=100");
        // At seed 1, Yuki crushes the player within the wait of 10, and the end state follows the
        // result state.
        string crushed = GameRun.Run(save, GameRun.Play + "wait 10; show Canvas/UI_GameEnd; inspect Canvas/UI_GameEnd/RankBadge", seed: 1);
        int end = crushed.IndexOf("State_GameResult 状态切换至 StateMachines.Game.State_GameEnd");
        Assert.True(crushed.IndexOf("Yuki碾碎了玩家") > 0 && end > crushed.IndexOf("State_GamePlay 状态切换至 StateMachines.Game.State_GameResult"), crushed);
        // Fifth place pays 3 gold and 3 experience, so 100 saved diamonds become 103, and the
        // badge sprite is Rank/4.
        foreach (string line in new[] { "Rank: 5", "Gold: +3", "Exp: +3经验", "Bonus: 100", "Counter/Text: 103", "RankBadge: active=True pos=(0.0, 0.0, 0.0) scale=(1.0, 1.0, 1.0) sprite=Rank/4" })
        {
            Assert.Contains("> Canvas/UI_GameEnd/" + line, crushed);
        }
        // The saved prefs hold name and value split by a tab, one per line, the same form NewSave
        // writes. This first match sets the game count to 1.
        foreach (string pref in new[] { "DiamondCount\t103", "Exp\t3", "PlayeGameCOunt\t1", "LoginCount\t1", "TempRank\t5" })
        {
            Assert.Contains(pref + "\n", GameRun.Saved(save));
        }

        save = GameRun.NewSave("DiamondCount=100");
        // At seed 46, over sixty rounds of hunt 5, the player's last kill comes before the clock
        // reads 00:29. The clock reaches 00:04 before the result, so this match ends on time.
        string countdown = GameRun.Run(save, GameRun.Play + string.Concat(Enumerable.Repeat("hunt 5; show Canvas/UI_GamePlay/Time; ", 60)) + "wait 1; show Canvas/UI_GameEnd; show Canvas/UI_Tips", seed: 46);
        int last = countdown.IndexOf("玩家碾碎了小明");
        Assert.True(last > 0 && countdown.IndexOf("> Canvas/UI_GamePlay/Time/Text: 00:29") > last, countdown);
        Assert.True(countdown.IndexOf("> Canvas/UI_GamePlay/Time/Text: 00:04") < countdown.IndexOf("State_GamePlay 状态切换至 StateMachines.Game.State_GameResult"));
        // First place pays 50, taking 100 to 150. The 50 experience saves PlayerLevel 2, and the
        // tips show a first-place count of 1.
        foreach (string line in new[] { "UI_GameEnd/Rank: 1", "UI_GameEnd/Gold: +50", "UI_GameEnd/Exp: +50经验", "UI_GameEnd/Counter/Text: 150", "UI_Tips/Root/Frame/Content: 获得第一名1次" })
        {
            Assert.Contains("> Canvas/" + line, countdown);
        }
        foreach (string pref in new[] { "DiamondCount\t150", "KillCount\t1", "FirstCount\t1", "Exp\t50", "PlayerLevel\t2", "CompeleteAchievement\t,18,,22," })
        {
            Assert.Contains(pref + "\n", GameRun.Saved(save));
        }
    }

    [Fact]
    public void ClearingEveryRivalEndsTheMatchBeforeTheCountdown()
    {
        // At seed 54 the player crushes Yuna after the clock shows 00:22 and before the result.
        // Six kill lines with a victim other than the player, and no clock reading of 00:0x, show
        // that play ended before the countdown ran out.
        string output = GameRun.Run(GameRun.NewSave(), GameRun.Play + string.Concat(Enumerable.Repeat("hunt 5; show Canvas/UI_GamePlay/Time; ", 40)) + "wait 1; show Canvas/UI_GameEnd", seed: 54);
        int last = output.IndexOf("玩家碾碎了Yuna");
        Assert.True(output.IndexOf("> Canvas/UI_GamePlay/Time/Text: 00:22") < last && last < output.IndexOf("State_GamePlay 状态切换至 StateMachines.Game.State_GameResult"), output);
        Assert.Equal(6, Regex.Matches(output, "碾碎了(?!玩家)").Count);
        Assert.DoesNotContain("Time/Text: 00:0", output);
        Assert.Contains("> Canvas/UI_GameEnd/Rank: 1", output);
    }

    [Fact]
    public void RestartReturnsToTheLobbyWithTheNewFigures()
    {
        // RestartBtn returns to Welcome and its loading screen. The lobby then shows the 3 gold
        // and 3 experience that fifth place gave on a fresh save: 3 /20 at level 0.
        string output = GameRun.Run(GameRun.NewSave(), GameRun.Play + "wait 10; click Canvas/UI_GameEnd/RestartBtn; wait 0.5; show Canvas/UI_GameInit; wait 3; show Canvas/UI_GameStart/Up", seed: 1);
        int loading = output.IndexOf("> Canvas/UI_GameInit/Loading/EN: Loading...");
        Assert.True(loading > output.IndexOf("State_Game 状态切换至 StateMachines.Application.State_Welcome"), output);
        Assert.True(output.IndexOf("> Canvas/UI_GameStart/Up/Exp: 3 /20") > loading);
        Assert.Contains("> Canvas/UI_GameStart/Up/Diamond: 3", output);
        Assert.Contains("> Canvas/UI_GameStart/Up/Level: 0", output);
    }
}
