// Stand-in for the host game (see README.md): the host's call that loads a world as the game does,
// with the prefabs, items and words that the plug-in looks for. Art is a blank placeholder.
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

internal static class Words
{
    /// <summary>The game's words this stand-in knows, in English and French.</summary>
    internal static readonly Dictionary<string, (string english, string french)> Game = new Dictionary<string, (string, string)>
    {
        ["item_hammer"] = ("Hammer", "Marteau"),
        ["item_wood"] = ("Wood", "Bois"),
        ["item_resin"] = ("Resin", "Résine"),
        ["item_coal"] = ("Coal", "Charbon"),
        ["item_stone"] = ("Stone", "Pierre"),
        ["item_flint"] = ("Flint", "Silex"),
        ["item_sword_bronze"] = ("Bronze sword", "Épée en bronze"),
        ["piece_sign"] = ("Sign", "Panneau"),
        ["piece_workbench"] = ("Workbench", "Établi"),
        ["piece_guardstone"] = ("Ward", "Pierre de garde"),
        ["KEY_Use"] = ("E", "E"),
    };
}

public static class World
{
    /// <summary>The game's prefabs and items: built once, kept under an inactive holder so none comes alive.</summary>
    private static GameObject holder;
    private static readonly List<GameObject> prefabs = new List<GameObject>(), items = new List<GameObject>();

    /// <summary>
    /// Loads a world: the previous scene goes, then a sun, the Localization (once, in the language
    /// remembered in PlayerPrefs), ZNetScene and ObjectDB woken in the order asked, and the local player
    /// at the origin.
    /// </summary>
    public static void Load(bool objectDBFirst = false)
    {
        Engine.UnloadScene();
        if (holder == null) BuildAssets();

        new GameObject("Sun").AddComponent<Light>().type = LightType.Directional;
        Localization.Initialize();

        var scene = Scene<ZNetScene>("_NetScene");
        scene.m_prefabs.AddRange(prefabs);
        var db = Scene<ObjectDB>("_ObjectDB");
        db.m_items.AddRange(items);
        if (objectDBFirst) db.gameObject.SetActive(true);
        scene.gameObject.SetActive(true);
        db.gameObject.SetActive(true);

        Player.m_localPlayer = new GameObject("Player").AddComponent<Player>();
    }

    private static T Scene<T>(string name) where T : Component
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    private static GameObject Prefab(string name, string layer)
    {
        var go = new GameObject(name) { layer = LayerMask.NameToLayer(layer) };
        go.transform.SetParent(holder.transform, false);
        return go;
    }

    private static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name) { layer = parent.layer };
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    private static void BuildAssets()
    {
        holder = new GameObject("_GamePrefabs");
        holder.SetActive(false);
        Object.DontDestroyOnLoad(holder);
        // the game's fonts, and a TextMeshPro font for Japanese whose source font the GUI can use
        foreach (var font in new[] { "AveriaSerifLibre-Bold", "AveriaSerifLibre-Regular", "Norsebold" }) new Font(font);
        new TMPro.TMP_FontAsset { name = "NotoSansJP-Regular SDF", sourceFontFile = new Font("NotoSansJP") };
        var icon = Sprite.Create(new Texture2D(32, 32), new Rect(0, 0, 32, 32), new Vector2(0.5f, 0.5f), 100f);

        // the sign: a wooden panel with its text canvas, a collider and one detail level
        var sign = Prefab("sign", "piece");
        sign.AddComponent<ZNetView>();
        var piece = sign.AddComponent<Piece>();
        piece.m_name = "$piece_sign";
        piece.m_icon = icon;
        var panel = Child(sign, "New");
        panel.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = "sign_panel", bounds = new Bounds(new Vector3(0, 0.4f, 0), new Vector3(1.2f, 0.8f, 0.06f)) };
        var renderer = panel.AddComponent<MeshRenderer>();
        renderer.sharedMaterial = new Material { name = "wood", color = new Color(0.55f, 0.38f, 0.2f) };
        Child(Child(sign, "Canvas"), "Text").AddComponent<TMPro.TMP_Text>();
        sign.AddComponent<Sign>();
        var box = Child(sign, "collider").AddComponent<BoxCollider>();
        box.center = new Vector3(0, 0.4f, 0);
        box.size = new Vector3(1.2f, 0.8f, 0.06f);
        sign.AddComponent<LODGroup>().SetLODs(new[] { new LOD(0.1f, new Renderer[] { renderer }) });
        prefabs.Add(sign);

        // the ward, whose area marker the board copies
        var guard = Prefab("guard_stone", "piece");
        guard.AddComponent<ZNetView>();
        guard.AddComponent<Piece>().m_name = "$piece_guardstone";
        guard.AddComponent<PrivateArea>();
        Child(guard, "AreaMarker").AddComponent<CircleProjector>().m_radius = 32f;
        prefabs.Add(guard);

        var bench = Prefab("piece_workbench", "piece");
        bench.AddComponent<Piece>().m_name = "$piece_workbench";
        bench.AddComponent<CraftingStation>().m_name = "$piece_workbench";
        prefabs.Add(bench);

        var table = Prefab("_HammerPieceTable", "Default").AddComponent<PieceTable>();
        table.m_pieces.Add(sign);
        table.m_pieces.Add(bench);
        table.m_pieces.Add(guard);
        foreach (var (name, token) in new[] { ("Hammer", "item_hammer"), ("Wood", "item_wood"), ("Resin", "item_resin"), ("Coal", "item_coal"), ("Stone", "item_stone"), ("Flint", "item_flint"), ("SwordBronze", "item_sword_bronze") })
        {
            var item = Prefab(name, "item");
            item.AddComponent<Rigidbody>();
            item.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
            var drop = item.AddComponent<ItemDrop>();
            drop.m_itemData.m_shared.m_name = "$" + token;
            drop.m_itemData.m_shared.m_icons = new[] { icon };
            drop.m_itemData.m_dropPrefab = item;
            if (name == "Hammer") drop.m_itemData.m_shared.m_buildPieces = table;
            items.Add(item);
            prefabs.Add(item);
        }
    }
}
