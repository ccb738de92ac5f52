// Stand-in for the host game (see README.md): only the classes and members that the plug-in names,
// each doing the plain work its callers expect. The game's classes live in the global namespace.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using UnityEngine;
using Object = UnityEngine.Object;

public static class StringExtensionMethods
{
    /// <summary>A hash that stays the same from run to run (FNV-1a over the characters).</summary>
    public static int GetStableHashCode(this string s)
    {
        // FNV-1a gives different numbers from the game's own stable hash, so prefab hashes from
        // this stub do not match the game's.
        unchecked
        {
            uint hash = 2166136261;
            foreach (char c in s) hash = (hash ^ c) * 16777619;
            return (int)hash;
        }
    }
}

public static class Utils
{
    public static string GetPrefabName(GameObject gameObject)
    {
        var name = gameObject.name;
        int clone = name.IndexOf("(Clone)", StringComparison.Ordinal);
        return clone >= 0 ? name.Substring(0, clone) : name;
    }

    public static float DistanceXZ(Vector3 a, Vector3 b)
    {
        float dx = a.x - b.x, dz = a.z - b.z;
        return (float)Math.Sqrt(dx * dx + dz * dz);
    }
}

public interface Hoverable
{
    string GetHoverText();
    string GetHoverName();
}

public interface Interactable
{
    bool Interact(Humanoid user, bool hold, bool alt);
    bool UseItem(Humanoid user, ItemDrop.ItemData item);
}

public class ZNetScene : MonoBehaviour
{
    public static ZNetScene instance;
    public List<GameObject> m_prefabs = new List<GameObject>();
    private Dictionary<int, GameObject> m_namedPrefabs = new Dictionary<int, GameObject>();

    private void Awake()
    {
        instance = this;
        foreach (var prefab in m_prefabs) m_namedPrefabs[prefab.name.GetStableHashCode()] = prefab;
    }

    public GameObject GetPrefab(string name) => m_namedPrefabs.TryGetValue(name.GetStableHashCode(), out var prefab) ? prefab : null;
}

public class ObjectDB : MonoBehaviour
{
    public static ObjectDB instance;
    public List<GameObject> m_items = new List<GameObject>();

    private void Awake() => instance = this;

    public GameObject GetItemPrefab(string name) => m_items.FirstOrDefault(item => item != null && item.name == name);
}

public class PieceTable : MonoBehaviour
{
    public List<GameObject> m_pieces = new List<GameObject>();
}

public class CraftingStation : MonoBehaviour
{
    public string m_name = "";
}

// The sign's editable text, which the board does not keep.
public class Sign : MonoBehaviour { }

public class Piece : MonoBehaviour
{
    public enum PieceCategory { Misc, Crafting, BuildingWorkbench, Furniture }

    [Serializable]
    public class Requirement
    {
        public ItemDrop m_resItem;
        public int m_amount = 1;
        public bool m_recover = true;
    }

    public string m_name = "";
    public string m_description = "";
    public Sprite m_icon;
    public PieceCategory m_category;
    public CraftingStation m_craftingStation;
    public Requirement[] m_resources = new Requirement[0];
}

public class ItemDrop : MonoBehaviour
{
    [Serializable]
    public class SharedData
    {
        public string m_name = "";
        public Sprite[] m_icons = new Sprite[0];
        public PieceTable m_buildPieces;
    }

    [Serializable]
    public class ItemData
    {
        public SharedData m_shared = new SharedData();
        public int m_stack = 1;
        public GameObject m_dropPrefab;
    }

    public ItemData m_itemData = new ItemData();
    public bool m_autoPickup = true;

    // A copy's data points back at the prefab it came from.
    private void Awake()
    {
        var prefab = ObjectDB.instance != null ? ObjectDB.instance.GetItemPrefab(Utils.GetPrefabName(gameObject)) : null;
        if (prefab != null) m_itemData.m_dropPrefab = prefab;
    }
}

public class Inventory
{
    private readonly List<ItemDrop.ItemData> m_inventory = new List<ItemDrop.ItemData>();
    public List<ItemDrop.ItemData> GetAllItems() => m_inventory;
    public void AddItem(ItemDrop.ItemData item) => m_inventory.Add(item);
}

public class Humanoid : MonoBehaviour { }

public class Player : Humanoid
{
    public static Player m_localPlayer;
    public float m_autoPickupRange = 2f;
    public float m_health = 100f;
    private int m_autoPickupMask;
    private readonly Inventory m_inventory = new Inventory();

    private void Awake() => m_autoPickupMask = LayerMask.GetMask("item");

    public bool IsDead() => m_health <= 0f;
    public Inventory GetInventory() => m_inventory;

    private void Update() => AutoPickup(Time.deltaTime);

    /// <summary>Every item in the sphere whose own m_autoPickup is true goes into the inventory and leaves the world.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AutoPickup(float dt)
    {
        if (IsDead()) return;
        // The game's pickup also checks for room in the inventory and pulls items toward the
        // player before taking them; this stub takes every item in range at once.
        foreach (var collider in Physics.OverlapSphere(transform.position + Vector3.up, m_autoPickupRange, m_autoPickupMask))
        {
            var item = collider.attachedRigidbody != null ? collider.attachedRigidbody.GetComponent<ItemDrop>() : null;
            if (item == null || !item.m_autoPickup) continue;
            m_inventory.AddItem(item.m_itemData);
            Object.Destroy(item.gameObject);
        }
    }
}

