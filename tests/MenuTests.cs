/*
 * Drives the pickup board's settings window end to end. Each test loads a world, places a board
 * three metres from the player, and opens the window through Interact. It then clicks screen line
 * indexes or types into the search field, and reads the drawn text back through Engine.Screen.
 * Choices are checked on the board's ZDO keys pickuprules_regles and pickuprules_rayon and on its
 * sign text. Outils.Images advances frames, and the helpers wait after each action so Ecran is
 * read only after the window has redrawn.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace PickupRules.Tests
{
    /// <summary>
    /// Tests in one xunit collection never run in parallel, which these need because they share the
    /// static world, Player.m_localPlayer and Menu.
    /// </summary>
    [Collection("Jeu")]
    public class MenuTests
    {
        /// <summary>
        /// Placed at x=3, which is close enough to the player at the origin for Interact and well
        /// inside the default 30 m area.
        /// </summary>
        private readonly Tableau tableau;

        public MenuTests()
        {
            World.Load();
            tableau = Outils.Poser(new Vector3(3, 0, 0));
            Outils.Images(1);
        }

        /// <summary>
        /// Rebuilt on every read, so an index taken before a click can point at a different line
        /// afterwards; tests call Ligne again after each click.
        /// </summary>
        private static string[] Ecran => Engine.Screen.Select(l => l.Text).ToArray();
        /// <summary>
        /// Returns the first exact match or -1 when the text is absent.
        /// </summary>
        private static int Ligne(string texte) => System.Array.IndexOf(Ecran, texte);

        private void Ouvrir()
        {
            Outils.Images(1);
            Assert.True(tableau.Interact(Player.m_localPlayer, false, false));
            Outils.Images(1);
        }

        private static void Cliquer(int ligne)
        {
            // Guards against a missing label, so the test fails instead of clicking line -1.
            Assert.True(ligne >= 0);
            Engine.Click(ligne);
            Outils.Images(2);
        }

        private static void Chercher(string texte)
        {
            Engine.Type(texte);
            Outils.Images(2);
        }

        [Fact]
        public void LaFenetreListeEtRegleLesObjets()
        {
            // le joueur porte du bois et du charbon ; pierres, bois et résine sont au sol dans la zone
            Outils.Lacher("Wood", Vector3.zero);
            Outils.Lacher("Coal", Vector3.zero);
            Outils.Images(1);
            // Three resin, two stone and one wood lie at z=3, between 4 and 6.5 m along x, all
            // inside the default 30 m area.
            foreach (var (nom, x) in new[] { ("Stone", 4f), ("Stone", 4.5f), ("Wood", 5f), ("Resin", 5.5f), ("Resin", 6f), ("Resin", 6.5f) })
                Outils.Lacher(nom, new Vector3(x, 0, 3));
            // sur la pente, 28 m à l'horizontale et 15 m plus bas : dans la zone
            Outils.Lacher("Resin", new Vector3(31, -15, 0));
            // Stored as name:sign entries, where '-' means left on the ground; it is written
            // before opening so the window starts from it.
            Outils.Zdo(tableau).Set("pickuprules_regles", "Stone:-");
            Ouvrir();
            // The earlier sections are not filtered by the text: Stone, Resin, Wood and Coal do
            // not contain er, yet they are listed, and Hammer is the only search result.
            Chercher("er");

            // Every entry takes five lines: name, status, then three buttons. Resin counts 4, the
            // three at z=3 plus the one on the slope. Only one wood remains on the ground, because
            // the wood dropped at the origin went into the inventory.
            Assert.Equal(new[]
            {
                "AUTOMATIC PICKUP", Ecran[1], "Area covered: 30 m around the board", "[−]", "[+]", "Search an item:", "er",
                "Rules of this board", "Stone", "2 on the ground · normally picked up", "[Normal]", "[Picked up]", "[Left on ground]",
                "On the ground in the area", "Resin", "4 on the ground · normally picked up", "[Normal]", "[Picked up]", "[Left on ground]",
                "Wood", "1 on the ground · normally picked up", "[Normal]", "[Picked up]", "[Left on ground]",
                "In your inventory", "Coal", "normally picked up", "[Normal]", "[Picked up]", "[Left on ground]",
                "Search results", "Hammer", "normally picked up", "[Normal]", "[Picked up]", "[Left on ground]",
                "Esc: close", "[Close]"
            }, Ecran);
            // Ecran[1] is compared with itself above, so only its opening is checked here.
            Assert.StartsWith("Around this board, choose", Ecran[1]);
            // le choix en cours est marqué
            Assert.Same(Engine.Screen[12].Style, Engine.Screen[16].Style);
            Assert.NotSame(Engine.Screen[10].Style, Engine.Screen[16].Style);

            // Resin's line plus 4 is its [Left on ground]. The stored string stays sorted by name,
            // so Resin comes before Stone.
            Cliquer(Ligne("Resin") + 4);
            Assert.Equal("Resin:-;Stone:-", Outils.Zdo(tableau).GetString("pickuprules_regles"));
            Assert.Equal("<b>PICKUP</b>\n<size=80%>Left on the ground :</size>\nResin, Stone", Outils.Panneau(tableau));
            // After the redraw Resin has moved into the rules section, ahead of Stone.
            Assert.Equal(new[] { "Rules of this board", "Resin" }, Ecran.Skip(7).Take(2));
        }

        [Fact]
        public void LeChoixEnCoursNEnregistreRien()
        {
            Outils.Zdo(tableau).Set("pickuprules_regles", "Stone:+");
            Ouvrir();
            // DataRevision changes on every ZDO write, so an equal value after the click proves
            // nothing was written.
            var revision = Outils.Zdo(tableau).DataRevision;
            // Stone plus 3 is [Picked up], the choice already stored under Stone:+.
            Cliquer(Ligne("Stone") + 3);
            Assert.Equal(revision, Outils.Zdo(tableau).DataRevision);
            // Plus 2 is [Normal]. It removes the only rule, leaving an empty string, and the rules
            // section is no longer drawn.
            Cliquer(Ligne("Stone") + 2);
            Assert.Equal("", Outils.Zdo(tableau).GetString("pickuprules_regles"));
            Assert.Equal(-1, Ligne("Rules of this board"));
        }

        [Fact]
        public void LaZoneVaDeCinqEnCinqDansSesBornes()
        {
            Ouvrir();
            // Starts from 30 and moves by 5.
            Cliquer(Ligne("[+]"));
            Assert.Equal(35f, Outils.Zdo(tableau).GetFloat("pickuprules_rayon"));
            Assert.Equal("Area covered: 35 m around the board", Ecran[2]);
            // Sixteen more clicks would reach 115, but the radius stops at 100 after thirteen.
            for (int i = 0; i < 16; i++) Cliquer(Ligne("[+]"));
            Assert.Equal(100f, Outils.Zdo(tableau).GetFloat("pickuprules_rayon"));
            // Twenty steps down from 100 would reach 0, but the radius stops at 5.
            for (int i = 0; i < 20; i++) Cliquer(Ligne("[−]"));
            Assert.Equal(5f, Outils.Zdo(tableau).GetFloat("pickuprules_rayon"));
            Assert.Equal(5f, tableau.Rayon);
        }

        [Fact]
        public void LaRechercheIgnoreAccentsEtCasse()
        {
            // des objets du catalogue sans icône, sans nom traduit, ou d'attaque sont laissés de côté
            var reserve = new GameObject("Reserve");
            reserve.SetActive(false);
            ItemDrop Objet(string prefab, string nom, bool icone)
            {
                var go = new GameObject(prefab);
                go.transform.SetParent(reserve.transform, false);
                var d = go.AddComponent<ItemDrop>();
                d.m_itemData.m_shared.m_name = nom;
                if (!icone) d.m_itemData.m_shared.m_icons = new Sprite[0];
                else d.m_itemData.m_shared.m_icons = ObjectDB.instance.GetItemPrefab("Wood").GetComponent<ItemDrop>().m_itemData.m_shared.m_icons;
                ObjectDB.instance.m_items.Add(go);
                return d;
            }
            Objet("StoneAttack", "Stone throw", true);
            Objet("StoneNoIcon", "Stone dust", false);
            Objet("StoneUnnamed", "$item_stone_unnamed", true);
            for (int i = 0; i < 45; i++) Objet("Bâton" + i, "Bâton " + i, true);
            Ouvrir();

            // A single character shows no results section.
            Chercher("s");
            Assert.Equal(-1, Ligne("Search results"));
            Chercher("ST");
            // Starting after the heading, every fifth line is an item name, up to the closing
            // hint.
            var resultats = Ecran.Skip(Ligne("Search results") + 1).Where((l, i) => i % 5 == 0).TakeWhile(l => l != "Esc: close").ToArray();
            Assert.Equal(new[] { "Stone" }, resultats);
            Chercher("baton");
            // Forty-five items match baton despite the accent, but only 40 are listed.
            Assert.Equal(40, Ecran.Count(l => l.StartsWith("Bâton ")));

            try
            {
                // The finally block restores English so later tests in the collection see English
                // text.
                Localization.instance.SetupLanguage("French");
                Chercher("EPEE");
                // EPEE matches the translated name, with accent and case ignored.
                Assert.Contains("Épée en bronze", Ecran);
                // The prefab name also matches, in any case.
                Chercher("swordbronze");
                Assert.Contains("Épée en bronze", Ecran);
            }
            finally { Localization.instance.SetupLanguage("English"); }
            // Back in English the translated name no longer exists, so nothing matches.
            Chercher("epee");
            Assert.Equal(-1, Ligne("Search results"));
        }

        [Fact]
        public void LesPolicesSuiventLaLangue()
        {
            Ouvrir();
            Assert.Equal(("Norsebold", FontStyle.Normal), (Engine.Screen[0].Style.font.name, Engine.Screen[0].Style.fontStyle));
            Assert.Equal("AveriaSerifLibre-Bold", Engine.Screen[2].Style.font.name);
            try
            {
                Localization.instance.SetupLanguage("Japanese");
                // One frame is enough for the window to pick the new language's fonts.
                Outils.Images(1);
                Assert.Equal(("NotoSansJP", FontStyle.Bold), (Engine.Screen[0].Style.font.name, Engine.Screen[0].Style.fontStyle));
                Assert.Equal("NotoSansJP", Engine.Screen[2].Style.font.name);
            }
            finally { Localization.instance.SetupLanguage("English"); }
        }

        [Fact]
        public void LaFenetreSeFerme()
        {
            // fermée, et le jeu ne lit rien encore l'image d'après
            void Fermee()
            {
                // Game input stays blocked on the frame of closing and the next one, and it is
                // released only on the second frame after.
                Assert.Null(Menu.Cible);
                Assert.True(Menu.Bloque);
                Outils.Images(1);
                Assert.True(Menu.Bloque);
                Outils.Images(1);
                Assert.False(Menu.Bloque);
            }

            Ouvrir();
            Engine.PressKey(KeyCode.Escape);
            Outils.Images(1);
            Fermee();
            Assert.Empty(Engine.Screen);

            Ouvrir();
            Engine.Click(Ligne("[Close]"));
            Outils.Images(1);
            Fermee();

            Ouvrir();
            // Nine metres from the board at x=3 closes the window.
            Player.m_localPlayer.transform.position = new Vector3(12, 0, 0);
            Outils.Images(1);
            Fermee();
            Player.m_localPlayer.transform.position = Vector3.zero;

            Ouvrir();
            Player.m_localPlayer.m_health = 0f;
            Outils.Images(1);
            Fermee();
            Player.m_localPlayer.m_health = 100f;

            Ouvrir();
            // Losing the network view closes the window even though the board object remains.
            Object.Destroy(tableau.GetComponent<ZNetView>());
            Outils.Images(1);
            Fermee();
            Object.Destroy(tableau.gameObject);
            Outils.Images(1);
            // With the board gone, nothing is drawn.
            Assert.Empty(Engine.Screen);
        }
    }
}
