/*
 * Tests in the xUnit collection "Jeu" that check what loading the plugin leaves in the game. xUnit
 * hands each test the shared Chargeur through the constructor, and the tests read its values, the
 * file it wrote and its log. Tests in one collection run one after another, and they share the
 * global singletons ZNetScene.instance, ObjectDB.instance and Localization.instance. For that
 * reason the language test puts English back when it ends. VerifierPiece holds the piece checks,
 * so every world load is checked the same way.
 */
using System.Linq;
using HarmonyLib;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace PickupRules.Tests
{
    [Collection("Jeu")]
    public class ChargementTests
    {
        private readonly Chargeur chargeur;
        public ChargementTests(Chargeur chargeur) { this.chargeur = chargeur; }

        [Fact]
        public void LeChargeurAjoutePlugin()
        {
            Assert.Equal(35f, chargeur.RayonLu);
            // The file must hold DefaultRadius at 35, but only the MaxRadius key is required here;
            // its read value is checked in the next test.
            Assert.Contains("DefaultRadius = 35", chargeur.Fichier);
            Assert.Contains("MaxRadius = ", chargeur.Fichier);
            Assert.NotNull(GameObject.Find("PickupRules_Menu").GetComponent<Menu>());
            // GetAllPatchedMethods covers every Harmony instance in the process; each method
            // becomes a "Type.Method" string, so overloads are not told apart.
            var patches = Harmony.GetAllPatchedMethods().Select(m => m.DeclaringType.Name + "." + m.Name).ToList();
            foreach (var m in new[] { "ZNetScene.Awake", "ObjectDB.Awake", "Player.AutoPickup", "Localization.SetupLanguage", "ZInput.GetKey", "TextInput.IsVisible", "Functions.CheckItemDropInstanceAndStore" })
                Assert.Contains(m, patches);
            // The whole line must match, including the level padded to seven characters.
            Assert.Contains("[Info   :AutoPickupRules] AutoPickupRules v1.1.3 loaded.", Chargeur.Journal.ToString());
        }

        [Fact]
        public void UneValeurHorsBornesEstRamenee() => Assert.Equal(200f, chargeur.RayonMaxLu);

        private static void VerifierPiece()
        {
            var prefab = ZNetScene.instance.GetPrefab(Plugin.NomPrefab);
            Assert.Same(Plugin.Prefab, prefab);
            // Assert.Single with a predicate fails on zero matches or several, so a second
            // registration after another Awake would break it.
            Assert.Single(ZNetScene.instance.m_prefabs, p => p.name == Plugin.NomPrefab);
            var table = ObjectDB.instance.GetItemPrefab("Hammer").GetComponent<ItemDrop>().m_itemData.m_shared.m_buildPieces;
            Assert.Single(table.m_pieces, p => p.name == Plugin.NomPrefab);

            var piece = prefab.GetComponent<Piece>();
            Assert.Equal("$ralvevel_ramassage_nom", piece.m_name);
            Assert.Equal(Piece.PieceCategory.Misc, piece.m_category);
            // Assert.Same requires the very CraftingStation on the workbench prefab, not a copy.
            Assert.Same(ZNetScene.instance.GetPrefab("piece_workbench").GetComponent<CraftingStation>(), piece.m_craftingStation);
            // Recipes are compared as "name:amount" strings, element by element and in order.
            Assert.Equal(new[] { "Wood:6", "Resin:2", "Coal:1" }, piece.m_resources.Select(r => r.m_resItem.name + ":" + r.m_amount));
            Assert.Null(prefab.GetComponent<Sign>());
            var panneau = prefab.transform.Find("Panneau");
            Assert.Equal(new Vector3(0, Modele.HauteurPanneau, 0), panneau.localPosition);
            Assert.Equal(Vector3.one * Modele.EchellePanneau, panneau.localScale);
            Assert.NotNull(panneau.Find("New"));
            Assert.Equal(4, prefab.transform.Find("Montants").childCount);
            // includeInactive true also counts colliders under inactive children, such as the area
            // marker.
            Assert.Single(prefab.GetComponentsInChildren<BoxCollider>(true));
            var repere = prefab.transform.Find("AreaMarker");
            // activeSelf is the marker's own flag, which is off on the prefab.
            Assert.False(repere.gameObject.activeSelf);
            Assert.NotNull(repere.GetComponent<CircleProjector>());
            Assert.Equal(5, prefab.GetComponent<LODGroup>().GetLODs()[0].renderers.Length);
            Assert.Equal("<b>PICKUP</b>", panneau.GetComponentInChildren<TMPro.TMP_Text>(true).text);
        }

        [Fact]
        public void LaPieceEstEnregistreeUneFois()
        {
            // the first world of the run woke ZNetScene first: the costs came with ObjectDB's later call
            VerifierPiece();
        }

        [Fact]
        public void UnAutreMondeReprendLaMemePiece()
        {
            var prefab = Plugin.Prefab;
            // The first load wakes ObjectDB before ZNetScene, and the second uses the default
            // order; both must leave one registration and the same prefab.
            World.Load(objectDBFirst: true);
            VerifierPiece();
            World.Load();
            VerifierPiece();
            Assert.Same(prefab, Plugin.Prefab);
            // The scene search is joined with FindObjectsOfTypeAll, which also returns inactive
            // objects and assets. Distinct drops objects found by both searches, so exactly one
            // Tableau may exist in all.
            Assert.Single(Object.FindObjectsByType<Tableau>(FindObjectsSortMode.None).Concat(Resources.FindObjectsOfTypeAll<Tableau>()).Distinct());
        }

        [Fact]
        public void LesTextesSuiventLaLangueDuJeu()
        {
            Assert.Equal("Tableau de ramassage", chargeur.NomAvantJeu);
            try
            {
                Localization.instance.SetupLanguage("French");
                Assert.Equal("Tableau de ramassage", Localization.instance.Localize("$ralvevel_ramassage_nom"));
                // For example, 1.8 under French gives "1,8" with a decimal comma.
                Assert.Equal("Zone : 1,8 m", Textes.T("survol_zone", 1.8));
                // This key has no French text, so Localize returns the key itself.
                Assert.Equal("$ralvevel_ramassage_journal_charge", Localization.instance.Localize("$ralvevel_ramassage_journal_charge"));
                // A language with no texts falls back to the English name.
                Localization.instance.SetupLanguage("Klingon");
                Assert.Equal("Pickup board", Localization.instance.Localize("$ralvevel_ramassage_nom"));
            }
            finally { Localization.instance.SetupLanguage("English"); }
        }
    }
}
