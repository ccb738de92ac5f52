/*
 * Builds item icons by copying the given transforms under a temporary root far below the world,
 * moving every copy onto layer 31, lighting them with two directional lights that reach only that
 * layer, and framing them with an orthographic camera fitted to their bounding box.
 * EclairageNeutre saves the ambient settings, fog and several global shader values in its
 * constructor, overrides them, and writes them back in Dispose, so it wraps only the two renders.
 * Rendre renders the same view on black and then on white and derives each pixel's alpha from the
 * difference; Icone wraps that texture in a sprite. The finally block releases the render texture
 * and destroys every temporary object whether the method returns a texture, returns null or
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;
using Object = UnityEngine.Object;

namespace PickupRules
{
    // Éclairage neutre le temps de la photo : ambiance plate, sans brouillard, soleil fixe, et les autres
    // lumières de la scène n'éclairent plus le calque photographié. Tout est remis en place à la fin.
    internal sealed class EclairageNeutre : System.IDisposable
    {
        /// <summary>
        /// Property IDs are looked up once; the constructor saves these globals, overwrites them,
        /// and Dispose writes them back.
        /// </summary>
        private static readonly int SunColor = Shader.PropertyToID("_SunColor");
        private static readonly int AmbientColor = Shader.PropertyToID("_AmbientColor");
        private static readonly int SunFogColor = Shader.PropertyToID("_SunFogColor");
        private static readonly int SunDir = Shader.PropertyToID("_SunDir");
        private static readonly int Wet = Shader.PropertyToID("_Wet");
        /// <summary>
        /// The same grey serves as the flat ambient light and as the shader ambient and fog colors,
        /// so every side of the copies gets the same fill.
        /// </summary>
        public static readonly Color Ambiance = new Color(0.6f, 0.6f, 0.6f);

        /// <summary>
        /// Values captured before the override, restored one for one in Dispose.
        /// </summary>
        private readonly AmbientMode mode;
        private readonly Color ambiance, soleil, ambianceShader, brumeSoleil;
        private readonly float intensite, mouille;
        private readonly bool brouillard;
        private readonly Vector4 direction;
        /// <summary>
        /// Only the lights whose mask was actually changed, each with its original mask, so Dispose
        /// touches nothing else.
        /// </summary>
        private readonly List<KeyValuePair<Light, int>> lumieres = new List<KeyValuePair<Light, int>>();

        /// <summary>
        /// calque is a layer index from 0 to 31; the lights in miennes keep their masks so they can
        /// still light that layer.
        /// </summary>
        public EclairageNeutre(int calque, Vector3 versLeSoleil, params Light[] miennes)
        {
            mode = RenderSettings.ambientMode;
            ambiance = RenderSettings.ambientLight;
            intensite = RenderSettings.ambientIntensity;
            brouillard = RenderSettings.fog;
            soleil = Shader.GetGlobalColor(SunColor);
            ambianceShader = Shader.GetGlobalColor(AmbientColor);
            brumeSoleil = Shader.GetGlobalColor(SunFogColor);
            direction = Shader.GetGlobalVector(SunDir);
            mouille = Shader.GetGlobalFloat(Wet);

            RenderSettings.ambientMode = AmbientMode.Flat;
            RenderSettings.ambientLight = Ambiance;
            RenderSettings.ambientIntensity = 1f;
            RenderSettings.fog = false;
            Shader.SetGlobalColor(SunColor, new Color(1.05f, 1.02f, 0.97f));
            Shader.SetGlobalColor(AmbientColor, Ambiance);
            Shader.SetGlobalColor(SunFogColor, Ambiance);
            // The direction is normalized, so any length passed in gives the same sun; w is 0.
            Shader.SetGlobalVector(SunDir, new Vector4(versLeSoleil.normalized.x, versLeSoleil.normalized.y, versLeSoleil.normalized.z, 0));
            Shader.SetGlobalFloat(Wet, 0f);

            foreach (var source in Object.FindObjectsByType<Light>(FindObjectsSortMode.None))
            {
                // Lights that already ignore the layer are skipped. With calque 31 the bit is the
                // sign bit: a mask of -1 (every layer) passes the test and becomes int.MaxValue
                // after the line below, every layer but 31.
                if (miennes.Contains(source) || (source.cullingMask & (1 << calque)) == 0) continue;
                lumieres.Add(new KeyValuePair<Light, int>(source, source.cullingMask));
                source.cullingMask &= ~(1 << calque);
            }
        }

        public void Dispose()
        {
            RenderSettings.ambientMode = mode;
            RenderSettings.ambientLight = ambiance;
            RenderSettings.ambientIntensity = intensite;
            RenderSettings.fog = brouillard;
            Shader.SetGlobalColor(SunColor, soleil);
            Shader.SetGlobalColor(AmbientColor, ambianceShader);
            Shader.SetGlobalColor(SunFogColor, brumeSoleil);
            Shader.SetGlobalVector(SunDir, direction);
            Shader.SetGlobalFloat(Wet, mouille);
            // A light destroyed in the meantime compares equal to null in Unity and is skipped
            // rather than throwing.
            foreach (var lumiere in lumieres) if (lumiere.Key != null) lumiere.Key.cullingMask = lumiere.Value;
        }
    }

    // Photographie des copies des pièces, loin sous le monde, sur fond noir puis blanc : leur différence donne
    // la transparence de chaque pixel. Les pièces d'origine ne sont jamais déplacées.
    public static class Photo
    {
        /// <summary>
        /// Every copy is moved onto this layer so the camera and both photo lights, masked to it,
        /// see nothing else.
        /// </summary>
        private const int Calque = 31;     // calque réservé à la photo

        // Une icône de pièce, tirée de la photo
        public static Sprite Icone(IEnumerable<Transform> parties, Vector3 directionVue, int taille, float cadrage)
        {
            var t = Rendre(parties, directionVue, taille, cadrage);
            // Pivot at the center, 100 pixels per unit.
            return t == null ? null : Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f), 100f);
        }

        /// <summary>
        /// Returns null when no renderer is found, when the silhouette is nearly empty, or on any
        /// exception. taille is the side of the square texture in pixels; cadrage scales the framed
        /// area, so 1.04 leaves a 4% margin.
        /// </summary>
        public static Texture2D Rendre(IEnumerable<Transform> parties, Vector3 directionVue, int taille, float cadrage)
        {
            GameObject decor = null, camera = null, lampe = null, appoint = null;
            RenderTexture rt = null;
            try
            {
                decor = new GameObject("PickupRules_Photo");
                // With worldPositionStays false, each copy keeps its local placement relative to
                // this root, so the parts stay arranged as they were but 4000 units down.
                decor.transform.position = new Vector3(0, -4000, 0);
                foreach (var partie in parties.Where(p => p != null))
                {
                    var copie = Object.Instantiate(partie.gameObject, decor.transform, false);
                    // A copy of an inactive part is switched on so its renderers are drawn.
                    copie.SetActive(true);
                }
                foreach (var transform in decor.GetComponentsInChildren<Transform>(true)) transform.gameObject.layer = Calque;
                var rendus = decor.GetComponentsInChildren<Renderer>(true);
                // Nothing to frame; the finally block still destroys the root.
                if (rendus.Length == 0) return null;

                // The box starts from the first renderer's bounds; a default Bounds would sit at
                // the world origin and stretch the box up to it.
                var boite = rendus[0].bounds;
                foreach (var rendu in rendus) boite.Encapsulate(rendu.bounds);

                lampe = new GameObject("PickupRules_PhotoLumiere");
                var dessus = lampe.AddComponent<Light>();
                dessus.type = LightType.Directional;
                dessus.intensity = 1.25f;
                // Only the bit of Calque is set; the camera and both lights use this mask.
                dessus.cullingMask = 1 << Calque;       // seul le bit du calque 31 : elle n'éclaire que ce calque-là
                lampe.transform.rotation = Quaternion.LookRotation(-directionVue + Vector3.down * 1.2f + Vector3.left * 0.6f);

                // lueur venue de l'autre côté, pour que le dos des pièces n'apparaisse pas noir sur l'icône
                appoint = new GameObject("PickupRules_PhotoAppoint");
                var face = appoint.AddComponent<Light>();
                face.type = LightType.Directional;
                face.intensity = 0.55f;
                face.cullingMask = 1 << Calque;
                // Aimed roughly opposite the main lamp, slightly downward.
                appoint.transform.rotation = Quaternion.LookRotation(directionVue + Vector3.down * 0.3f);

                camera = new GameObject("PickupRules_PhotoCamera");
                var cam = camera.AddComponent<Camera>();
                // Disabled so it draws only on the explicit Render calls.
                cam.enabled = false;
                cam.cullingMask = 1 << Calque;
                cam.clearFlags = CameraClearFlags.SolidColor;
                cam.orthographic = true;
                cam.renderingPath = RenderingPath.Forward;
                cam.allowHDR = false;
                cam.allowMSAA = false;
                cam.nearClipPlane = 0.01f;
                cam.farClipPlane = 30f;
                // Six units back from the box center along the view direction; with a far plane of
                // 30, geometry up to 24 units behind the center stays in range.
                camera.transform.position = boite.center + directionVue.normalized * 6f;
                camera.transform.LookAt(boite.center);

                // cadrage sur les huit coins de la boîte englobante, vus depuis la caméra
                float minX = float.MaxValue, maxX = float.MinValue, minY = float.MaxValue, maxY = float.MinValue;
                for (int i = 0; i < 8; i++)
                {
                    // The three low bits of i pick min or max per axis: i = 5 (binary 101) gives
                    // max.x, min.y, max.z.
                    var angle = new Vector3((i & 1) == 0 ? boite.min.x : boite.max.x, (i & 2) == 0 ? boite.min.y : boite.max.y, (i & 4) == 0 ? boite.min.z : boite.max.z);
                    var local = camera.transform.InverseTransformPoint(angle);
                    minX = Mathf.Min(minX, local.x); maxX = Mathf.Max(maxX, local.x);
                    minY = Mathf.Min(minY, local.y); maxY = Mathf.Max(maxY, local.y);
                }
                // Shifts the camera sideways so the midpoint of the projected corners lands in the
                // middle of the image.
                camera.transform.position += camera.transform.right * ((minX + maxX) / 2) + camera.transform.up * ((minY + maxY) / 2);
                // orthographicSize is half the visible height; on a square target the larger span
                // keeps both axes in frame. Example: spans of 1.4 wide and 2.0 high with cadrage
                // 1.04 give 1.04, so 2.08 units visible in each direction.
                cam.orthographicSize = (Mathf.Max(maxY - minY, maxX - minX) / 2) * cadrage;

                // Square, 8 bits per channel, 24-bit depth; released in the finally block even on
                // an early return.
                rt = RenderTexture.GetTemporary(taille, taille, 24, RenderTextureFormat.ARGB32);
                rt.antiAliasing = 1;
                cam.targetTexture = rt;

                // les deux passes se font sous le même éclairage neutre
                Color32[] surNoir, surBlanc;
                // The photo's own lights are passed in so they keep lighting layer 31, and the
                // shader sun is pointed back toward the main lamp.
                using (new EclairageNeutre(Calque, -lampe.transform.forward, dessus, face))
                {
                    surNoir = Rendu(cam, rt, Color.black, taille);
                    surBlanc = Rendu(cam, rt, Color.white, taille);
                }
                cam.targetTexture = null;

                var pixels = new Color32[surNoir.Length];
                int objet = 0;
                for (int i = 0; i < pixels.Length; i++)
                {
                    // Average brightening between the black and white renders: an opaque pixel
                    // looks the same on both (0, alpha 1), an empty one goes from 0 to 255 (alpha
                    // 0), half coverage gives about 128 (alpha about 0.5).
                    int ecart = ((surBlanc[i].r - surNoir[i].r) + (surBlanc[i].g - surNoir[i].g) + (surBlanc[i].b - surNoir[i].b)) / 3;
                    float alpha = Mathf.Clamp01(1f - ecart / 255f);
                    // Below 0.02, about 5 levels out of 255, the pixel is treated as background
                    // and left fully transparent.
                    if (alpha < 0.02f) { pixels[i] = new Color32(0, 0, 0, 0); continue; }
                    objet++;
                    // la couleur rendue sur fond noir, rendue à sa pleine valeur par l'alpha
                    pixels[i] = new Color32(
                        (byte)Mathf.Min(255, surNoir[i].r / alpha), (byte)Mathf.Min(255, surNoir[i].g / alpha),
                        (byte)Mathf.Min(255, surNoir[i].b / alpha), (byte)(alpha * 255));
                }
                // Integer division: for 128 pixels, fewer than 16384 / 40 = 409 visible pixels
                // yields no icon.
                if (objet < taille * taille / 40) return null;   // silhouette quasi vide

                var t = new Texture2D(taille, taille, TextureFormat.RGBA32, false) { name = "PickupRules_Icone" };
                t.SetPixels32(pixels);
                t.Apply();
                return t;
            }
            catch (Exception e)
            {
                // Journal is assigned in Plugin.Awake; the null-conditional call skips logging
                // before that.
                Plugin.Journal?.LogWarning(Textes.T("journal_icone", e.Message));
                return null;
            }
            finally
            {
                if (rt != null) RenderTexture.ReleaseTemporary(rt);
                foreach (var go in new[] { decor, camera, lampe, appoint })
                    if (go != null) Object.DestroyImmediate(go);
            }
        }

        /// <summary>
        /// Renders once over the given background, copies the active render texture into a
        /// temporary texture, clears the active target and destroys the copy, returning only its
        /// pixels.
        /// </summary>
        private static Color32[] Rendu(Camera c, RenderTexture rt, Color fond, int taille)
        {
            c.backgroundColor = fond;
            c.Render();
            RenderTexture.active = rt;
            var image = new Texture2D(taille, taille, TextureFormat.RGBA32, false);
            image.ReadPixels(new Rect(0, 0, taille, taille), 0, 0);
            image.Apply();
            RenderTexture.active = null;
            var pixels = image.GetPixels32();
            Object.DestroyImmediate(image);
            return pixels;
        }
    }
}
