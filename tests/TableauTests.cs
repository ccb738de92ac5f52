/*
 * Checks the board component and its effect on pickup. Rules are stored in the ZDO as name:sign
 * entries joined by ';', where '+' means always picked up and '-' means left on the ground, and
 * the radius is kept between 5 and 100. The tests cover the sign and hover texts, who may open the
 * window, and that Enregistrer writes only when this peer owns the ZDO. They also show how the
 * nearest board with a rule steers the player's automatic pickup and the stash functions, that
 * item flags are restored even when pickup throws, and that game input is blocked while the window
 * is open and for one frame after.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using HarmonyLib;
using OttoStash.Util;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace PickupRules.Tests
{
    [Collection("Jeu")]
    public class TableauTests
    {
        public TableauTests() => World.Load();

        /// <summary>
        /// Writes the raw values straight into the ZDO and then waits a frame so the board rereads
        /// them.
        /// </summary>
        private static Tableau Regle(Vector3 position, string regles, float rayon)
        {
            var t = Outils.Poser(position);
            Outils.Zdo(t).Set("pickuprules_regles", regles);
            Outils.Zdo(t).Set("pickuprules_rayon", rayon);
            Outils.Images(1);
            return t;
        }

        [Fact]
        public void UnTableauPoseAfficheSesRegles()
        {
            var t = Regle(new Vector3(3, 0, 0), "Stone:-;Wood:+", 250f);
            // 250 is capped at 100.
            Assert.Equal(100f, t.Rayon);
            Assert.Equal("<b>PICKUP</b>\n<size=80%>Left on the ground :</size>\nStone\n<size=80%>Always picked up :</size>\nWood", Outils.Panneau(t));

            var cercle = t.GetComponentsInChildren<CircleProjector>(true).Single();
            Assert.False(cercle.gameObject.activeSelf);
            // Hovering shows the area circle from the next frame and hides it again within 15
            // frames.
            t.GetHoverText();
            Outils.Images(1);
            Assert.True(cercle.gameObject.activeSelf);
            Assert.Equal(100f, cercle.m_radius);
            Assert.Equal(250, cercle.m_nrOfSegments);
            Outils.Images(15);
            Assert.False(cercle.gameObject.activeSelf);
        }

        [Fact]
        public void LeSurvolDitLesRegles()
        {
            var t = Outils.Poser(new Vector3(3, 0, 0));
            Assert.Equal("Pickup board", t.GetHoverName());
            Assert.Equal("Pickup board\n[<color=yellow><b>E</b></color>] Set automatic pickup\nArea: 30 m\nNo rule: everything is picked up as usual.", t.GetHoverText());
            Outils.Zdo(t).Set("pickuprules_regles", "Stone:-;Wood:+;Coal:+");
            Outils.Images(1);
            // Entries are sorted by name, so Coal comes before Wood although it was stored after
            // it.
            Assert.EndsWith("Area: 30 m\nLeft on the ground: Stone\nAlways picked up: Coal, Wood", t.GetHoverText());
        }

        [Fact]
        public void LeJoueurLocalOuvreLaFenetre()
        {
            var t = Outils.Poser(new Vector3(3, 0, 0));
            var autre = new GameObject("Autre").AddComponent<Player>();
            // A hold interaction is refused, and so is any player other than the local one.
            Assert.False(t.Interact(Player.m_localPlayer, true, false));
            Assert.False(t.Interact(autre, false, false));
            Assert.Null(Menu.Cible);
            Assert.True(t.Interact(Player.m_localPlayer, false, false));
            Assert.Same(t, Menu.Cible);
            Menu.Fermer();

            // dans la zone d'une garde qui ne l'autorise pas, le joueur est refusé
            var garde = Object.Instantiate(ZNetScene.instance.GetPrefab("guard_stone"), new Vector3(5, 0, 0), Quaternion.identity).GetComponent<PrivateArea>();
            // Interact still returns true here, but the guard's area keeps the window closed until
            // the player is permitted.
            Assert.True(t.Interact(Player.m_localPlayer, false, false));
            Assert.Null(Menu.Cible);
            garde.m_permitted.Add(Player.m_localPlayer);
            Assert.True(t.Interact(Player.m_localPlayer, false, false));
            Assert.Same(t, Menu.Cible);
            Menu.Fermer();

            Object.Destroy(t.GetComponent<ZNetView>());
            Assert.False(t.Interact(Player.m_localPlayer, false, false));
        }

        [Fact]
        public void EnregistrerEcritLeZdoDuProprietaire()
        {
            var t = Outils.Poser(new Vector3(3, 0, 0));
            var zdo = Outils.Zdo(t);
            // Normal entries are dropped and the rest are sorted, so only Stone:+ and Wood:- are
            // stored.
            t.Enregistrer(new Dictionary<string, Regle> { ["Wood"] = PickupRules.Regle.Jamais, ["Coal"] = PickupRules.Regle.Normal, ["Stone"] = PickupRules.Regle.Toujours }, 42f);
            Assert.Equal("Stone:+;Wood:-", zdo.GetString("pickuprules_regles"));
            Assert.Equal(42f, zdo.GetFloat("pickuprules_rayon"));
            Assert.Contains("Left on the ground :</size>\nWood", Outils.Panneau(t));
            Outils.Images(1);

            // un autre pair possède le ZDO : rien n'y est écrit, le tableau montre le choix jusqu'à ce que le ZDO change
            zdo.SetOwner(2);
            t.Enregistrer(new Dictionary<string, Regle> { ["Coal"] = PickupRules.Regle.Jamais }, 60f);
            Assert.Equal("Stone:+;Wood:-", zdo.GetString("pickuprules_regles"));
            Assert.Equal(42f, zdo.GetFloat("pickuprules_rayon"));
            Outils.Images(2);
            Assert.Equal(60f, t.Rayon);
            Assert.Contains("Left on the ground :</size>\nCoal", Outils.Panneau(t));
            // Any later write to the ZDO makes the board show the stored values again.
            zdo.Set("pickuprules_rayon", 42f);
            Outils.Images(1);
            Assert.Equal(42f, t.Rayon);
            Assert.Contains("Left on the ground :</size>\nWood", Outils.Panneau(t));
        }

        [Fact]
        public void LeDecodageSauteLesEntreesVides()
        {
            // Empty names, empty signs, empty entries and entries with no colon are skipped. The
            // name runs to the last colon, so a:b:- keeps the name a:b. An unknown sign such as x
            // reads as always picked up. A radius of 2 is raised to 5.
            var t = Regle(new Vector3(3, 0, 0), ":+;Wood:;Stone:x;a:b:-;;Coal", 2f);
            Assert.Equal(new Dictionary<string, Regle> { ["Stone"] = PickupRules.Regle.Toujours, ["a:b"] = PickupRules.Regle.Jamais }, t.Regles);
            Assert.Equal(5f, t.Rayon);
        }

        [Fact]
        public void LesReglesGuidentLeRamassage()
        {
            // A 5 m area around x=6: the stones and flint near x=1.2 are about 4.7 to 4.9 m away,
            // inside it, while the wood at x=-1 is 7 m away and is picked up as usual.
            Regle(new Vector3(6, 0, 0), "Stone:-;Flint:+", 5f);
            var pierres = new[] { Outils.Lacher("Stone", new Vector3(1.2f, 0, 0)), Outils.Lacher("Stone", new Vector3(1.1f, 0, 0.4f)) };
            var silex = Outils.Lacher("Flint", new Vector3(1.3f, 0, -0.3f));
            silex.m_autoPickup = false;
            Outils.Lacher("Wood", new Vector3(-1f, 0, 0));
            Outils.Images(3);
            // The flint is taken despite its own flag being off, and the stones stay on the ground
            // with their flag still on, because the rules do not change the flags for good.
            Assert.Equal(new[] { "Flint", "Wood" }, Player.m_localPlayer.GetInventory().GetAllItems().Select(i => i.m_dropPrefab.name).OrderBy(n => n));
            Assert.All(pierres, p => { Assert.True(p != null); Assert.True(p.m_autoPickup); });
        }

        [Fact]
        public void LeTableauLePlusProcheDecide()
        {
            Regle(new Vector3(10, 0, 0), "Stone:+", 30f);
            Regle(new Vector3(4, 0, 0), "Stone:-", 30f);
            Regle(new Vector3(1, 0, 0), "Wood:-", 30f);
            Regle(new Vector3(-50, 0, 0), "Coal:+", 30f);
            // The board at x=1 is nearest but has no Stone rule, so the board at x=4 decides.
            Assert.Equal(PickupRules.Regle.Jamais, Regles.En("Stone", Vector3.zero));
            // Here the board at x=10 is nearest, 1 m across against 5 m for the one at x=4, and it
            // says always.
            Assert.Equal(PickupRules.Regle.Toujours, Regles.En("Stone", new Vector3(9, 20, 0)));
            // The Coal board is 50 m away, beyond its 30 m area.
            Assert.Equal(PickupRules.Regle.Normal, Regles.En("Coal", Vector3.zero));
        }

        [HarmonyPatch(typeof(Player), "AutoPickup")]
        private static class Panne
        {
            public static bool Active;
            /// <summary>
            /// Runs after other prefixes on AutoPickup and throws while Active is set, so the
            /// pickup fails after the rules have set their item flags.
            /// </summary>
            [HarmonyPriority(Priority.Last)]
            public static void Prefix() { if (Active) throw new InvalidOperationException("panne"); }
        }

        [Fact]
        public void ChaqueObjetReprendSonReglageMemeSiLeRamassageEchoue()
        {
            Regle(new Vector3(2, 0, 0), "Stone:-;Flint:+", 30f);
            var pierre = Outils.Lacher("Stone", new Vector3(0.5f, 0, 0));
            var silex = Outils.Lacher("Flint", new Vector3(-0.5f, 0, 0));
            silex.m_autoPickup = false;
            var harmony = new Harmony("tests.panne");
            harmony.CreateClassProcessor(typeof(Panne)).Patch();
            try
            {
                Panne.Active = true;
                var ramasser = AccessTools.Method(typeof(Player), "AutoPickup");
                // Invoking through reflection wraps the thrown exception.
                var e = Assert.Throws<TargetInvocationException>(() => ramasser.Invoke(Player.m_localPlayer, new object[] { 0.02f }));
                Assert.Equal("panne", e.InnerException.Message);
            }
            finally
            {
                Panne.Active = false;
                harmony.UnpatchAll("tests.panne");
            }
            // Both flags are back to their own values after the failure, and nothing was picked
            // up.
            Assert.True(pierre.m_autoPickup);
            Assert.False(silex.m_autoPickup);
            Assert.Empty(Player.m_localPlayer.GetInventory().GetAllItems());
        }

        [Fact]
        public void OttoStashLaisseLesObjetsQueLeTableauLaisse()
        {
            Regle(new Vector3(2, 0, 0), "Stone:-", 30f);
            var pierre = Outils.Lacher("Stone", new Vector3(3, 0, 0));
            var bois = Outils.Lacher("Wood", new Vector3(3, 0, 0));
            Functions.Stash.Clear();
            Functions.CheckItemDropInstanceAndStore(pierre);
            Functions.CheckItemDropInstanceAndStore(bois);
            Assert.True(pierre != null);
            // The wood was stored and destroyed, while the stone the board leaves on the ground
            // stays in the world.
            Assert.True(bois == null);
            Assert.Equal(new[] { "Wood" }, Functions.Stash.Select(i => i.m_dropPrefab.name));
            // Exactly one log line reports that the stash library was found.
            Assert.Single(Chargeur.Journal.ToString().Split('\n'), l => l.Contains("OttoStash found: "));
        }

        [Fact]
        public void LeJeuNeLitRienSousLaFenetre()
        {
            var t = Outils.Poser(new Vector3(3, 0, 0));
            ZInput.Buttons.Add("Use");
            ZInput.KeysDown.Add(KeyCode.E);
            try
            {
                t.Interact(Player.m_localPlayer, false, false);
                Outils.Images(1);
                // While the window is open, held buttons and key presses are hidden from the game
                // and the text input is shown.
                Assert.False(ZInput.GetButton("Use"));
                Assert.False(ZInput.GetKeyDown(KeyCode.E));
                Assert.True(TextInput.IsVisible());
                Menu.Fermer();
                Outils.Images(1);
                // Input stays hidden for one more frame after closing.
                Assert.False(ZInput.GetButton("Use"));
                Assert.True(TextInput.IsVisible());
                Outils.Images(1);
                // From the second frame after closing, input reaches the game again.
                Assert.True(ZInput.GetButton("Use"));
                Assert.True(ZInput.GetKeyDown(KeyCode.E));
                Assert.False(TextInput.IsVisible());
            }
            finally
            {
                // Cleared in finally so held input never leaks into other tests.
                ZInput.Buttons.Clear();
                ZInput.KeysDown.Clear();
            }
        }
    }
}
