using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

namespace PickupRules
{
    public class Tableau : MonoBehaviour, Hoverable, Interactable
    {
        public const string RpcRegler = "PickupRules_Regler";

        private const string CleRegles = "pickuprules_regles";
        private const string CleRayon = "pickuprules_rayon";

        /// <summary>
        /// Holds only boards that have a ZDO; OnEnable adds them and OnDisable removes them.
        /// </summary>
        public static readonly List<Tableau> Tous = new List<Tableau>();

        private ZNetView nview;
        private TMP_Text texte;
        private CircleProjector cercle;
        private float cercleJusqua;
        private string ecrit;
        /// <summary>
        /// MaxValue differs from any revision seen so far, so the first Lire always loads.
        /// </summary>
        private uint revision = uint.MaxValue;

        public Dictionary<string, Regle> Regles { get; private set; } = new Dictionary<string, Regle>();
        public float Rayon { get; private set; }
        public bool Valide => nview != null && nview.IsValid();

        private void Awake()
        {
            nview = GetComponent<ZNetView>();
            texte = GetComponentsInChildren<TMP_Text>(true).FirstOrDefault();
            cercle = GetComponentsInChildren<CircleProjector>(true).FirstOrDefault();
            if (cercle != null)
            {
                cercle.gameObject.SetActive(false);
            }
            // With no ZDO there is nothing to read or sync, so the component disables itself
            // before registering the RPC.
            if (nview == null || nview.GetZDO() == null)
            {
                enabled = false;
                return;
            }
            nview.Register<string, float>(RpcRegler, RPC_Regler);
            Lire();
        }

        private void OnEnable()
        {
            if (nview != null && nview.GetZDO() != null)
            {
                Tous.Add(this);
            }
        }

        private void OnDisable() => Tous.Remove(this);

        private void Update()
        {
            Lire();
            if (cercle != null)
            {
                // The hover text pushes cercleJusqua 0.3 s ahead, so the circle stays up while
                // hovered and while this board's panel is open.
                bool montre = Time.time < cercleJusqua || Menu.Cible == this;
                if (cercle.gameObject.activeSelf != montre)
                {
                    cercle.gameObject.SetActive(montre);
                }
                if (montre && !Mathf.Approximately(cercle.m_radius, Rayon))
                {
                    cercle.m_radius = Rayon;
                    // Segment count grows with the radius, for example 40 gives 100, held within
                    // 20 to 250.
                    cercle.m_nrOfSegments = Mathf.Clamp(Mathf.RoundToInt(Rayon * 2.5f), 20, 250);
                }
            }
        }

        private void Lire()
        {
            var zdo = Valide ? nview.GetZDO() : null;
            // ZDO data is reparsed only when its revision changes, so the per-frame call costs
            // little.
            if (zdo == null || zdo.DataRevision == revision)
            {
                return;
            }
            revision = zdo.DataRevision;
            // The radius is kept within 5 and the configured maximum even when the stored value
            // comes from elsewhere.
            Rayon = Mathf.Clamp(zdo.GetFloat(CleRayon, Plugin.RayonDefaut.Value), 5f, Plugin.RayonMax.Value);
            Regles = Decoder(zdo.GetString(CleRegles, ""));
            Ecrire();
        }

        public void Enregistrer(Dictionary<string, Regle> regles, float rayon)
        {
            if (!Valide)
            {
                return;
            }
            // The owner writes the ZDO; local fields update at once so the board shows the change
            // before the synced revision arrives.
            nview.InvokeRPC(RpcRegler, Encoder(regles), Mathf.Clamp(rayon, 5f, Plugin.RayonMax.Value));
            Regles = new Dictionary<string, Regle>(regles);
            Rayon = Mathf.Clamp(rayon, 5f, Plugin.RayonMax.Value);
            Ecrire();
        }

        private void RPC_Regler(long expediteur, string regles, float rayon)
        {
            // Only the ZDO owner writes, so a single peer holds the stored copy.
            if (!nview.IsOwner())
            {
                return;
            }
            var zdo = nview.GetZDO();
            zdo.Set(CleRegles, regles);
            zdo.Set(CleRayon, Mathf.Clamp(rayon, 5f, Plugin.RayonMax.Value));
        }

