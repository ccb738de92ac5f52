/*
 * Registers a building piece made from the game's "sign" prefab. Awake binds the radius settings,
 * creates a menu object that survives scene loads, and applies every Harmony patch in the
 * assembly. Enregistrer runs after both ZNetScene.Awake and ObjectDB.Awake: the prefab is built at
 * most once, then added to the scene's prefab list and name lookup and to the Hammer's build
 * table. Creer clones the sign into a hidden container, reshapes it with Modele.Construire, fills
 * in the piece's name, category, station, costs and a photographed icon, then adds Tableau.
 */
using System;
using System.Linq;
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;
using UnityEngine;
using Object = UnityEngine.Object;

namespace PickupRules
{
    // Tableau de ramassage automatique d'AutoPickupRules : chaque tableau est une pièce de construction
    // de la catégorie "Misc" du Marteau, dont les règles décident, dans sa zone, quels objets le joueur ramasse.
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    [BepInDependency("potto007.OttoStash", BepInDependency.DependencyFlags.SoftDependency)]
    public class Plugin : BaseUnityPlugin
    {
        public const string PluginGUID = "com.Obmevan.pickuprules";
        public const string PluginName = "AutoPickupRules";
        public const string PluginVersion = "1.1.3";
        public const string NomPrefab = "piece_pickuprules_board";

        /// <summary>
        /// AcceptableValueRange keeps both radii between 5 and 200 meters.
        /// </summary>
        public static ConfigEntry<float> RayonDefaut, RayonMax;
        internal static BepInEx.Logging.ManualLogSource Journal;

        public static GameObject Prefab;
        /// <summary>
        /// Set before the first attempt, so a creation that fails or throws is not retried on later
        /// Awake calls.
        /// </summary>
        private static bool creationTentee;
        private static GameObject conteneur;

        private void Awake()
        {
            Journal = Logger;
            RayonDefaut = Config.Bind("General", "DefaultRadius", 30f, new ConfigDescription(
                "Area covered by a new pickup board, in meters (it can then be changed on each board, 5 m at a time).\n" +
                "Zone couverte par un nouveau tableau de ramassage, en mètres (réglable ensuite sur chaque tableau, de 5 m en 5 m).",
                new AcceptableValueRange<float>(5, 200)));
            RayonMax = Config.Bind("General", "MaxRadius", 100f, new ConfigDescription(
                "Largest area a board can cover, in meters.\nZone maximale qu'un tableau peut couvrir, en mètres.",
                new AcceptableValueRange<float>(5, 200)));

            // la fenêtre de réglages persiste d'une scène à l'autre
            var support = new GameObject("PickupRules_Menu");
            Object.DontDestroyOnLoad(support);
            support.AddComponent<Menu>();

            new Harmony(PluginGUID).PatchAll();
            Logger.LogInfo(Textes.T("journal_charge", PluginName, PluginVersion));
        }

        private static Transform Conteneur()
        {
            // Rebuilt if the container was destroyed, since a destroyed Unity object compares
            // equal to null.
            if (conteneur == null)
            {
                conteneur = new GameObject("PickupRules_Prefabs");
                // Clones parented under an inactive object stay inactive, so the prefab's
                // components do not run as a live object in the scene.
                conteneur.SetActive(false);
                DontDestroyOnLoad(conteneur);
            }
            return conteneur.transform;
        }

