using System.Reflection;
using BepInEx.Logging;
using HarmonyLib;

namespace PickupRules
{
    /// <summary>
    /// Optional patch: it applies only when the OttoStash stash method can be resolved by name;
    /// otherwise Prepare returns false and Harmony skips it.
    /// </summary>
    [HarmonyPatch]
    public static class OttoStash_Patch
    {
        private static bool annonce;

        private static MethodBase Cible()
        {
            var outils = AccessTools.TypeByName("OttoStash.Util.Functions");
            return outils == null ? null : AccessTools.Method(outils, "CheckItemDropInstanceAndStore", new[] { typeof(ItemDrop) });
        }

        public static bool Prepare()
        {
            bool trouve = Cible() != null;
            // Prepare can run more than once, so the flag keeps the log line to a single entry.
            if (trouve && !annonce)
            {
                annonce = true;
                Plugin.Journal?.LogInfo(Textes.T("journal_ottostash"));
            }
            return trouve;
        }

        public static MethodBase TargetMethod() => Cible();

        /// <summary>
        /// Returning false skips OttoStash's store call, so items with a Jamais rule are never
        /// auto-stored; Normal and Toujours fall through.
        /// </summary>
        public static bool Prefix(ItemDrop itemDrop) => Regles.En(itemDrop) != Regle.Jamais;
    }

    [HarmonyPatch]
    public static class Touches_Patch
    {
        public static System.Collections.Generic.IEnumerable<MethodBase> TargetMethods()
        {
            yield return AccessTools.Method(typeof(ZInput), "GetButtonDown", new[] { typeof(string) });
            yield return AccessTools.Method(typeof(ZInput), "GetButton", new[] { typeof(string) });
            yield return AccessTools.Method(typeof(ZInput), "GetButtonUp", new[] { typeof(string) });
            yield return AccessTools.Method(typeof(ZInput), "GetKeyDown", new[] { typeof(UnityEngine.KeyCode), typeof(bool) });
            yield return AccessTools.Method(typeof(ZInput), "GetKey", new[] { typeof(UnityEngine.KeyCode), typeof(bool) });
        }

        /// <summary>
        /// Only true results are forced to false, so no input reads as pressed while the panel
        /// blocks input.
        /// </summary>
        public static void Postfix(ref bool __result)
        {
            if (__result && Menu.Bloque)
            {
                __result = false;
            }
        }
    }

    [HarmonyPatch(typeof(TextInput), "IsVisible")]
    public static class SaisieTexte_Patch
    {
        public static void Postfix(ref bool __result)
        {
            // Reporting a text input as visible while the panel is open makes the game treat
            // typing as captured.
            __result |= Menu.Bloque;
        }
    }
}
