/*
 * Draws and drives an in-game window for editing the pickup rules of one Tableau, item prefab by
 * item prefab, and the radius those rules cover. Ouvrir copies the board's rules and radius into
 * the single Menu whose Awake ran. Update closes the window when its conditions fail, and
 * otherwise rebuilds the item list in Construire at most every half second. OnGUI draws that list.
 * Each click goes through Choisir or ChangerRayon, which write the copy back with
 * Tableau.Enregistrer and zero prochaineListe so the next Update rebuilds at once. Fermer clears
 * Cible and records the frame, which Bloque reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PickupRules
{
  public class Menu : MonoBehaviour
  {
    /// <summary>
    /// Set by Awake, so it holds the last Menu that woke; Ouvrir does nothing while it is null.
    /// </summary>
    private static Menu instance;
    /// <summary>
    /// Frame on which Fermer last ran. Starting at -10 keeps Bloque's frame test false from the
    /// first frame, since frameCount is never below -9.
    /// </summary>
    private static int fermeA = -10;

    /// <summary>
    /// The board being edited, or null when the window is closed; Update and OnGUI return at once
    /// while it is null.
    /// </summary>
    public static Tableau Cible { get; private set; }

    public static bool Bloque
    {
      // True while a board's window is open and for the frame after closing, so the Escape press or
      // click that closed the window is not also handled by the game in the following frame.
      get { return Cible != null || Time.frameCount <= fermeA + 1; }
    }

    /// <summary>
    /// The three rule buttons in their drawing order, each with its text key and its minimum width
    /// in 1080-line units.
    /// </summary>
    private static readonly (Regle, string, float)[] Choix =
    {
      (Regle.Normal, "etat_normal", 104f),
      (Regle.Toujours, "etat_toujours", 124f),
      (Regle.Jamais, "etat_jamais", 158f)
    };

    private void Awake()
    {
      instance = this;
    }

    /// <summary>
    /// Does nothing without an instance or with a null board. Resetting prochaineListe to 0 makes
    /// the next Update build the list straight away.
    /// </summary>
    public static void Ouvrir(Tableau t)
    {
      if (instance == null || t == null)
      {
        return;
      }

      Cible = t;
      // Edits go to a copy of the board's rules; the board only changes through Enregistrer,
      // which Choisir and ChangerRayon call after each change.
      instance.regles = new Dictionary<string, Regle>(t.Regles);
      instance.rayon = t.Rayon;
      instance.recherche = "";
      instance.defilement = Vector2.zero;
      instance.prochaineListe = 0f;
    }

    public static void Fermer()
    {
      Cible = null;
      // Recorded so that Bloque still reports true on the next frame.
      fermeA = Time.frameCount;
    }

    private void Update()
    {
      if (Cible == null)
      {
        return;
      }

      Player p = Player.m_localPlayer;
      // Closes the window when the player dies, the board is no longer valid, or the player walks
      // more than 8 units from it.
      if (p == null || p.IsDead() || !Cible.Valide || Vector3.Distance(p.transform.position, Cible.transform.position) > 8f)
      {
        Fermer();
        return;
      }

      // Uses unscaled time so the refresh keeps running when the time scale changes. Any edit sets
      // prochaineListe to 0 to force a refresh on the next frame.
      if (Time.unscaledTime >= prochaineListe)
      {
        Construire(p);
        prochaineListe = Time.unscaledTime + 0.5f;
      }
    }

    /// <summary>
    /// Rebuilt by Construire and only read by OnGUI.
    /// </summary>
    private readonly List<Section> sections = new List<Section>();
    /// <summary>
    /// The working copy of the rules. A prefab missing from it means Normal: Choisir removes keys
    /// on Normal, and Ligne falls back to Normal.
    /// </summary>
    private Dictionary<string, Regle> regles = new Dictionary<string, Regle>();
    private string recherche = "";

    /// <summary>
    /// One row of the list; Detail stays empty until Ajouter fills it.
    /// </summary>
    private class Entree
    {
      public string Prefab;
      public string Nom;
      public string NomSimple;
      public string Detail;
      public Sprite Icone;
      public bool RamasseNormalement;
    }

    private class Section
    {
      public string Titre;
      public readonly List<Entree> Entrees = new List<Entree>();
    }

    /// <summary>
    /// Returns null when there is no ObjectDB or the prefab has no ItemDrop, and callers skip such
    /// entries. NomSimple joins the localized name and the prefab name, so a search matches either
    /// one.
    /// </summary>
    private Entree Decrire(string prefab)
    {
      GameObject g = ObjectDB.instance != null ? ObjectDB.instance.GetItemPrefab(prefab) : null;
      ItemDrop d = g != null ? g.GetComponent<ItemDrop>() : null;
      if (d == null)
      {
        return null;
      }

      string nom = Localization.instance.Localize(d.m_itemData.m_shared.m_name);
      return new Entree
      {
        Prefab = prefab,
        Nom = nom,
        NomSimple = Simplifier(nom + " " + prefab),
        Icone = d.m_itemData.m_shared.m_icons != null && d.m_itemData.m_shared.m_icons.Length > 0 ? d.m_itemData.m_shared.m_icons[0] : null,
        RamasseNormalement = d.m_autoPickup
      };
    }

    /// <summary>
    /// The sections come in this order: rules already set, items on the ground, inventory, then
    /// search results. The set deja puts each prefab only in the first section that lists it, so an
    /// item with a rule that also lies nearby shows only under rules.
    /// </summary>
    private void Construire(Player p)
    {
      sections.Clear();
      HashSet<string> deja = new HashSet<string>();
      Dictionary<string, int> auSol = new Dictionary<string, int>();
      // The upright capsule reaches 1000 units above and below the board, so items on a slope or
      // below a cliff are found too; the check on the XZ plane below keeps only items within rayon
      // horizontally, the area the rules use.
      foreach (Collider c in Physics.OverlapCapsule(Cible.transform.position + Vector3.down * 1000f, Cible.transform.position + Vector3.up * 1000f, rayon, LayerMask.GetMask("item")))
      {
        ItemDrop it = c.attachedRigidbody != null ? c.attachedRigidbody.GetComponent<ItemDrop>() : null;
        if (it == null || Utils.DistanceXZ(it.transform.position, Cible.transform.position) > rayon)
        {
          continue;
        }

        // Counts are keyed by the name from Regles.NomObjet, and each drop adds at least 1. For
        // example, drops with stacks 0 and 5 give a count of 6.
        string prefab = Regles.NomObjet(it);
        int n;
        auSol.TryGetValue(prefab, out n);
        auSol[prefab] = n + Math.Max(1, it.m_itemData.m_stack);
      }

      // Puts the ground count in front of the note on normal pickup when the prefab lies nearby,
      // joined by " · ".
      string Detail(Entree e)
      {
        string d = Textes.T(e.RamasseNormalement ? "normal_oui" : "normal_non");
        int autour;
        if (auSol.TryGetValue(e.Prefab, out autour))
        {
          d = Textes.T("au_sol", autour) + " · " + d;
        }

        return d;
      }

      // Sections that end up with no entries are dropped, so OnGUI shows menu_vide only when every
      // source is empty.
      void Ajouter(string titre, IEnumerable<string> prefabs)
      {
        Section s = new Section { Titre = titre };
        foreach (string pr in prefabs)
        {
          if (!deja.Add(pr))
          {
            continue;
          }

          Entree e = Decrire(pr);
          if (e != null)
          {
            e.Detail = Detail(e);
            s.Entrees.Add(e);
          }
        }

        if (s.Entrees.Count > 0)
        {
          sections.Add(s);
        }
      }

      Ajouter(Textes.T("menu_regles"), regles.Keys.OrderBy(Tableau.NomAffiche));
      // Items on the ground are listed with the most numerous first.
      Ajouter(Textes.T("menu_sol"), auSol.OrderByDescending(kv => kv.Value).Select(kv => kv.Key));
      // Items without a drop prefab are skipped, and Distinct merges several stacks of the same
      // prefab into one row.
      Ajouter(Textes.T("menu_inventaire"), p.GetInventory().GetAllItems().Where(o => o.m_dropPrefab != null).Select(o => o.m_dropPrefab.name).Distinct().OrderBy(Tableau.NomAffiche));

      // A search runs only once the trimmed, simplified text has at least 2 characters. The
      // catalogue is built on first use and rebuilt when the language changes, because NomSimple
      // holds localized names.
      string cherche = Simplifier(recherche.Trim());
      if (cherche.Length >= 2)
      {
        if (catalogue == null || langueCatalogue != Localization.instance.GetSelectedLanguage())
        {
          Cataloguer();
        }

        // Take(40) applies before Ajouter drops prefabs already listed, so fewer than 40 results
        // can show.
        Ajouter(Textes.T("menu_resultats"), catalogue.Where(e => e.NomSimple.Contains(cherche)).Take(40).Select(e => e.Prefab));
      }
    }

    // On retrouve les objets par le nom affiché dans la langue du joueur, et par le prefab.
    private List<Entree> catalogue;
    private string langueCatalogue;

    /// <summary>
    /// Keeps items that have an icon and a localized name not starting with "$", and drops prefab
    /// names containing "attack". Only the first entry for each prefab is kept, and the list is
    /// sorted by localized name.
    /// </summary>
    private void Cataloguer()
    {
      langueCatalogue = Localization.instance.GetSelectedLanguage();
      catalogue = ObjectDB.instance.m_items
        .Where(g => g != null && g.GetComponent<ItemDrop>() != null)
        .Select(g => Decrire(g.name)).Where(e => e != null && e.Icone != null && !e.Nom.StartsWith("$") && !e.Prefab.ToLowerInvariant().Contains("attack"))
        .GroupBy(e => e.Prefab).Select(g => g.First())
        .OrderBy(e => e.Nom).ToList();
    }

    /// <summary>
    /// Lowercases the text, splits accented letters in FormD and drops the combining marks, so
    /// "Épée" becomes "epee". Null gives an empty string.
    /// </summary>
    private static string Simplifier(string s)
    {
      System.Text.StringBuilder b = new System.Text.StringBuilder();
      string formDecompose = (s ?? "").ToLowerInvariant().Normalize(System.Text.NormalizationForm.FormD);
      foreach (char c in formDecompose)
      {
        if (System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c) != System.Globalization.UnicodeCategory.NonSpacingMark)
        {
          b.Append(c);
        }
      }

      return b.ToString();
    }

    /// <summary>
    /// Normal removes the key instead of storing it, in line with the missing-means-Normal rule of
    /// regles.
    /// </summary>
    private void Choisir(string prefab, Regle r)
    {
      if (r == Regle.Normal)
      {
        regles.Remove(prefab);
      }
      else
      {
        regles[prefab] = r;
      }

      Cible.Enregistrer(regles, rayon);
      prochaineListe = 0f;
    }

    private void ChangerRayon(float delta)
    {
      // Rounds to a multiple of 5, then clamps between 5 and Plugin.RayonMax. For example, with
      // rayon 12, "+" gives 17/5 = 3.4, rounded to 3, so 15; "−" gives 7/5 = 1.4, rounded to 1, so
      // 5.
      rayon = Mathf.Clamp(Mathf.Round((rayon + delta) / 5f) * 5f, 5f, Plugin.RayonMax.Value);
      Cible.Enregistrer(regles, rayon);
      prochaineListe = 0f;
    }

    private float rayon;
    private Vector2 defilement;
    private float prochaineListe;

    private void OnGUI()
    {
      if (Cible == null)
      {
        return;
      }

      UnityEngine.Event ev = UnityEngine.Event.current;
      // Escape is handled before any drawing, and Use marks the event as handled.
      if (ev.type == EventType.KeyDown && ev.keyCode == KeyCode.Escape)
      {
        Fermer();
        ev.Use();
        return;
      }

      Styles();

      // All layout is in units of a 1080-line screen. At 720 lines ech is 0.667, and at 1440 lines
      // it is 1.333. It never goes below 0.6, so the window can overflow a very short screen.
      float ech = Mathf.Max(0.6f, Screen.height / 1080f);
      Matrix4x4 sauve = GUI.matrix;
      GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(ech, ech, 1f));
      // The window is at most 900 by 900 units and leaves margins of 20 units on each side and 30
      // units top and bottom, centred on the screen.
      float largeur = Mathf.Min(900f, Screen.width / ech - 40f);
      float hauteur = Mathf.Min(900f, Screen.height / ech - 60f);
      Rect r = new Rect((Screen.width / ech - largeur) / 2f, (Screen.height / ech - hauteur) / 2f, largeur, hauteur);

      GUI.Box(r, GUIContent.none, cadre);
      GUILayout.BeginArea(new Rect(r.x + 28f, r.y + 20f, largeur - 56f, hauteur - 48f));

      GUILayout.Label(Textes.T("menu_titre"), titre);
      GUILayout.Label(Textes.T("menu_aide"), petit);
      GUILayout.Space(8f);

      GUILayout.BeginHorizontal();
      GUILayout.Label(Textes.T("menu_zone", Mathf.RoundToInt(rayon)), texte, GUILayout.Height(40f));
      GUILayout.FlexibleSpace();
      if (GUILayout.Button("−", bouton, GUILayout.Width(48f), GUILayout.Height(38f)))
      {
        ChangerRayon(-5f);
      }

      if (GUILayout.Button("+", bouton, GUILayout.Width(48f), GUILayout.Height(38f)))
      {
        ChangerRayon(5f);
      }

      GUILayout.EndHorizontal();

      GUILayout.BeginHorizontal();
      string libelle = Textes.T("menu_recherche");
      GUILayout.Label(libelle, texte, GUILayout.Width(Largeur(texte, libelle, 200f)), GUILayout.Height(40f));
      // Input is capped at 40 characters, and any change schedules an immediate rebuild.
      string nouvelle = GUILayout.TextField(recherche, 40, champ, GUILayout.Height(38f));
      if (nouvelle != recherche)
      {
        recherche = nouvelle;
        prochaineListe = 0f;
      }

      GUILayout.EndHorizontal();
      GUILayout.Space(6f);

      // The inner area width less the width kept for the always-shown vertical scrollbar, so rows
      // never cause horizontal scrolling.
      float largeurLigne = largeur - 56f - BarreDefilement;
      defilement = GUILayout.BeginScrollView(defilement, false, true, GUIStyle.none, GUI.skin.verticalScrollbar, GUILayout.ExpandHeight(true));
      GUILayout.BeginVertical(GUILayout.Width(largeurLigne));
      if (sections.Count == 0)
      {
        GUILayout.Label(Textes.T("menu_vide"), petit);
      }

      foreach (Section s in sections)
      {
        GUILayout.Label(s.Titre, entete);
        foreach (Entree e in s.Entrees)
        {
          Ligne(e, largeurLigne);
        }

        GUILayout.Space(6f);
      }

      GUILayout.EndVertical();
      GUILayout.EndScrollView();
      GUILayout.Space(6f);

      GUILayout.BeginHorizontal();
      GUILayout.Label(Textes.T("menu_echap"), petit, GUILayout.Height(40f));
      GUILayout.FlexibleSpace();
      string fermer = Textes.T("menu_fermer");
      if (GUILayout.Button(fermer, bouton, GUILayout.Width(Largeur(bouton, fermer, 170f)), GUILayout.Height(40f)))
      {
        Fermer();
      }

      GUILayout.EndHorizontal();

      GUILayout.EndArea();
      // Restores the saved matrix so that later IMGUI drawing is not scaled.
      GUI.matrix = sauve;
    }

    private const float BarreDefilement = 26f;

    /// <summary>
    /// Sums the width of the three buttons, each at least its minimum plus its margins. The text
    /// column gets what is left after padding, the 46-unit icon, the 10-unit gap and 8 units of
    /// slack, with a floor of 80.
    /// </summary>
    private void Ligne(Entree e, float largeurLigne)
    {
      float boutons = 0f;
      foreach ((_, string libelle, float largeurMin) in Choix)
      {
        boutons += Largeur(bouton, Textes.T(libelle), largeurMin) + bouton.margin.horizontal;
      }

      float place = Mathf.Max(80f, largeurLigne - ligne.padding.horizontal - 46f - 10f - boutons - 8f);
      GUILayout.BeginHorizontal(ligne, GUILayout.Width(largeurLigne), GUILayout.Height(56f));
      DessinerIcone(GUILayoutUtility.GetRect(46f, 46f, GUILayout.Width(46f), GUILayout.Height(46f)), e.Icone);
      GUILayout.Space(10f);
      GUILayout.BeginVertical(GUILayout.Width(place));
      GUILayout.Label(e.Nom, texte, GUILayout.Width(place));
      GUILayout.Label(e.Detail, petit, GUILayout.Width(place));
      GUILayout.EndVertical();
      GUILayout.FlexibleSpace();
      // A missing key counts as Normal, which highlights the Normal button.
      Regle actuelle = regles.TryGetValue(e.Prefab, out Regle r) ? r : Regle.Normal;
      foreach ((Regle choix, string libelle, float largeurMin) in Choix)
      {
        // Clicking the button already active changes nothing and does not save.
        if (GUILayout.Button(Textes.T(libelle), choix == actuelle ? boutonActif : bouton, GUILayout.Width(Largeur(bouton, Textes.T(libelle), largeurMin)), GUILayout.Height(40f)) && choix != actuelle)
        {
          Choisir(e.Prefab, choix);
        }
      }

      GUILayout.EndHorizontal();
    }

    // On ne dessine que la case du sprite dans sa texture, d’après les bornes de ses uv.
    private static void DessinerIcone(Rect place, Sprite icone)
    {
      // Drawing happens only on Repaint; layout and input events leave the reserved rect empty.
      if (icone == null || icone.texture == null || Event.current.type != EventType.Repaint)
      {
        return;
      }

      Vector2[] uv = icone.uv;
      if (uv == null || uv.Length == 0)
      {
        return;
      }

      float xMin = uv.Min(u => u.x), xMax = uv.Max(u => u.x);
      float yMin = uv.Min(u => u.y), yMax = uv.Max(u => u.y);
      GUI.DrawTextureWithTexCoords(place, icone.texture, new Rect(xMin, yMin, xMax - xMin, yMax - yMin));
    }

    /// <summary>
    /// Built by Styles and rebuilt only when the game language changes.
    /// </summary>
    private GUIStyle cadre, titre, texte, petit, entete, bouton, boutonActif, champ, ligne;
    private string stylesLangue;

    /// <summary>
    /// Languages whose text calls for a font other than the game's default ones, mapped to the font
    /// name Police looks up.
    /// </summary>
    private static readonly Dictionary<string, string> PolicesParLangue = new Dictionary<string, string>
    {
      ["Chinese"] = "NotoSansSC-Regular",
      ["Chinese_Trad"] = "NotoSansSC-Regular",
      ["Japanese"] = "NotoSansJP-Regular",
      ["Korean"] = "NotoSansKR-Regular",
      ["Hindi"] = "NotoSansDevanagari-Regular",
      ["Thai"] = "NotoSansThai-Regular",
      ["Georgian"] = "NotoSansGeorgian-Regular",
      ["Greek"] = "NotoSans-Regular",
      ["Macedonian"] = "NotoSans-Regular",
      ["Polish"] = "NotoSans-Regular",
      ["Czech"] = "NotoSans-Regular",
      ["Slovak"] = "NotoSans-Regular",
      ["Turkish"] = "NotoSans-Regular",
      ["Romanian"] = "NotoSans-Regular",
      ["Lithuanian"] = "NotoSans-Regular",
      ["Latvian"] = "NotoSans-Regular",
      ["Hungarian"] = "NotoSans-Regular",
      ["Croatian"] = "NotoSans-Regular",
      ["Serbian"] = "NotoSans-Regular"
    };

    /// <summary>
    /// Called on every OnGUI, but returns unless Traductions.LangueDuJeu differs from the language
    /// of the last build. For a mapped language whose font is found, that one font replaces all
    /// three, and FontStyle.Bold gives titles weight. Every rebuild creates new textures through
    /// Cadre and Uni.
    /// </summary>
    private void Styles()
    {
      string langue = Traductions.LangueDuJeu;
      if (stylesLangue == langue)
      {
        return;
      }

      stylesLangue = langue;
      // Polices du jeu ; pour les langues qui en demandent une autre, voir PolicesParLangue.
      Font grasse = Police("AveriaSerifLibre-Bold"), corps = Police("AveriaSerifLibre-Regular") ?? grasse;
      Font titreJeu = Police("Norsebold") ?? grasse;
      FontStyle gras = FontStyle.Normal;
      if (PolicesParLangue.TryGetValue(langue, out string nomPolice) && Police(nomPolice) is Font locale)
      {
        titreJeu = corps = grasse = locale;
        gras = FontStyle.Bold;
      }

      Color or = new Color(0.86f, 0.69f, 0.30f), orClair = new Color(1f, 0.86f, 0.52f), sable = new Color(0.93f, 0.89f, 0.8f);
      cadre = new GUIStyle
      {
        normal = { background = Cadre(new Color(0.035f, 0.032f, 0.03f, 0.97f), or, 3) },
        border = new RectOffset(6, 6, 6, 6)
      };
      titre = new GUIStyle
      {
        font = titreJeu, fontSize = 40, fontStyle = gras, alignment = TextAnchor.MiddleCenter, normal = { textColor = or }, margin = new RectOffset(0, 0, 0, 6)
      };
      texte = new GUIStyle
      {
        font = grasse, fontSize = 22, alignment = TextAnchor.MiddleLeft, normal = { textColor = sable }, wordWrap = false, clipping = TextClipping.Clip
      };
      petit = new GUIStyle
      {
        font = corps, fontSize = 17, alignment = TextAnchor.MiddleLeft, normal = { textColor = new Color(0.72f, 0.67f, 0.58f) }, wordWrap = true, clipping = TextClipping.Clip
      };
      entete = new GUIStyle
      {
        font = grasse, fontSize = 21, normal = { textColor = or }, margin = new RectOffset(0, 0, 10, 4), border = new RectOffset(0, 0, 0, 2), padding = new RectOffset(2, 2, 2, 6)
      };
      bouton = new GUIStyle
      {
        font = grasse, fontSize = 18, alignment = TextAnchor.MiddleCenter, margin = new RectOffset(4, 4, 4, 4),
        normal = { background = Cadre(new Color(0.09f, 0.08f, 0.07f, 1f), new Color(0.5f, 0.4f, 0.18f), 1), textColor = or },
        hover = { background = Cadre(new Color(0.16f, 0.13f, 0.09f, 1f), or, 1), textColor = orClair },
        active = { background = Cadre(new Color(0.26f, 0.2f, 0.1f, 1f), orClair, 1), textColor = orClair },
        border = new RectOffset(3, 3, 3, 3)
      };
      boutonActif = new GUIStyle(bouton)
      {
        normal = { background = Cadre(or, orClair, 1), textColor = new Color(0.08f, 0.06f, 0.03f) },
        hover = { background = Cadre(orClair, orClair, 1), textColor = new Color(0.08f, 0.06f, 0.03f) }
      };
      champ = new GUIStyle
      {
        font = corps, fontSize = 20, alignment = TextAnchor.MiddleLeft, padding = new RectOffset(10, 10, 6, 6),
        normal = { background = Cadre(new Color(0.06f, 0.055f, 0.05f, 1f), new Color(0.5f, 0.4f, 0.18f), 1), textColor = sable },
        focused = { background = Cadre(new Color(0.08f, 0.07f, 0.06f, 1f), or, 1), textColor = Color.white },
        border = new RectOffset(3, 3, 3, 3)
      };
      ligne = new GUIStyle { normal = { background = Uni(new Color(1f, 0.9f, 0.6f, 0.035f)) }, margin = new RectOffset(0, 0, 2, 2), padding = new RectOffset(6, 6, 4, 4) };
    }

    /// <summary>
    /// Looks first for a loaded Font with this exact name. Otherwise it takes the source font of
    /// the first TextMeshPro font asset whose name starts with it, ignoring case. Returns null if
    /// neither is found.
    /// </summary>
    private static Font Police(string nom)
    {
      Font trouvee = Resources.FindObjectsOfTypeAll<Font>().FirstOrDefault(p => p.name == nom);
      if (trouvee != null)
      {
        return trouvee;
      }

      // Sinon, on prend la police source d’une police TextMeshPro dont le nom commence pareil.
      TMPro.TMP_FontAsset source = Resources.FindObjectsOfTypeAll<TMPro.TMP_FontAsset>()
        .FirstOrDefault(p => p != null && p.name.StartsWith(nom, StringComparison.OrdinalIgnoreCase) && p.sourceFontFile != null);
      return source == null ? null : source.sourceFontFile;
    }

    private static float Largeur(GUIStyle style, string texte, float minimum)
    {
      // The text width plus 24 units of padding, but never less than the minimum given.
      return Mathf.Max(minimum, style.CalcSize(new GUIContent(texte)).x + 24f);
    }

    private static Texture2D Uni(Color c)
    {
      // HideAndDontSave keeps the texture out of the hierarchy and stops scene unloads from
      // destroying it.
      Texture2D t = new Texture2D(1, 1) { hideFlags = HideFlags.HideAndDontSave };
      t.SetPixel(0, 0, c);
      t.Apply();
      return t;
    }

    // Un fond entouré d’une bordure, qu’un GUIStyle étire.
    private static Texture2D Cadre(Color fond, Color bord, int epaisseur)
    {
      // A 12-pixel square where every pixel within epaisseur of any edge takes the border color.
      // Point filtering keeps that edge sharp when the style's border setting stretches only the
      // middle.
      const int taille = 12;
      Texture2D t = new Texture2D(taille, taille) { hideFlags = HideFlags.HideAndDontSave, filterMode = FilterMode.Point };
      for (int y = 0; y < taille; y++)
        for (int x = 0; x < taille; x++)
        {
          t.SetPixel(x, y, x < epaisseur || y < epaisseur || x >= taille - epaisseur || y >= taille - epaisseur ? bord : fond);
        }

      t.Apply();
      return t;
    }
  }
}