        // La pièce est créée une seule fois à partir du panneau du jeu, puis déposée dans chaque ZNetScene
        // et ajoutée à la table du Marteau.
        public static void Enregistrer(ZNetScene scene)
        {
            if (scene == null) return;
            if (Prefab == null && !creationTentee)
            {
                creationTentee = true;
                try { Prefab = Creer(scene); }
                catch (Exception e) { Debug.LogError("[AutoPickupRules] " + Textes.T("journal_piece", e)); }
            }
            if (Prefab == null) return;

            // Checked because registration repeats on every ZNetScene and ObjectDB wake-up.
            if (!scene.m_prefabs.Contains(Prefab)) scene.m_prefabs.Add(Prefab);
            // le dictionnaire m_namedPrefabs sert aux recherches de préfabriqués par nom : la pièce y est ajoutée
            HarmonyLib.AccessTools.FieldRefAccess<ZNetScene, System.Collections.Generic.Dictionary<int, GameObject>>("m_namedPrefabs")(scene)[Prefab.name.GetStableHashCode()] = Prefab;

            // ObjectDB may not exist yet when ZNetScene wakes; the method then stops here, and the
            // ObjectDB postfix finishes the job later.
            var marteau = ObjectDB.instance != null ? ObjectDB.instance.GetItemPrefab("Hammer") : null;
            var table = marteau != null ? marteau.GetComponent<ItemDrop>().m_itemData.m_shared.m_buildPieces : null;
            if (table == null) return;

            var piece = Prefab.GetComponent<Piece>();
            // Costs left empty at creation because Wood was not yet available are filled in on a
            // later call.
            if (piece.m_resources == null || piece.m_resources.Length == 0)
                if (ObjectDB.instance.GetItemPrefab("Wood") != null) piece.m_resources = Couts();
            if (!table.m_pieces.Contains(Prefab)) table.m_pieces.Add(Prefab);
        }

        private static GameObject Creer(ZNetScene scene)
        {
            // Without the sign prefab the result is null, and creationTentee keeps it from being
            // attempted again.
            var modele = scene.GetPrefab("sign");
            if (modele == null) return null;
            var prefab = Object.Instantiate(modele, Conteneur(), false);
            prefab.name = NomPrefab;

            // le texte modifiable du panneau d'origine est retiré
            Object.DestroyImmediate(prefab.GetComponent<Sign>());
            // The guard stone supplies the area marker; on failure the clone is destroyed and
            // Prefab stays null.
            if (!Modele.Construire(prefab, scene.GetPrefab("guard_stone")))
            {
                Object.DestroyImmediate(prefab);
                return null;
            }

            var piece = prefab.GetComponent<Piece>();
            piece.m_name = Textes.Jeton("nom");
            piece.m_description = Textes.Jeton("desc");
            piece.m_category = Piece.PieceCategory.Misc;
            var atelier = scene.GetPrefab("piece_workbench");
            // No crafting station is required when the workbench prefab is missing.
            piece.m_craftingStation = atelier != null ? atelier.GetComponent<CraftingStation>() : null;
            piece.m_resources = ObjectDB.instance != null && ObjectDB.instance.GetItemPrefab("Wood") != null ? Couts() : new Piece.Requirement[0];

            // l'icône est photographiée depuis le panneau et ses montants ; à défaut, celle du panneau reste
            piece.m_icon = Photo.Icone(new[] { prefab.transform.Find("Panneau"), prefab.transform.Find("Montants") }, new Vector3(0.75f, 0.35f, 1.6f), 128, 1.04f) ?? piece.m_icon;
            prefab.AddComponent<Tableau>();
            return prefab;
        }

        /// <summary>
        /// Items not found in ObjectDB are dropped: without Coal, only the Wood and Resin
        /// requirements remain. Materials are recovered when the piece is removed.
        /// </summary>
        private static Piece.Requirement[] Couts() => new[] { ("Wood", 6), ("Resin", 2), ("Coal", 1) }.Select(i => (prefab: ObjectDB.instance?.GetItemPrefab(i.Item1), quantite: i.Item2)).Where(i => i.prefab != null).Select(i => new Piece.Requirement { m_resItem = i.prefab.GetComponent<ItemDrop>(), m_amount = i.quantite, m_recover = true }).ToArray();
    }

    // La pièce est enregistrée à l'éveil de ZNetScene comme à celui d'ObjectDB
    [HarmonyPatch(typeof(ZNetScene), "Awake")]
    public static class ZNetScene_Awake_Patch { public static void Postfix(ZNetScene __instance) => Plugin.Enregistrer(__instance); }
    /// <summary>
    /// ZNetScene.instance may still be null here; Enregistrer then returns at once.
    /// </summary>
    [HarmonyPatch(typeof(ObjectDB), "Awake")]
    public static class ObjectDB_Awake_Patch { public static void Postfix() => Plugin.Enregistrer(ZNetScene.instance); }
}
