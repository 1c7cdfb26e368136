/*
 * Exercises the game's tools and helpers under xUnit: the debug console and its watches, mesh
 * measurement and the editor mesh tools, the UI helpers and TimeScale, unlock data, log text, the
 * sound manager and timed effects. The tests step the engine with Host.Frame and use the Kit
 * helpers from the SDK tests for children, fields, saves and captured output. Several tests change
 * process-wide state, such as LC_ALL, TimeScale, GameSave, engine time and the current directory.
 * Parallel runs are therefore turned off for the whole assembly.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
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
        // help prints its name and its one command line. An unknown command prints the
        // unknown-command line.
        Assert.Equal(new[] { "help", "showCollid: 显示碰撞", "***Unknown Command***" }, DebugConsole.Instance.messages.GetRange(DebugConsole.Instance.messages.Count - 3, 3));

        WatchVarsMgr watches = WatchVarsMgr.Instance;
        var fps = (WatchInt)DebugConsole.Instance.watchVars["FPS"];
        var memory = (WatchString)DebugConsole.Instance.watchVars["TotalMemory"];
        var profile = new GameObject("Profile").AddComponent<DebugProfile>();
        FieldInfo flag = typeof(DebugProfile).GetField("bButton", BindingFlags.Instance | BindingFlags.NonPublic);
        Singleton<ProfileToggle>.Instance.Toggle = true;
        // Until the frame count ends in 9, each update leaves FPS at 0 and the profile flag off,
        // so the watches sample only on every tenth frame.
        while (Time.frameCount % 10 != 9)
        {
            Host.Frame();
            watches.Update(0.02f);
            Assert.Equal(0, fps.Value);
            Assert.False((bool)flag.GetValue(profile));
        }
        Host.Frame();
        watches.Update(0.02f);
        // With a step of 0.02 seconds, 1 / 0.02 gives 50 frames per second. One less is allowed
        // for rounding.
        Assert.InRange(fps.Value, 49, 50);
        // TotalMemory is shown in megabytes: allocated bytes / 1048576, accepted within 20
        // percent.
        float megabytes = UnityEngine.Profiling.Profiler.GetTotalAllocatedMemory() / 1048576f;
        Assert.InRange(float.Parse(memory.Value, System.Globalization.NumberStyles.Number), megabytes * 0.8f, megabytes * 1.2f);
        Assert.True((bool)flag.GetValue(profile));
        Singleton<ProfileToggle>.Instance.Toggle = false;
        Object.Destroy(profile.gameObject);
    }

    /// <summary>
    /// The corner tetrahedron (0,0,0), x, y, z: faces of area 0.5, 0.5, 0.5 and sqrt(3)/2, volume
    /// 1/6; its triangles split over two submeshes.
    /// </summary>
    private static Mesh Tetra(string name)
    {
        var mesh = new Mesh { name = name, vertices = new[] { Vector3.zero, Vector3.right, Vector3.up, Vector3.forward } };
        mesh.subMeshCount = 2;
        // Each submesh holds two of the four faces. The winding sets the sign of the volume, which
        // is why the volume check takes an absolute value.
        mesh.SetTriangles(new[] { 0, 2, 1, 0, 1, 3 }, 0);
        mesh.SetTriangles(new[] { 0, 3, 2, 1, 2, 3 }, 1);
        return mesh;
    }

    [Fact]
    public void EditorToolsMeasureSwapAndSortMeshes()
    {
        Mesh tetra = Tetra("Rock");
        // Area sums the faces of both submeshes: three faces of 0.5 plus sqrt(3)/2 is about 2.366.
        // A uniform scale of 2 multiplies it by 4.
        Assert.Equal(1.5f + Mathf.Sqrt(3) / 2, MathTools.CalculateMeshArea(tetra, Vector3.one), 4);
        Assert.Equal(4 * (1.5f + Mathf.Sqrt(3) / 2), MathTools.CalculateMeshArea(tetra, Vector3.one * 2), 4);
        // Scaling by (2, 3, 1) multiplies the volume by 6, so 1/6 becomes 1.
        Assert.Equal(1f, Mathf.Abs(MathTools.CalculateMeshVolume(tetra, new Vector3(2, 3, 1))), 4);

        var cell = new GameObject("Cell").AddComponent<SceneCellPart>();
        GameObject big = Kit.Child(cell.gameObject, "Big");
        Kit.Child(big, "Part").AddComponent<MeshFilter>().sharedMesh = tetra;
        GameObject scaled = Kit.Child(big, "Scaled");
        scaled.transform.localScale = Vector3.one * 6;
        scaled.AddComponent<MeshFilter>().sharedMesh = tetra;
        Food bigFood = big.AddComponent<Food>();
        GameObject small = Kit.Child(cell.gameObject, "Small");
        small.AddComponent<MeshFilter>().sharedMesh = tetra;
        Food smallFood = small.AddComponent<Food>();
        small.SetActive(false);
        // Big's score adds the volumes of the meshes below it. Part is 1/6 and Scaled is 6 cubed,
        // 216, times 1/6, which is 36, for 36 + 1/6. The inactive Small is expected at 2, not its
        // 1/6 volume.
        cell.Setup();
        Assert.Equal(36 + 1 / 6f, bigFood.Score, 3);
        Assert.Equal(2f, smallFood.Score);

        var body = new GameObject("Body");
        body.transform.localScale = new Vector3(1, 2, 1);
        body.AddComponent<BoxCollider>().size = new Vector3(1, 1, 3);
        // The box is 1 by 1 by 3 and the object is scaled by (1, 2, 1), giving a volume and mass
        // of 6. The log ends with "last6".
        string log = Kit.Capture(body.AddComponent<TestVolume>().EstimateVolume);
        Assert.Equal(6f, body.GetComponent<Rigidbody>().mass, 4);
        Assert.Contains("last6", log);

        var assets = new GameObject("Assets");
        var material = new Material { name = "Stone" };
        GameObject rock = Kit.Child(assets, "RockAsset");
        rock.AddComponent<MeshFilter>().sharedMesh = tetra;
        rock.AddComponent<MeshRenderer>().sharedMaterial = material;
        Kit.Child(assets, "Empty").AddComponent<MeshFilter>();
        var scene = new GameObject("Scene");
        GameObject rock1 = Kit.Child(scene, "Rock_01");
        rock1.AddComponent<MeshFilter>();
        rock1.AddComponent<MeshRenderer>();
        Kit.Child(scene, "Bush").AddComponent<MeshFilter>();
        var change = scene.AddComponent<ChangeMesh>();
        change.assets = assets;
        // Rock_01 receives RockAsset's mesh and material. Bush, with no match, is listed in
        // sceneNoMesh, and the mesh-less asset Empty appears twice in noMesh.
        scene.SendMessage("DoChangeMesh");
        Assert.Same(tetra, rock1.GetComponent<MeshFilter>().sharedMesh);
        Assert.Same(material, rock1.GetComponent<MeshRenderer>().sharedMaterial);
        Assert.Equal(new[] { "Bush" }, change.sceneNoMesh.Select(t => t.name));
        Assert.Equal(new[] { "Empty", "Empty" }, change.noMesh.Select(t => t.name));
        UnityEngine.Object.DestroyImmediate(assets.transform.Find("Empty").gameObject);
        UnityEngine.Object.DestroyImmediate(scene.transform.Find("Bush").gameObject);
        // With nothing left unmatched, the second run removes the ChangeMesh component. Unity's ==
        // null also catches a destroyed component.
        scene.SendMessage("DoChangeMesh");
        Assert.True(scene.GetComponent<ChangeMesh>() == null);

        var world = new GameObject("World");
        var map = Kit.Child(world, "Map").AddComponent<CutMap>();
        // The child outside every cell comes first, so the ones after it must still be moved.
        Transform away = Kit.Child(map.gameObject, "Away").transform, near = Kit.Child(map.gameObject, "Near").transform, west = Kit.Child(map.gameObject, "West").transform;
        near.position = new Vector3(10, 0, 10);
        west.position = new Vector3(-50, 0, 20);
        away.position = new Vector3(200, 0, 0);
        // The test expects five children under World. West at (-50, 0, 20) goes into cell "-1 ,
        // 0", centred at (-30, 0, 30), and Near at (10, 0, 10) into "0 , 0". Away at x 200 stays
        // under the map.
        map.DoCut();
        Assert.Equal(5, world.transform.childCount);
        Assert.Equal(new Vector3(-30, 0, 30), world.transform.Find("Map:-1 , 0").localPosition);
        Assert.Same(world.transform.Find("Map:0 , 0"), near.parent);
        Assert.Same(world.transform.Find("Map:-1 , 0"), west.parent);
        Assert.Same(map.transform, away.parent);

        foreach (GameObject go in new[] { cell.gameObject, body, assets, scene, world })
        {
            UnityEngine.Object.DestroyImmediate(go);
        }

        string old = System.IO.Directory.GetCurrentDirectory();
        string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ballgame-mesh-" + System.Guid.NewGuid().ToString("N"));
        System.IO.Directory.CreateDirectory(System.IO.Path.Combine(dir, "Assets", "MeshMerge", "Mesh"));
        // DoMeshMerge works from the current directory, so it is moved to a temp folder with
        // Assets/MeshMerge/Mesh. The folder is restored in finally, even if the call throws.
        System.IO.Directory.SetCurrentDirectory(dir);
        try
        {
            var editor = new GameObject("Editor").AddComponent<MeshEditor>();
            typeof(MeshEditor).GetMethod("DoMeshMerge", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, null);
            // The merge is expected to create Material, Perfab and Texture beside the existing
            // Mesh, sorted ordinally.
            Assert.Equal(new[] { "Material", "Mesh", "Perfab", "Texture" }, System.IO.Directory.GetDirectories(System.IO.Path.Combine(dir, "Assets", "MeshMerge")).Select(System.IO.Path.GetFileName).OrderBy(n => n, System.StringComparer.Ordinal));
            Object.DestroyImmediate(editor.gameObject);
        }
        finally
        {
            System.IO.Directory.SetCurrentDirectory(old);
        }
    }

    [Fact]
    public void UiHelpersPickLanguageSnapScrollColourAndScaleTime()
    {
        var root = new GameObject("Texts");
        root.SetActive(false);
        GameObject en = Kit.Child(root, "EN"), cn = Kit.Child(root, "CN"), other = Kit.Child(root, "Other");
        var local = root.AddComponent<Localization>();
        var english = new Localization.Config { language = SystemLanguage.English, activeGameObject = en };
        var chinese = new Localization.Config { language = SystemLanguage.ChineseSimplified, activeGameObject = cn };
        Kit.Set(local, "configs", new[] { english, chinese });
        string lang = System.Environment.GetEnvironmentVariable("LC_ALL");
        System.Environment.SetEnvironmentVariable("LC_ALL", "en_US.UTF-8");
        // Enabling picks the config whose language matches LC_ALL and turns its object on and the
        // other config's object off. Other, in no config, stays off.
        root.SetActive(true);
        Assert.Equal((true, false, false), (en.activeSelf, cn.activeSelf, other.activeSelf));
        root.SetActive(false);
        System.Environment.SetEnvironmentVariable("LC_ALL", "zh_CN.UTF-8");
        root.SetActive(true);
        Assert.Equal((false, true, false), (en.activeSelf, cn.activeSelf, other.activeSelf));
        root.SetActive(false);
        english.language = SystemLanguage.ChineseTraditional;
        Kit.Set(local, "configs", new[] { english });
        root.SetActive(true);
        // With only a Traditional Chinese config and a zh_CN locale, the test expects EN off and
        // both CN and Other on.
        Assert.Equal((false, true, true), (en.activeSelf, cn.activeSelf, other.activeSelf));
        System.Environment.SetEnvironmentVariable("LC_ALL", lang);

        var scroll = new GameObject("Scroll", typeof(RectTransform));
        var rect = scroll.AddComponent<ScrollRect>();
        rect.viewport = (RectTransform)new GameObject("Viewport", typeof(RectTransform)).transform;
        rect.viewport.SetParent(scroll.transform, false);
        rect.content = (RectTransform)new GameObject("Content", typeof(RectTransform)).transform;
        rect.content.SetParent(rect.viewport, false);
        for (int i = 0; i < 3; i++)
        {
            var item = new GameObject("Item" + i, typeof(RectTransform)).transform;
            item.SetParent(rect.content, false);
            item.localPosition = new Vector3(100 * i, 0, 0);
        }
        var center = scroll.AddComponent<CenterOnChild>();
        Kit.Set(center, "correctSpeed", 600f);
        var ends = new List<int>();
        center.onDragEnd = ends.Add;
        // Items are 100 apart, so centring item 2 puts the content at -200 within one frame.
        center.JumpToIndex(2);
        Host.Frame();
        Assert.Equal(new Vector3(-200, 0, 0), rect.content.localPosition);
        // While a drag is in progress the position is left alone.
        center.OnDrag(null);
        rect.content.localPosition = new Vector3(-90, 0, 0);
        Host.Frame();
        Assert.Equal(new Vector3(-90, 0, 0), rect.content.localPosition);
        // Ending the drag snaps to the nearest item: -90 is closest to item 1 at -100, and
        // onDragEnd reports 1.
        center.OnEndDrag(null);
        Host.Frame();
        Assert.Equal(new[] { 1 }, ends);
        Assert.Equal(new Vector3(-100, 0, 0), rect.content.localPosition);

        var mesh = new Mesh { vertices = new[] { new Vector3(0, 0, 0), new Vector3(5, 10, 0), new Vector3(0, 40, 0) } };
        var gradient = scroll.AddComponent<Gradient>();
        gradient.bottomColor = new Color32(0, 0, 0, 255);
        gradient.topColor = new Color32(200, 100, 40, 255);
        var vertices = new VertexHelper(mesh);
        // Colours are blended by vertex height between the lowest and highest y. The middle vertex
        // at y 10 of 0..40 is a quarter of the way up, giving (50, 25, 10).
        gradient.ModifyMesh(vertices);
        Color32 Colour(int i)
        {
            var v = new UIVertex();
            vertices.PopulateUIVertex(ref v, i);
            return v.color;
        }
        Assert.Equal(new Color32[] { new Color32(0, 0, 0, 255), new Color32(50, 25, 10, 255), new Color32(200, 100, 40, 255) }, new[] { Colour(0), Colour(1), Colour(2) });
        gradient.enabled = false;
        gradient.topColor = new Color32(0, 0, 255, 255);
        // A disabled gradient leaves the colours as they were.
        gradient.ModifyMesh(vertices);
        Assert.Equal(new Color32(200, 100, 40, 255), Colour(2));

        // Time.timeScale follows TimeZoom unless Pasue or HangUp is set, which force it to 0.
        // Clearing them brings back the zoom of 0.5.
        TimeScale.TimeZoom = 0.5f;
        Assert.Equal(0.5f, Time.timeScale);
        TimeScale.Pasue = true;
        Assert.Equal(0f, Time.timeScale);
        TimeScale.Pasue = false;
        TimeScale.HangUp = true;
        Assert.Equal(0f, Time.timeScale);
        TimeScale.HangUp = false;
        Assert.Equal(0.5f, Time.timeScale);
        TimeScale.TimeZoom = 1;
        Assert.Equal(1f, Time.timeScale);
        UnityEngine.Object.DestroyImmediate(root);
        UnityEngine.Object.DestroyImmediate(scroll);
    }

    [Fact]
    public void UnlockDataParsesConditionsAndKeepsCounts()
    {
        Kit.FreshSave();
        // The condition reads type|target|gold. The count is saved under "Unlock" plus the id, so
        // with id 7 it is stored under "Unlock7".
        var car = new ACar("CarSeries|3|150", 7);
        int heard = 0;
        car.OnUnlockOnce = () => heard++;
        Assert.Equal((UnlockType.CarSeries, 3, 150, 0, false), (car.GetUnlockType, car.targetCount, car.goldCount, car.currentCount, car.IsGet()));
        for (int i = 0; i < 3; i++)
        {
            // Each call raises OnUnlockOnce and adds one to the saved count.
            car.UnlockingOnce();
        }
        Assert.Equal((3, 3), (heard, PlayerPrefs.GetInt("Unlock7")));
        // A new object with the same id reads the saved 3 and counts as got.
        var again = new ACar("CarSeries|3|150", 7);
        Assert.Equal((3, true), (again.currentCount, again.IsGet()));
        // With no third field, goldCount is 0.
        Assert.Equal((UnlockType.PayDiamond, 0), (new ACar("PayDiamond|2", 8).GetUnlockType, new ACar("PayDiamond|2", 8).goldCount));

        // A colour keeps its count under "Unlock7:1", car id then colour id. Its third field is
        // UnlockDiamond, which is 0 when absent.
        var color = new AColor(7, 1, "ColorSeries|2|30");
        Assert.Equal((UnlockType.ColorSeries, 2, 30), (color.GetUnlockType, color.targetCount, color.UnlockDiamond));
        color.UnlockingOnce();
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("Unlock7:1"), new AColor(7, 1, "ColorSeries|2|30").currentCount));
        Assert.Equal(0, new AColor(7, 2, "LookVideo|1").UnlockDiamond);

        // Each "a_b" pair separated by "|" becomes the entry a -> b.
        var scheme = new ACarScheme("1_4|2_7", "3_1");
        Assert.Equal(new Dictionary<int, int> { { 1, 4 }, { 2, 7 } }, scheme.bodyColorDict);
        Assert.Equal(new Dictionary<int, int> { { 3, 1 } }, scheme.roofColorDict);
    }

    [Fact]
    public void LogInfoPrintsContentAndStack()
    {
        Assert.Equal("LogContent[boom]\nStackTrack[at Ball.Crash]", new LogInfo("boom", "at Ball.Crash", LogType.Error).LogToString());
    }

    [Fact]
    public void SoundManagerShufflesClipsAndSetsTheMixer()
    {
        Kit.FreshSave();
        var go = new GameObject("Sound");
        // Fields are set while inactive, so the manager starts with the clips, source and mixer.
        go.SetActive(false);
        var sound = go.AddComponent<SoundManager>();
        var source = go.AddComponent<AudioSource>();
        var mixer = new AudioMixer();
        AudioClip[] clips = Enumerable.Range(0, 3).Select(i => new AudioClip { name = "clip" + i, length = 0.05f }).ToArray();
        Kit.Set(sound, "clips", clips);
        Kit.Set(sound, "BgMusic", source);
        Kit.Set(sound, "mixer", mixer);
        GameSave.Instance.GameVoice = false;
        go.SetActive(true);
        Host.Frame();
        float Volume(string name) => mixer.GetFloat(name, out float value) ? value : float.NaN;
        // With sound effects off the SFX volume is -80. Music, still on, is 0.
        Assert.Equal((-80f, 0f), (Volume("SFXVolume"), Volume("MusicVolume")));
        // Changing a setting updates the mixer at once, without a frame.
        GameSave.Instance.GameMusic = false;
        GameSave.Instance.GameVoice = true;
        Assert.Equal((0f, -80f), (Volume("SFXVolume"), Volume("MusicVolume")));
        // Mute drives MasterVolume between -80 and 0.
        sound.Mute(true);
        Assert.Equal(-80f, Volume("MasterVolume"));
        sound.Mute(false);
        Assert.Equal(0f, Volume("MasterVolume"));
        Host.Frame();
        // Nothing plays until IsPlay is set.
        Assert.False(source.isPlaying);

        sound.IsPlay = true;
        var played = new List<AudioClip>();
        for (int i = 0; i < 60; i++)
        {
            Host.Frame();
            played.Add(source.clip);
        }
        // Each clip plays for two frames, so a run longer than two would be the same clip twice.
        int run = 1;
        for (int i = 1; i < played.Count; i++)
        {
            run = played[i] == played[i - 1] ? run + 1 : 1;
            Assert.InRange(run, 1, 2);
        }
        Assert.Equal(3, played.Distinct().Count());
        // A single clip is played again rather than re-rolled for ever.
        Kit.Set(sound, "clips", new[] { clips[0] });
        // With one clip, picking a new clip must return. Running it on a task with a 5-second wait
        // fails the test instead of hanging it.
        Assert.True(System.Threading.Tasks.Task.Run(() => sound.NewClicp == sound.NewClicp).Wait(5000));
        // The handlers are left on the shared GameSave, so they are cleared before the manager is
        // destroyed.
        GameSave.Instance.OnVoiceChange = null;
        GameSave.Instance.OnMusicChange = null;
        UnityEngine.Object.DestroyImmediate(go);
    }

    [Fact]
    public void TimedEffectsCoinsAndLoadingLightsRunOnGameTime()
    {
        var trigger = new GameObject("Trigger").AddComponent<EffectTimeTrigger>();
        trigger.timeLong = 0.2f;
        int finished = 0;
        trigger.OnFinish = () => finished++;
        var coin = new GameObject("Coin").AddComponent<GoldMove>();
        var end = new GameObject("End");
        end.transform.position = new Vector3(10, 0, 0);
        Kit.Set(coin, "end", end);
        // The coin moves toward End, at x 10, over the frames below.
        coin.MoveStart();
        var loading = new GameObject("Loading");
        loading.SetActive(false);
        var lights = loading.AddComponent<UI_Loading>();
        lights.light = new[] { new GameObject("A"), new GameObject("B") };
        lights.timeLimit = 0.1f;
        loading.SetActive(true);
        var seen = new List<string>();
        for (int i = 0; i < 15; i++)
        {
            Host.Frame();
            seen.Add(string.Concat(lights.light.Select(l => l.activeSelf ? "1" : "0")));
            if (i == 2)
            {
                // By the third frame the coin is on its way but has not arrived.
                Assert.InRange(coin.transform.position.x, 0.1f, 9.9f);
            }
        }
        // After 0.2 seconds the trigger finishes once and turns its object off. The coin ends at
        // End and turns off.
        Assert.Equal(1, finished);
        Assert.False(trigger.gameObject.activeSelf);
        Assert.Equal((new Vector3(10, 0, 0), false), (coin.transform.position, coin.gameObject.activeSelf));
        // The test expects the lights to be seen all off at some frame and both on at the third
        // frame.
        Assert.Contains("00", seen);
        Assert.Equal("11", seen[2]);
        Object.DestroyImmediate(loading);
        Object.DestroyImmediate(end);
    }
}
