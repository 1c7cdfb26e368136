/*
 * Exercises the scene grid and the object pools against live Unity objects run by the test host.
 * The first test builds start and field cell prefabs that carry Food, plus nine edge prefabs, and
 * a SceneManager whose fields are set while its holder is inactive. It then generates maps and
 * checks score totals, food lookup by ball size and position, and that eaten food is released on
 * the next map. The second test checks that EntityManager, GameObjectManager and EffectManager
 * hand back the same released instance on the next request. It also checks that an effect shuts
 * its fractured pieces a frame before its particles.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PoolTests
{
    /// <summary>
    /// Makes a fresh GameObject, registers it with Host as a prefab and returns a new T on it, so
    /// each call yields a separate asset for the code under test to instantiate.
    /// </summary>
    static T Prefab<T>(string name) where T : Component
    {
        return Host.MakePrefab(new GameObject(name)).AddComponent<T>();
    }

    static Food AddFood(Component cell, float score, Vector3 at)
    {
        // The child is named after its score and placed at a local offset from the cell. The score
        // is written to the Food's score field through Kit.Set, and the Food is read back from the
        // same object.
        GameObject piece = Kit.Child(cell.gameObject, "Food" + score);
        piece.transform.localPosition = at;
        Kit.Set(piece.AddComponent<Food>(), "score", score);
        return piece.GetComponent<Food>();
    }

    [Fact]
    public void SceneGridAddsUpScoresAndOffersFood()
    {
        // ApplicationMain.Instance is static and may already be set by another test, so an object
        // is made only when it is missing. It is kept inactive so its Unity start-up callbacks do
        // not run.
        if (ApplicationMain.Instance == null)
        {
            var settings = new GameObject("ApplicationMain");
            settings.SetActive(false);
            ApplicationMain.Instance = settings.AddComponent<ApplicationMain>();
        }
        var start = Prefab<SceneCellPart>("Start");
        AddFood(start, 1, new Vector3(5, 0, 0));
        AddFood(start, 8, new Vector3(-5, 0, 0));
        var field = Prefab<SceneCellPart>("Field");
        AddFood(field, 27, Vector3.zero);
        var edges = new List<SceneManager.EdgePart>();
        // Edge parts cover every direction with x and z in -1..1, nine in all, including (0, 0,
        // 0).
        for (int x = -1; x <= 1; x++)
        {
            for (int z = -1; z <= 1; z++)
            {
                edges.Add(new SceneManager.EdgePart { dir = new Vector3Int(x, 0, z), part = Prefab<SceneCellPart>("Edge") });
            }
        }
        var holder = new GameObject("Grid");
        // The holder stays inactive while assets and edgeParts are assigned, so the grid's
        // start-up callbacks only run once both are filled, at activation below.
        holder.SetActive(false);
        var grid = holder.AddComponent<SceneManager>();
        grid.assets = new[] { start, field };
        Kit.Set(grid, "edgeParts", edges.ToArray());
        holder.SetActive(true);
        Host.Frame();
        // Analyzed takes the food of the first map it is given, as written; from the second map of
        // a run on, the cells keep theirs.
        grid.NewScene(true);
        grid.NewScene(true);

        // The total implies one start cell holding food 1 and 8, and 99 field cells of 27 each: 99
        // × 27 = 2673, plus 9, gives 2682.
        Assert.Equal(99 * 27 + 1 + 8, grid.AllSocre);
        // CellSocre is that total spread over the 100 cells: 2682 / 100 = 26.82.
        Assert.Equal(26.82, grid.CellSocre, 3);
        Ball small = Kit.Ball(0, Vector3.zero), big = Kit.Ball(30, Vector3.zero);
        // A size-0 ball is offered the 1-point food and a size-30 ball the 27-point food, so the
        // size of the ball decides which food GetFood returns.
        Assert.Equal(1, grid.GetFood(small).Score);
        Assert.Equal(27, grid.GetFood(big).Score);
        // A ball on the negative side takes food from the cell CreatPart placed there.
        big.transform.position = new Vector3(-65, 0, 0);
        Assert.Equal(27, grid.GetFood(big).Score);
        // Food eaten in one map is free to move again in the next.
        Food eaten = grid.GetFood(small);
        eaten.Eaten();
        grid.NewScene(true);
        Assert.False(eaten.Rigidbody.isKinematic);
        // Objects are destroyed at once so they do not carry over into later tests in the same
        // scene.
        Object.DestroyImmediate(small.gameObject);
        Object.DestroyImmediate(big.gameObject);
        Object.DestroyImmediate(holder);
    }

    [Fact]
    public void PoolsReuseEntitiesObjectsAndEffects()
    {
        var parent = new GameObject("Parent").transform;
        var vfx = Prefab<VFXEntity>("Boom");
        vfx.lifeTime = 0.1f;
        // One fractured object and one particle system child let the shutdown order of the two be
        // recorded frame by frame.
        vfx.fracturedObjects = new[] { Kit.Child(vfx.gameObject, "Pieces").AddComponent<FracturedObject>() };
        vfx.particleSystems = new[] { Kit.Child(vfx.gameObject, "Smoke").AddComponent<ParticleSystem>() };
        var pool = new EntityManager(vfx);
        // Creat parents the entity, places it at the world position and applies the Euler
        // rotation. The name it gives must parse as an integer.
        AEntity first = pool.Creat(parent, new Vector3(1, 2, 3), new Vector3(0, 90, 0));
        Assert.True(int.TryParse(first.name, out int firstName));
        Assert.Equal((parent, new Vector3(1, 2, 3), true, pool), (first.transform.parent, first.transform.position, first.gameObject.activeInHierarchy, first.GetManager()));
        Assert.Equal(90, first.transform.eulerAngles.y, 3);
        // Releasing deactivates the entity and empties inUse. The next Creat returns that same
        // instance under a different numeric name.
        first.DestroyEntity();
        Assert.False(first.gameObject.activeSelf);
        Assert.Empty(pool.inUse);
        AEntity again = pool.Creat(parent);
        Assert.Same(first, again);
        Assert.NotEqual(firstName, int.Parse(again.name));

        var objects = new GameObjectManager(new GameObject("Thing"));
        GameObject thing = objects.Creat(parent);
        Assert.Equal((true, parent), (thing.activeSelf, thing.transform.parent));
        objects.DestoryObject(thing);
        Assert.False(thing.activeSelf);
        Assert.Same(thing, objects.Creat());
        objects.DestoryObject(thing);
        // Init drops the released object, so the Creat after it returns a new one instead of
        // reusing thing.
        objects.Init();
        Assert.NotSame(thing, objects.Creat());

        var effects = new GameObject("Effects").AddComponent<EffectManager>();
        // EffectManager puts effects under its own transform at the requested position.
        VFXEntity boom = effects.Creat(vfx, new Vector3(4, 0, 0), Vector3.zero);
        Assert.Equal((effects.transform, new Vector3(4, 0, 0)), (boom.transform.parent, boom.transform.position));
        var shut = new List<string>();
        // Steps at most eight frames while the effect is active. Each step records the active
        // state of the piece and the smoke as "fractured/particles".
        for (int i = 0; i < 8 && boom.gameObject.activeSelf; i++)
        {
            Host.Frame();
            shut.Add(boom.fracturedObjects[0].gameObject.activeSelf + "/" + boom.particleSystems[0].gameObject.activeSelf);
        }
        Assert.False(boom.gameObject.activeSelf);
        int firstShut = shut.IndexOf("False/True");
        // The window starts one frame before the first "False/True" and runs to the end: both on,
        // pieces off, then both off for two frames until the effect deactivates itself.
        Assert.Equal(new[] { "True/True", "False/True", "False/False", "False/False" }, shut.GetRange(firstShut - 1, shut.Count - firstShut + 1));
        // Asking again for the same prefab reuses boom and turns its fractured piece back on.
        Assert.Same(boom, effects.Creat(vfx, Vector3.zero, Vector3.zero));
        Assert.True(boom.fracturedObjects[0].gameObject.activeSelf);
        Object.DestroyImmediate(parent.gameObject);
        Object.DestroyImmediate(effects.gameObject);
    }
}