/// <summary>A networked object's stored data; each Set raises DataRevision.</summary>
public class ZDO
{
    /// <summary>This peer's id.</summary>
    public static long SessionID = 1;

    private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
    private readonly Dictionary<string, string> strings = new Dictionary<string, string>();
    private long m_owner = SessionID;

    public uint DataRevision { get; private set; }

    public bool IsOwner() => m_owner == SessionID;
    public void SetOwner(long uid) => m_owner = uid;

    public void Set(string name, float value) { floats[name] = value; DataRevision++; }
    public void Set(string name, string value) { strings[name] = value; DataRevision++; }
    public float GetFloat(string name, float defaultValue = 0f) => floats.TryGetValue(name, out var v) ? v : defaultValue;
    public string GetString(string name, string defaultValue = "") => strings.TryGetValue(name, out var v) ? v : defaultValue;
}

public class ZNetView : MonoBehaviour
{
    private ZDO m_zdo;
    private readonly Dictionary<string, Delegate> m_functions = new Dictionary<string, Delegate>();

    // A live object gets its own ZDO, owned by this peer.
    private void Awake() => m_zdo = new ZDO();
    private void OnDestroy() => m_zdo = null;

    public ZDO GetZDO() => m_zdo;
    public bool IsValid() => m_zdo != null;
    public bool IsOwner() => m_zdo != null && m_zdo.IsOwner();

    public void Register<T1, T2>(string name, Action<long, T1, T2> f) => m_functions[name] = f;

    /// <summary>Calls the handler with this peer's id as the sender.</summary>
    public void InvokeRPC(string method, params object[] parameters)
    {
        // This stub runs the handler at once on this peer; the game routes the call over the
        // network to the object's owner. The sender id passed here is therefore always this
        // peer's.
        if (m_functions.TryGetValue(method, out var f)) f.DynamicInvoke(new object[] { ZDO.SessionID }.Concat(parameters).ToArray());
    }
}

public class CircleProjector : MonoBehaviour
{
    public float m_radius = 5f;
    public int m_nrOfSegments = 20;
}

/// <summary>A ward: inside an active one, only the players it permits have access.</summary>
public class PrivateArea : MonoBehaviour
{
    public float m_radius = 10f;
    public bool m_enabled = true;
    public List<Player> m_permitted = new List<Player>();

    public static bool CheckAccess(Vector3 point, float radius = 0f, bool flash = true, bool wardCheck = false) =>
        !Object.FindObjectsByType<PrivateArea>(FindObjectsSortMode.None).Any(a => a.m_enabled
            && Utils.DistanceXZ(a.transform.position, point) <= a.m_radius + radius
            && !a.m_permitted.Contains(Player.m_localPlayer));
}

/// <summary>Buttons and keys as the host sets them.</summary>
public static class ZInput
{
    public static readonly HashSet<string> ButtonsDown = new HashSet<string>(), Buttons = new HashSet<string>(), ButtonsUp = new HashSet<string>();
    public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>(), Keys = new HashSet<KeyCode>();

    [MethodImpl(MethodImplOptions.NoInlining)] public static bool GetButtonDown(string name) => ButtonsDown.Contains(name);
    [MethodImpl(MethodImplOptions.NoInlining)] public static bool GetButton(string name) => Buttons.Contains(name);
    [MethodImpl(MethodImplOptions.NoInlining)] public static bool GetButtonUp(string name) => ButtonsUp.Contains(name);
    [MethodImpl(MethodImplOptions.NoInlining)] public static bool GetKeyDown(KeyCode key, bool logWarning = true) => KeysDown.Contains(key);
    [MethodImpl(MethodImplOptions.NoInlining)] public static bool GetKey(KeyCode key, bool logWarning = true) => Keys.Contains(key);
}

/// <summary>The game's text dialog.</summary>
public class TextInput : MonoBehaviour
{
    public static bool m_visible;
    [MethodImpl(MethodImplOptions.NoInlining)] public static bool IsVisible() => m_visible;
}

/// <summary>The game's words in the selected language; "$word" tokens are replaced by them.</summary>
public class Localization
{
    private static Localization m_instance;
    public static Localization instance => m_instance;

    private readonly Dictionary<string, string> m_translations = new Dictionary<string, string>();
    private string m_language = "English";

    internal static void Initialize()
    {
        if (m_instance != null) return;
        m_instance = new Localization();
        m_instance.SetupLanguage(PlayerPrefs.GetString("language", "English"));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool SetupLanguage(string language)
    {
        m_language = language;
        m_translations.Clear();
        // Only the English and French words from Words.Game are known here, and every other
        // language gets the English text; the game loads each language's words from its
        // translation data.
        foreach (var word in Words.Game) AddWord(word.Key, language == "French" ? word.Value.french : word.Value.english);
        return true;
    }

    private void AddWord(string key, string text) => m_translations[key] = text;

    public string GetSelectedLanguage() => m_language;

    public string Localize(string text) =>
        Regex.Replace(text ?? "", @"\$([\w]+)", m => m_translations.TryGetValue(m.Groups[1].Value, out var word) ? word : m.Value);
}
