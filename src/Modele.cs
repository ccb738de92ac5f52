using System.Linq;
using UnityEngine;

namespace PickupRules
{
    // Construit le modèle du tableau à partir du panneau du jeu :
    // le panneau, agrandi et surélevé, repose sur deux montants reliés par une traverse et coiffés d'un chapeau.
    public static class Modele
    {
        public const float HauteurPanneau = 1.22f;
        public const float EchellePanneau = 1.3f;    // le panneau agrandi avec son contenu

        /// <summary>
        /// Returns false and leaves the prefab untouched when the sign lacks its "New" child, a
        /// mesh with a renderer under it, or its "Canvas"; the caller then discards the prefab.
        /// </summary>
        public static bool Construire(GameObject prefab, GameObject garde)
        {
            var racine = prefab.transform;
            var panneau = racine.Find("New");
            var canvas = racine.Find("Canvas");
            var filtre = panneau != null ? panneau.GetComponentInChildren<MeshFilter>(true) : null;
            var rendu = panneau != null ? panneau.GetComponentInChildren<MeshRenderer>(true) : null;
            if (canvas == null || filtre == null || rendu == null || filtre.sharedMesh == null) return false;

            // le collisionneur du panneau est refait à la nouvelle taille, à la fin
            var ancien = racine.Find("collider");
            // The removed collider's layer is kept so the new collider and the post pieces stay on
            // the same physics layer as the original sign.
            var calque = ancien != null ? ancien.gameObject.layer : prefab.layer;
            if (ancien != null) Object.DestroyImmediate(ancien.gameObject);

            // groupe du panneau, élevé d'un seul tenant avec son contenu agrandi
            var support = new GameObject("Panneau").transform;
            support.SetParent(racine, false);
            support.localPosition = new Vector3(0, HauteurPanneau, 0);
            support.localScale = Vector3.one * EchellePanneau;
            // With worldPositionStays false the sign and canvas keep their local offsets, so they
            // move up and scale together as one group.
            panneau.SetParent(support, false);
            canvas.SetParent(support, false);

            // les montants reprennent le maillage et le matériau du panneau
            var montants = new GameObject("Montants").transform;
            montants.SetParent(racine, false);
            var maillage = filtre.sharedMesh;
            var materiau = rendu.sharedMaterial;
            // Half the spacing between the posts; each post sits 0.06 outside it, so the post
            // centres are 1.42 apart.
            const float demiEcart = 0.65f;
            Bloc(montants, "Poteau_G", maillage, materiau, new Vector3(-demiEcart - 0.06f, 0.875f, 0), new Vector3(0.11f, 1.75f, 0.11f), calque);
            Bloc(montants, "Poteau_D", maillage, materiau, new Vector3(+demiEcart + 0.06f, 0.875f, 0), new Vector3(0.11f, 1.75f, 0.11f), calque);
            Bloc(montants, "Traverse", maillage, materiau, new Vector3(0, 0.86f, 0), new Vector3(1.4f, 0.07f, 0.07f), calque);
            // chapeau posé au sommet des montants
            Bloc(montants, "Chapeau", maillage, materiau, new Vector3(0, 1.79f, 0), new Vector3(1.66f, 0.08f, 0.28f), calque);

            // One box covers the whole assembly: 1.83 tall centred at 0.915 runs from the ground
            // up to the top of the cap (1.79 + 0.08/2).
            var supportCollider = new GameObject("collider") { layer = calque };
            supportCollider.transform.SetParent(racine, false);
            var collider = supportCollider.AddComponent<BoxCollider>();
            collider.center = new Vector3(0, 0.915f, 0);
            collider.size = new Vector3(1.66f, 1.83f, 0.28f);

            // le repère de zone du gardien, copié sur le tableau et masqué
            var repere = garde != null ? garde.transform.Find("AreaMarker") : null;
            if (repere != null)
            {
                var aperçu = Object.Instantiate(repere.gameObject, racine, false);
                aperçu.name = "AreaMarker";
                aperçu.transform.localPosition = Vector3.zero;
                aperçu.SetActive(false);
            }

            // le premier niveau de détail comprend le panneau et les montants
            var lod = prefab.GetComponent<LODGroup>();
            if (lod != null)
            {
                var niveaux = lod.GetLODs();
                if (niveaux.Length > 0)
                {
                    // Only the first detail level is rebuilt, so the board and the posts show at
                    // close range; the other levels stay as the sign set them.
                    niveaux[0].renderers = new[] { panneau, montants }.SelectMany(t => t.GetComponentsInChildren<MeshRenderer>(true)).Cast<Renderer>().ToArray();
                    lod.SetLODs(niveaux);
                    lod.RecalculateBounds();
                }
            }
            var titre = canvas.GetComponentsInChildren<TMPro.TMP_Text>(true).FirstOrDefault();
            if (titre != null)
            {
                titre.enableAutoSizing = true;
                // Auto-size can shrink the title down to a fifth of its original size but never
                // above it, so long translated titles still fit.
                titre.fontSizeMax = titre.fontSize;
                titre.fontSizeMin = titre.fontSize / 5f;
                titre.alignment = TMPro.TextAlignmentOptions.Center;
                titre.text = "<b>" + Textes.T("tableau_titre") + "</b>";
            }
            return true;
        }

        /// <summary>
        /// Stretches the shared mesh to the given world-free size and puts the centre of its bounds
        /// on the given centre, whatever the mesh's own pivot.
        /// </summary>
        private static void Bloc(Transform parent, string nom, Mesh maillage, Material materiau, Vector3 centre, Vector3 taille, int calque)
        {
            var go = new GameObject(nom) { layer = calque };
            go.transform.SetParent(parent, false);
            go.AddComponent<MeshFilter>().sharedMesh = maillage;
            go.AddComponent<MeshRenderer>().sharedMaterial = materiau;
            var b = maillage.bounds;
            // A mesh with zero thickness on any axis would divide by zero here.
            var échelle = new Vector3(taille.x / b.size.x, taille.y / b.size.y, taille.z / b.size.z);
            go.transform.localScale = échelle;
            // Example: bounds centred at (0, 0.5, 0) and a y scale of 2 shift the object down by 1
            // so its visual centre lands on the target.
            go.transform.localPosition = centre - Vector3.Scale(b.center, échelle);
        }
    }
}
