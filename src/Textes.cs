using System;
using System.Collections.Generic;
using HarmonyLib;

namespace PickupRules
{
    public static class Textes
    {
        private const string Prefixe = "ralvevel_ramassage_";
        /// <summary>
        /// AddWord is reached through a delegate because it is not public.
        /// </summary>
        private static readonly Action<Localization, string, string> AjouterMot = AccessTools.MethodDelegate<Action<Localization, string, string>>(AccessTools.Method(typeof(Localization), "AddWord"));
        /// <summary>
        /// A weak table keyed on each Localization instance records which ones have the words, so
        /// dropped instances do not linger.
        /// </summary>
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Localization, string> Enregistrees = new System.Runtime.CompilerServices.ConditionalWeakTable<Localization, string>();

        public static string T(string cle, params object[] valeurs) => Traductions.Format(cle, null, valeurs);

        public static string Jeton(string cle)
        {
            Verifier();
            return "$" + Prefixe + cle;
        }

        public static void Verifier()
        {
            var locale = Localization.instance;
            if (locale == null || Enregistrees.TryGetValue(locale, out _))
            {
                return;
            }
            Enregistrer(locale, locale.GetSelectedLanguage());
        }

        public static void Enregistrer(Localization traduction, string langue)
        {
            if (traduction == null)
            {
                return;
            }
            // journal_ keys are for log text only and are not added as game words.
            foreach (var cle in Traductions.Textes.Keys)
            {
                if (!cle.StartsWith("journal_"))
                {
                    AjouterMot(traduction, Prefixe + cle, Traductions.Texte(cle, langue));
                }
            }
            // Remove, then Add, because Add throws on a key that already exists; this lets a
            // language change re-register.
            Enregistrees.Remove(traduction);
            Enregistrees.Add(traduction, langue);
        }
    }

    [HarmonyPatch(typeof(Localization), nameof(Localization.SetupLanguage))]
    public static class Textes_Langue_Patch
    {
        /// <summary>
        /// Words are re-registered each time the game sets up a language, so texts follow the
        /// chosen language.
        /// </summary>
        public static void Postfix(Localization __instance, string language) => Textes.Enregistrer(__instance, language);
    }
}
