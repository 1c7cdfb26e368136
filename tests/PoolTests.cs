using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PoolTests
{
    class Gem : AItem
    {
        internal List<Ball> picked = new List<Ball>();

        internal override void ItemEffect(Ball player)
        {
            picked.Add(player);
        }
    }

    static T Prefab<T>(string name) where T : Component
    {
        return Host.MakePrefab(new GameObject(name)).AddComponent<T>();
    }

    static Food AddFood(Component cell, float score, Vector3 at)
    {
        GameObject piece = Kit.Child(cell.gameObject, "Food" + score);
        piece.transform.localPosition = at;
        Kit.Set(piece.AddComponent<Food>(), "score", score);
        return piece.GetComponent<Food>();
    }

    /// <summary>
    /// Analyzed keeps the food of the first map it is given; giving it a map of its own first leaves
    /// the grid's cells their food.
    /// </summary>
    static void FreshAnalyzed()
    {
        if (ApplicationMain.Instance == null)
        {
            var settings = new GameObject("ApplicationMain");
            settings.SetActive(false);
            ApplicationMain.Instance = settings.AddComponent<ApplicationMain>();
        }
        typeof(Analyzed).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        var cell = new GameObject("Cell").AddComponent<SceneCellPart>();
        AddFood(cell, 1, Vector3.zero);
        cell.Init();
        Analyzed.Instance().InitScene(new SceneCellPart[,] { { cell } });
        Object.DestroyImmediate(cell.gameObject);
    }

    [Fact]
    public void SceneGridAddsUpScoresAndOffersFood()
    {
        FreshAnalyzed();
        var start = Prefab<SceneCellPart>("Start");
        AddFood(start, 1, new Vector3(5, 0, 0));
        AddFood(start, 8, new Vector3(-5, 0, 0));
        var field = Prefab<SceneCellPart>("Field");
        AddFood(field, 27, Vector3.zero);
        var edges = new List<SceneManager.EdgePart>();
        for (int x = -1; x <= 1; x++)
        {
            for (int z = -1; z <= 1; z++)
            {
                edges.Add(new SceneManager.EdgePart { dir = new Vector3Int(x, 0, z), part = Prefab<SceneCellPart>("Edge") });
            }
        }
        var holder = new GameObject("Grid");
        holder.SetActive(false);
        var grid = holder.AddComponent<SceneManager>();
        grid.assets = new[] { start, field };
        Kit.Set(grid, "edgeParts", edges.ToArray());
        holder.SetActive(true);
        Host.Frame();
        grid.NewScene(true);

        Assert.Equal(99 * 27 + 1 + 8, grid.AllSocre);
        Assert.Equal(26.82, grid.CellSocre, 3);
        Ball small = Kit.Ball(0, Vector3.zero), big = Kit.Ball(30, Vector3.zero);
        Assert.Equal(1, grid.GetFood(small).Score);
        Assert.Equal(27, grid.GetFood(big).Score);
        Object.DestroyImmediate(small.gameObject);
        Object.DestroyImmediate(big.gameObject);
        Object.DestroyImmediate(holder);
    }

    [Fact]
    public void PoolsReuseEntitiesItemsAndEffects()
    {
        var parent = new GameObject("Parent").transform;
        var template = Prefab<Gem>("Template");
        var pool = new EntityManager(template);
        AEntity first = pool.Creat(parent, new Vector3(1, 2, 3), new Vector3(0, 90, 0));
        Assert.True(int.TryParse(first.name, out int firstName));
        Assert.Equal((parent, new Vector3(1, 2, 3), true, pool), (first.transform.parent, first.transform.position, first.gameObject.activeInHierarchy, first.GetManager()));
        Assert.Equal(90, first.transform.eulerAngles.y, 3);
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
        objects.Init();
        Assert.NotSame(thing, objects.Creat());

        var items = new GameObject("Items");
        items.SetActive(false);
        var itemManager = items.AddComponent<ItemManager>();
        Kit.Set(itemManager, "items", new AItem[] { template });
        items.SetActive(true);
        var spawner = new GameObject("Spawner").AddComponent<EntitySpawner>();
        FieldInfo spawned = typeof(EntitySpawner).GetField("aEntity", BindingFlags.NonPublic | BindingFlags.Instance);
        spawner.Show(0);
        Assert.Null(spawned.GetValue(spawner));
        itemManager.IsCanCreat = true;
        spawner.Show(0);
        var gem = (AEntity)spawned.GetValue(spawner);
        Assert.True(gem.gameObject.activeInHierarchy);
        Assert.Equal(items.transform, gem.transform.parent);
        itemManager.IsCanCreat = false;
        Assert.False(gem.gameObject.activeSelf);
        Assert.Null(spawned.GetValue(spawner));

        var effects = new GameObject("Effects").AddComponent<EffectManager>();
        var vfx = Prefab<VFXEntity>("Boom");
        vfx.lifeTime = 0.1f;
        vfx.fracturedObjects = new[] { Kit.Child(vfx.gameObject, "Pieces").AddComponent<FracturedObject>() };
        vfx.particleSystems = new[] { Kit.Child(vfx.gameObject, "Smoke").AddComponent<ParticleSystem>() };
        VFXEntity boom = effects.Creat(vfx, new Vector3(4, 0, 0), Vector3.zero);
        Assert.Equal((effects.transform, new Vector3(4, 0, 0)), (boom.transform.parent, boom.transform.position));
        var shut = new List<string>();
        for (int i = 0; i < 8 && boom.gameObject.activeSelf; i++)
        {
            Host.Frame();
            shut.Add(boom.fracturedObjects[0].gameObject.activeSelf + "/" + boom.particleSystems[0].gameObject.activeSelf);
        }
        Assert.False(boom.gameObject.activeSelf);
        int firstShut = shut.IndexOf("False/True");
        Assert.Equal(new[] { "True/True", "False/True", "False/False", "False/False" }, shut.GetRange(firstShut - 1, shut.Count - firstShut + 1));
        Assert.Same(boom, effects.Creat(vfx, Vector3.zero, Vector3.zero));
        Assert.True(boom.fracturedObjects[0].gameObject.activeSelf);
        Object.DestroyImmediate(parent.gameObject);
        Object.DestroyImmediate(items);
        Object.DestroyImmediate(effects.gameObject);
    }
}
