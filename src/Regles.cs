using System.Collections.Generic;
using HarmonyLib;
using UnityEngine;

namespace PickupRules
{
    // Ce qu'un tableau fait d'un objet dans sa zone : le choix du jeu, toujours ramassé, ou laissé au sol
    public enum Regle { Normal, Toujours, Jamais }

    public static class Regles
    {
        public static string NomObjet(ItemDrop objet)
        {
            var source = objet.m_itemData?.m_dropPrefab;
            return source != null ? source.name : Utils.GetPrefabName(objet.gameObject);
        }

        public static Regle En(ItemDrop objet)
        {
            // The fast exit skips the name lookup while no board exists.
            if (objet == null || Tableau.Tous.Count == 0) return Regle.Normal;
            return En(NomObjet(objet), objet.transform.position);
        }

        // Le tableau le plus proche de l'objet, dans sa zone, dicte la règle ; sans tableau, le choix normal du jeu
        public static Regle En(string nom, Vector3 position)
        {
            var meilleure = Regle.Normal;
            float mieux = float.MaxValue;
            foreach (var tableau in Tableau.Tous)
            {
                if (tableau == null || !tableau.Valide || !tableau.Regles.TryGetValue(nom, out var regle)) continue;
                float distance = Utils.DistanceXZ(tableau.transform.position, position);
                if (distance > tableau.Rayon || distance >= mieux) continue;
                mieux = distance;
                meilleure = regle;
            }
            return meilleure;
        }
    }

    // Pendant le ramassage automatique du joueur local, les objets proches prennent la règle du tableau
    // le temps de cette passe, puis reprennent leur réglage propre.
    [HarmonyPatch(typeof(Player), "AutoPickup")]
    public static class Ramassage_Patch
    {
        private static readonly AccessTools.FieldRef<Player, int> Masque = AccessTools.FieldRefAccess<Player, int>("m_autoPickupMask");
        /// <summary>
        /// A fixed buffer means no allocation each frame; past 256 colliders the extra items keep
        /// the game's own behaviour for that pass.
        /// </summary>
        private static readonly Collider[] Tampon = new Collider[256];
        private static readonly List<KeyValuePair<ItemDrop, bool>> Modifies = new List<KeyValuePair<ItemDrop, bool>>();

        /// <summary>
        /// Only the local player is affected; items are changed only if the board's rule differs
        /// from their own setting, and each original value is kept for restoring.
        /// </summary>
        public static void Prefix(Player __instance)
        {
            Modifies.Clear();
            if (__instance != Player.m_localPlayer || Tableau.Tous.Count == 0) return;

            // This matches the sphere the game uses for automatic pickup, so the items changed are
            // the ones the pass can reach.
            int nombre = Physics.OverlapSphereNonAlloc(__instance.transform.position + Vector3.up, __instance.m_autoPickupRange, Tampon, Masque(__instance));
            for (int i = 0; i < nombre; i++)
            {
                var corps = Tampon[i].attachedRigidbody;
                var objet = corps != null ? corps.GetComponent<ItemDrop>() : null;
                if (objet == null) continue;
                var regle = Regles.En(objet);
                if (regle == Regle.Normal) continue;
                bool voulu = regle == Regle.Toujours;
                if (objet.m_autoPickup == voulu) continue;
                Modifies.Add(new KeyValuePair<ItemDrop, bool>(objet, objet.m_autoPickup));
                objet.m_autoPickup = voulu;
            }
        }

        /// <summary>
        /// A finalizer runs even if AutoPickup throws, so items never keep the temporary setting;
        /// items destroyed in the meantime are skipped.
        /// </summary>
        public static void Finalizer()
        {
            foreach (var objet in Modifies) if (objet.Key != null) objet.Key.m_autoPickup = objet.Value;
            Modifies.Clear();
        }
    }
}
