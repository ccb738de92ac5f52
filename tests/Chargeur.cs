/*
 * Builds the state every test shares, once per run: a temporary folder holding a BepInEx settings
 * file, console output copied into Journal, the plug-in added as the loader adds it, then a loaded
 * world. Parallel runs are turned off because the constructor changes the process's current
 * directory and Console.Out.
 */
using System;
using System.IO;
using System.Text;
using PickupRules;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PickupRules.Tests
{
    /// <summary>
    /// xUnit gives every test class in collection "Jeu" one shared Chargeur, so its constructor
    /// runs only once.
    /// </summary>
    [CollectionDefinition("Jeu")]
    public class Jeu : ICollectionFixture<Chargeur> { }

    /// <summary>
    /// The loader's part, once a run as the loader does it: a settings file, the OttoStash assembly,
    /// Plugin added to a GameObject; then the game loads a world, ZNetScene first.
    /// </summary>
    public class Chargeur
    {
        public static readonly StringBuilder Journal = new StringBuilder();
        /// <summary>
        /// Values read from the file (35 and 300) before the constructor sets 30 and 100.
        /// </summary>
        public readonly float RayonLu, RayonMaxLu;
        public readonly string Fichier, NomAvantJeu;

        public Chargeur()
        {
            var dossier = Path.Combine(Path.GetTempPath(), "pickuprules-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dossier, "BepInEx", "config"));
            var cfg = Path.Combine(dossier, "BepInEx", "config", Plugin.PluginGUID + ".cfg");
            File.WriteAllText(cfg, "[General]\nDefaultRadius = 35\nMaxRadius = 300\n");
            // A relative BepInEx/config path now resolves into this fresh folder.
            Directory.SetCurrentDirectory(dossier);
            Console.SetOut(new Copie(Console.Out));

            // before the game's Localization exists, the texts follow the language it remembers
            PlayerPrefs.SetString("language", "French");
            NomAvantJeu = Textes.T("nom");
            // Reset before World.Load, whose Localization reads this remembered language.
            PlayerPrefs.SetString("language", "English");

            System.Reflection.Assembly.Load("OttoStash");
            var chargeur = new GameObject("BepInEx_Manager");
            Object.DontDestroyOnLoad(chargeur);
            chargeur.AddComponent<Plugin>();
            RayonLu = Plugin.RayonDefaut.Value;
            RayonMaxLu = Plugin.RayonMax.Value;
            Fichier = File.ReadAllText(cfg);
            // Overwritten only after RayonLu, RayonMaxLu and Fichier have captured what was
            // loaded.
            Plugin.RayonDefaut.Value = 30f;
            Plugin.RayonMax.Value = 100f;
            World.Load();
        }

        private sealed class Copie : StringWriter
        {
            private readonly TextWriter sortie;
            public Copie(TextWriter sortie) { this.sortie = sortie; }
            public override void Write(char c) { lock (Journal) Journal.Append(c); sortie.Write(c); }
            public override void Write(string s) { lock (Journal) Journal.Append(s); sortie.Write(s); }
            /// <summary>
            /// Goes through Write(string) with "\n" added, so each line reaches both Journal and
            /// the original output once.
            /// </summary>
            public override void WriteLine(string s) => Write(s + "\n");
        }
    }
}
