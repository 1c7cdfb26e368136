/*
 * Checks single classes in isolation: AndroidSDK's rating, interstitial and opening-hours gates,
 * GameSave's change-only writes and login-day counting, achievement completion and config loading,
 * Analyzed's choice of target, name generation by region, and StateMachine transitions. Most tests
 * begin with Kit.FreshSave and put back the shared values they change, such as AndroidSDK's
 * statics, UI_GameEnd.current and the current culture. Private members are reached through
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using StateMachines;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests
{
    [Fact]
    public void AndroidSdkGatesRatingsAdsAndHours()
    {
        Kit.FreshSave();
        // A first start 29 minutes ago keeps a non-proactive rating request shut.
        PlayerPrefs.SetString("FirstStartTime", DateTime.Now.AddMinutes(-29).ToString(CultureInfo.InvariantCulture));
        var sdk = new GameObject("AndroidSDK").AddComponent<AndroidSDK>();
        // Clears onRateSuccess, calls Rate and reports whether Rate stored a callback, which these
        // checks treat as the prompt being offered.
        bool Asks(AndroidSDK on, bool proactive)
        {
            on.onRateSuccess = null;
            on.Rate(b => { }, proactive);
            return on.onRateSuccess != null;
        }
        Assert.False(Asks(sdk, false));
        // Two days and three minutes: the gate counts all the minutes, not the minute component.
        PlayerPrefs.SetString("FirstStartTime", DateTime.Now.AddDays(-2).AddMinutes(-3).ToString(CultureInfo.InvariantCulture));
        // With the gate open, the same instance offers three unprompted asks and refuses the
        // fourth.
        Assert.Equal(new[] { true, true, true, false }, new[] { Asks(sdk, false), Asks(sdk, false), Asks(sdk, false), Asks(sdk, false) });
        // A rating with no callback waiting is saved too.
        sdk.Rate(null, true);
        sdk.gameObject.SendMessage("RateBlock");
        Assert.Equal("True", PlayerPrefs.GetString("IsRated"));
        var rated = new List<bool>();
        // With a callback waiting, RateBlock calls it once with true and the rated flag stays
        // saved.
        sdk.Rate(rated.Add, true);
        sdk.gameObject.SendMessage("RateBlock");
        Assert.Equal(new[] { true }, rated);
        Assert.Equal("True", PlayerPrefs.GetString("IsRated"));
        // A new AndroidSDK reads the saved rating: unprompted asks stop, but a proactive ask is
        // still offered.
        var next = new GameObject("AndroidSDK2").AddComponent<AndroidSDK>();
        Assert.False(Asks(next, false));
        Assert.True(Asks(next, true));

        MethodInfo tdoa = typeof(AndroidSDK).GetMethod("TDOA", BindingFlags.NonPublic | BindingFlags.Instance);
        DateTime from = new DateTime(2024, 3, 1, 8, 0, 0), to = from.AddDays(2).AddHours(3).AddMinutes(4).AddSeconds(5);
        int Gap(DateTime a, DateTime b, AndroidSDK._time unit) => (int)tdoa.Invoke(next, new object[] { a, b, unit });
        // The gap is 2 d 3 h 4 min 5 s. days, housrs and seconds give their own parts, 2, 3 and 5,
        // while minutes gives the total, 2 × 1440 + 3 × 60 + 4 = 2884. Swapping the arguments
        // still yields positive counts.
        Assert.Equal((2, 3, 2 * 1440 + 3 * 60 + 4, 5), (Gap(from, to, AndroidSDK._time.days), Gap(to, from, AndroidSDK._time.housrs), Gap(from, to, AndroidSDK._time.minutes), Gap(to, from, AndroidSDK._time.seconds)));

        (string number, int session, string range) = (AndroidSDK.InterstitialNumber, AndroidSDK.TheGameSession, AndroidSDK.TIME_RANGE);
        bool Shows(string every, int at)
        {
            AndroidSDK.InterstitialNumber = every;
            AndroidSDK.TheGameSession = at;
            return next.InterstitialIfShow();
        }
        // -1 and unparsable text never show. 0 shows even at session 5. With 2, sessions 0 and 3
        // show while 1 and 2 do not.
        Assert.Equal(new[] { false, false, true, true, false, false, true }, new[] { Shows("-1", 0), Shows("x", 0), Shows("0", 5), Shows("2", 0), Shows("2", 1), Shows("2", 2), Shows("2", 3) });

        // other is the hour after the current one, wrapping 23 to 0.
        int hour = DateTime.Now.Hour, other = (hour + 1) % 24;
        bool Open(string hours)
        {
            AndroidSDK.TIME_RANGE = hours;
            return next.JudgeTimeRange();
        }
        // Ranges are "start-end" joined by "|". "h-h" matches only hour h, and one matching range
        // is enough. A missing end or non-numeric text keeps the gate shut.
        Assert.True(Open("0-24"));
        Assert.False(Open(other + "-" + other));
        Assert.True(Open(other + "-" + other + "|" + hour + "-" + hour));
        Assert.False(Open("9-"));
        Assert.False(Open("late"));
        (AndroidSDK.InterstitialNumber, AndroidSDK.TheGameSession, AndroidSDK.TIME_RANGE) = (number, session, range);
        UnityEngine.Object.DestroyImmediate(sdk.gameObject);
        UnityEngine.Object.DestroyImmediate(next.gameObject);
    }

    [Fact]
    public void GameSaveWritesOnlyChangesAndCountsLoginDays()
    {
        Kit.FreshSave();
        // playerprefs.txt in persistentDataPath is where GameSave writes its values.
        string file = Path.Combine(Application.persistentDataPath, "playerprefs.txt");
        GameSave save = GameSave.Instance;
        save.DiamondCount = 5;
        Assert.True(File.Exists(file));
        // After the file is deleted, setting the same value again must not recreate it, while a
        // changed value writes a tab-separated "key\tvalue" line.
        File.Delete(file);
        save.DiamondCount = 5;
        Assert.False(File.Exists(file));
        save.DiamondCount = 6;
        Assert.Contains("DiamondCount\t6", File.ReadAllText(file));

        File.Delete(file);
        var heard = new List<bool>();
        // The handler is swapped for a recorder and restored afterwards. Setting GameVoice to true
        // writes nothing, which shows true was the stored value, yet the event still fires for
        // both settings in order.
        GameEvent<bool> before = save.OnVoiceChange;
        save.OnVoiceChange = heard.Add;
        save.GameVoice = true;
        Assert.False(File.Exists(file));
        save.GameVoice = false;
        Assert.False(save.GameVoice);
        Assert.Equal(new[] { true, false }, heard);
        save.OnVoiceChange = before;

        // A date stored at 22:00 is read back after the device's language changed; 09:00 the next
        // morning is a new login day.
        DateTime now = DateTime.Today.AddHours(22);
        CultureInfo culture = CultureInfo.CurrentCulture;
        // The first stamp is stored under one culture and later ones under another, so the stored
        // date must parse the same regardless of culture.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        save.NowDays = now;
        Assert.Equal(1, save.LoginCount);
        CultureInfo.CurrentCulture = new CultureInfo("en-US");
        // An hour later is still the same day: the count stays 1 and NowDays keeps the earlier
        // stamp.
        save.NowDays = now.AddHours(1);
        Assert.Equal(1, save.LoginCount);
        Assert.Equal(now, save.NowDays);
        // Eleven hours after 22:00 crosses midnight, so a second login day is counted and the new
        // time is stored.
        save.NowDays = now.AddHours(11);
        Assert.Equal(2, save.LoginCount);
        Assert.Equal(now.AddHours(11), save.NowDays);
        CultureInfo.CurrentCulture = culture;
    }

    [Fact]
    public void AchievementCompletesOnceAndSavesItsClaimedId()
    {
        Kit.FreshSave();
        var tips = new GameObject("UI_Tips");
        Text content = Kit.Child(tips, "Root/Frame/Content").AddComponent<Text>();
        Kit.Child(tips, "Root/Frame/Btn").AddComponent<Button>();
        tips.AddComponent<UI_Tips>();
        var canvas = new GameObject("Canvas");
        tips.transform.SetParent(canvas.transform, false);
        canvas.AddComponent<UIManager>();
        // Adding UIManager under the canvas leaves the tips panel inactive until a tip is shown.
        Assert.False(tips.activeSelf);
        var endScreen = new GameObject("UI_GameEnd");
        endScreen.SetActive(false);
        UI_GameEnd before = UI_GameEnd.current;
        // UI_GameEnd.current is static, so it is swapped for an inactive screen here and restored
        // at the end.
        UI_GameEnd.current = endScreen.AddComponent<UI_GameEnd>();

        var task = new Achievement();
        // A goal of 3 kills, starting from 0 kills.
        task.InitTask(901, new List<IReward>(), new Event_Goal(3, IEventType.KillCount), new Event_Goal(0, IEventType.KillCount), "Crush 3", "Crusher");
        Manager_Achieve achieve = Manager_Achieve.Instance();
        achieve.AddTask(task);
        // A kill event of 2 raises progress to 2, while an event of another type changes nothing.
        // The task stays available and no completion is saved yet.
        achieve.UpdateManagerTask(new Event_Goal(2, IEventType.KillCount));
        task.CompareIEvent(new Event_Goal(7, IEventType.FirstCount));
        Assert.True(task.Available);
        Assert.Equal(2, task.NowEvent.EventValue);
        Assert.Equal(string.Empty, GameSave.Instance.CompeleteAchievement);

        // Reaching 3 kills completes the task. It stops being available and the save holds the
        // comma-wrapped list ",910,".
        achieve.UpdateManagerTask(new Event_Goal(3, IEventType.KillCount));
        Assert.False(task.Available);
        Assert.Equal(",910,", GameSave.Instance.CompeleteAchievement);
        // The tip only appears after a frame, and it shows the achievement's description text.
        Host.Frame();
        Assert.True(tips.activeSelf);
        Assert.Equal("Crush 3", content.text);
        // Kills after completion change neither the saved list nor the progress, which stays at
        // the goal value 3.
        achieve.UpdateManagerTask(new Event_Goal(4, IEventType.KillCount));
        Assert.Equal(",910,", GameSave.Instance.CompeleteAchievement);
        Assert.Equal(3, task.NowEvent.EventValue);

        // An event that no achievement tracks is ignored; a config ending in "|" and a line break
        // loads its records.
        achieve.UpdateManagerTask(new Event_Goal(1, IEventType.None));
        Host.RegisterResource("Config", new TextAsset("951,A,Crush 1,0,1,10,0,1|\n952,B,Crush 2,0,2,10,0,1|\n"));
        Config_Achievement.Instance().LoadConfig();
        // The two loaded records are listed under IEventType.None. They and the task are removed
        // so the shared Manager_Achieve instance is left as it was found.
        List<ITask> loaded = achieve.GetTaskList(IEventType.None);
        Assert.Equal(2, loaded.Count);
        foreach (ITask loadedTask in new List<ITask>(loaded))
        {
            achieve.RemoveTask(loadedTask);
        }
        achieve.RemoveTask(task);
        UI_GameEnd.current = before;
        UnityEngine.Object.DestroyImmediate(canvas);
        UnityEngine.Object.DestroyImmediate(endScreen);
    }

    [Fact]
    public void AnalyzedChoosesBetweenFoodPreyAndThreat()
    {
        var settings = new GameObject("ApplicationMain");
        settings.SetActive(false);
        if (ApplicationMain.Instance == null)
        {
            ApplicationMain.Instance = settings.AddComponent<ApplicationMain>();
        }
        // The private static _instance is cleared by reflection so Instance() builds a new
        // analyzer with no state from earlier tests.
        typeof(Analyzed).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        var cell = new GameObject("Cell").AddComponent<SceneCellPart>();
        GameObject piece = Kit.Child(cell.gameObject, "Food");
        piece.transform.position = new Vector3(5, 0, 0);
        var food = piece.AddComponent<Food>();
        food.Score = 2;
        cell.Init();
        Analyzed brain = Analyzed.Instance();
        // A 1×1 grid of the one cell, which holds 2-point food at x = 5.
        brain.InitScene(new SceneCellPart[,] { { cell } });

        // me is size 10 at the origin. prey is size 1 at z = 10, threat is size 100 at x = -20,
        // and twin is the same size as me at z = -3. twin is never the answer in any case below.
        Ball me = Kit.Ball(10, Vector3.zero), prey = Kit.Ball(1, new Vector3(0, 0, 10)), threat = Kit.Ball(100, new Vector3(-20, 0, 0)), twin = Kit.Ball(10, new Vector3(0, 0, -3));
        brain.InitAIBall(new List<Ball> { me, prey, threat, twin });
        AnalyzePoint choice = brain.Watched(me, 60);
        // Within range 60, a smaller ball is chased ahead of fleeing or food.
        Assert.Equal((prey, AnalyzePoint.AnalyzedState.Advance), ((Ball)choice.Target, choice.State));
        // At 61 the prey is out of range, so the larger ball 20 away makes the choice runAway.
        prey.transform.position = new Vector3(0, 0, 61);
        choice = brain.Watched(me, 60);
        Assert.Equal((threat, AnalyzePoint.AnalyzedState.runAway), ((Ball)choice.Target, choice.State));
        // With the threat 70 away, the food 5 away is the Advance target.
        threat.transform.position = new Vector3(-70, 0, 0);
        choice = brain.Watched(me, 60);
        Assert.Equal((food, AnalyzePoint.AnalyzedState.Advance), ((Food)choice.Target, choice.State));
        food.used = true;
        // Used food is skipped, which leaves no target at all.
        Assert.Null(brain.Watched(me, 60).Target);

        foreach (Ball ball in new[] { me, prey, threat, twin })
        {
            UnityEngine.Object.DestroyImmediate(ball.gameObject);
        }
        UnityEngine.Object.DestroyImmediate(cell.gameObject);
        UnityEngine.Object.DestroyImmediate(settings);
    }

    [Fact]
    public void GeneratedNamesComeFromTheirRegion()
    {
        var words = GenerateChineseWords.Instance();
        // Each region yields a person of that region with an id in its own block: 1–8, 9–14, 15–20
        // and 21–28. None falls back to west_Country.
        foreach (var (area, first, last) in new[] { (AreaCountry.china, 1, 8), (AreaCountry.japan, 9, 14), (AreaCountry.south_Korea, 15, 20), (AreaCountry.west_Country, 21, 28) })
        {
            AreaPerson person = words.GenerateChineseWord(area);
            Assert.Equal(area, person.mArea);
            Assert.InRange(person.mId, first, last);
        }
        Assert.Equal(AreaCountry.west_Country, words.GenerateChineseWord(AreaCountry.None).mArea);
    }

    [Fact]
    public void StateMachineRefusesANullNextState()
    {
        var log = new List<string>();
        var a = new Step("A", log);
        var b = new Step("B", log);
        var machine = new Machine(a);
        // ChangeState only succeeds when given the current state and that state has a non-null
        // NextState. A different state or null is refused.
        Assert.False(machine.ChangeState(a));
        Assert.False(machine.ChangeState(b));
        Assert.False(machine.ChangeState(null));
        a.Next = b;
        Assert.True(machine.ChangeState(a));
        machine.Update(0.5f);
        Assert.False(machine.ChangeState(a));
        // StartStateMachine enters A with the one-argument EnterState. The transition exits A
        // before entering B with A as the last state, and Update reaches only B.
        Assert.Equal(new[] { "A enter", "A exit", "B enter after A", "B update 0.5" }, log);
    }

    /// <summary>
    /// Exposes the protected StartStateMachine through a constructor.
    /// </summary>
    private class Machine : StateMachine
    {
        public Machine(IState start)
        {
            StartStateMachine(start);
        }
    }

    /// <summary>
    /// Records every callback in a shared log. NextState returns the settable Next field.
    /// </summary>
    private class Step : IState
    {
        private readonly string name;
        private readonly List<string> log;
        public IState Next;

        public Step(string name, List<string> log)
        {
            this.name = name;
            this.log = log;
        }

        public IState NextState => Next;
        public void EnterState(StateMachine stateMachine) => log.Add(name + " enter");
        public void EnterState(IState lastState, StateMachine stateMachine) => log.Add(name + " enter after " + ((Step)lastState).name);
        public void UpdateState(float deltaTime) => log.Add(name + " update " + deltaTime);
        public void ExitState() => log.Add(name + " exit");
    }
}