        public static string NomAffiche(string prefab)
        {
            var item = ObjectDB.instance != null ? ObjectDB.instance.GetItemPrefab(prefab) : null;
            var drop = item != null ? item.GetComponent<ItemDrop>() : null;
            // Unknown prefabs show their raw name.
            return drop == null ? prefab : Localization.instance.Localize(drop.m_itemData.m_shared.m_name);
        }

        /// <summary>
        /// Normal entries are dropped and keys are sorted, so equal rule sets encode to the same
        /// text, for example "Stone:-;Wood:+".
        /// </summary>
        private static string Encoder(Dictionary<string, Regle> regles) =>
            string.Join(";", regles.Where(kv => kv.Value != Regle.Normal).OrderBy(kv => kv.Key).Select(kv => kv.Key + ":" + (kv.Value == Regle.Jamais ? "-" : "+")));

        private static Dictionary<string, Regle> Decoder(string texte)
        {
            var regles = new Dictionary<string, Regle>();
            foreach (var entree in (texte ?? "").Split(';'))
            {
                // LastIndexOf allows colons inside the key; entries with an empty key or nothing
                // after the colon are skipped.
                var deuxPoints = entree.LastIndexOf(':');
                if (deuxPoints > 0 && deuxPoints < entree.Length - 1)
                {
                    // Any marker other than '-' reads as Toujours.
                    regles[entree.Substring(0, deuxPoints)] = entree[deuxPoints + 1] == '-' ? Regle.Jamais : Regle.Toujours;
                }
            }
            return regles;
        }

        private string Liste(Regle r) => string.Join(", ", Regles.Where(kv => kv.Value == r).Select(kv => NomAffiche(kv.Key)).OrderBy(n => n));

        private void Ecrire()
        {
            if (texte == null)
            {
                return;
            }
            var jamais = Liste(Regle.Jamais);
            var toujours = Liste(Regle.Toujours);
            var lignes = new List<string> { "<b>" + Textes.T("tableau_titre") + "</b>" };
            if (jamais.Length > 0)
            {
                lignes.Add("<size=80%>" + Textes.T("tableau_jamais") + " :</size>\n" + jamais);
            }
            if (toujours.Length > 0)
            {
                lignes.Add("<size=80%>" + Textes.T("tableau_toujours") + " :</size>\n" + toujours);
            }
            if (jamais.Length == 0 && toujours.Length == 0)
            {
                lignes.Add("<size=80%>" + Textes.T("tableau_aucune") + "</size>");
            }
            var nouveau = string.Join("\n", lignes);
            // The text is set only on change, so Lire and Enregistrer avoid rebuilding the TMP
            // mesh.
            if (nouveau != ecrit)
            {
                ecrit = nouveau;
                texte.text = nouveau;
            }
        }

        public string GetHoverText()
        {
            // Set before the validity check so hovering always shows the circle.
            cercleJusqua = Time.time + 0.3f;
            if (!Valide)
            {
                return "";
            }
            var jamais = Liste(Regle.Jamais);
            var toujours = Liste(Regle.Toujours);
            var texte = Localization.instance.Localize(Textes.Jeton("nom")) + "\n[<color=yellow><b>" + Localization.instance.Localize("$KEY_Use") + "</b></color>] " + Textes.T("survol_regler") + "\n"
                + Textes.T("survol_zone", Mathf.RoundToInt(Rayon));
            if (jamais.Length > 0)
            {
                texte += "\n" + Textes.T("survol_jamais", jamais);
            }
            if (toujours.Length > 0)
            {
                texte += "\n" + Textes.T("survol_toujours", toujours);
            }
            if (jamais.Length == 0 && toujours.Length == 0)
            {
                texte += "\n" + Textes.T("survol_aucune");
            }
            return texte;
        }

        public string GetHoverName() => Localization.instance.Localize(Textes.Jeton("nom"));
        public float GetHoverOffset() => 0f;
        public bool Interact(Humanoid user, bool hold, bool alt)
        {
            if (hold || !Valide || user != Player.m_localPlayer)
            {
                return false;
            }
            // The player is refused on a warded area, but true is still returned so the
            // interaction counts as handled.
            if (!PrivateArea.CheckAccess(transform.position, 0f, true, false))
            {
                return true;
            }
            Menu.Ouvrir(this);
            return true;
        }
        public bool UseItem(Humanoid user, ItemDrop.ItemData item) => false;
    }
}
