using System.Reflection;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ToolTests
{
    [Fact]
    public void DebugConsoleRunsCommandsAndWatchesEveryTenthFrame()
    {
        var commands = new DebugCmdMgr();
        commands.EvalInputString("help");
        commands.EvalInputString("nonsense 1");
        Assert.Equal(new[] { "help", "showCollid: 显示碰撞", "***Unknown Command***" }, DebugConsole.Instance.messages.GetRange(DebugConsole.Instance.messages.Count - 3, 3));

        WatchVarsMgr watches = WatchVarsMgr.Instance;
        var fps = (WatchInt)DebugConsole.Instance.watchVars["FPS"];
        var memory = (WatchString)DebugConsole.Instance.watchVars["TotalMemory"];
        var profile = new GameObject("Profile").AddComponent<DebugProfile>();
        FieldInfo flag = typeof(DebugProfile).GetField("bButton", BindingFlags.Instance | BindingFlags.NonPublic);
        Singleton<ProfileToggle>.Instance.Toggle = true;
        while (Time.frameCount % 10 != 9)
        {
            Host.Frame();
            watches.Update(0.02f);
            Assert.Equal(0, fps.Value);
            Assert.False((bool)flag.GetValue(profile));
        }
        Host.Frame();
        watches.Update(0.02f);
        Assert.InRange(fps.Value, 499, 500);
        Assert.NotNull(memory.Value);
        Assert.True((bool)flag.GetValue(profile));
        Singleton<ProfileToggle>.Instance.Toggle = false;
        Object.Destroy(profile.gameObject);
    }
}
