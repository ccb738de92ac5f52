/*
 * Checks Photo.Icone, which renders a set of transforms from a given direction into a square
 * sprite, and the build icon the plugin makes with it. The icon must be a flat wood-coloured
 * silhouette on a fully transparent background. Empty, too small or failing input must give null,
 * and a failure must log a warning. Rendering must also put back every global lighting, fog,
 * shader and light setting it touches, and leave no temporary objects or render textures behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;
using Xunit;
using Object = UnityEngine.Object;

namespace PickupRules.Tests
{
    [Collection("Jeu")]
    public class PhotoTests
    {
        public PhotoTests() => World.Load();

        /// <summary>
        /// The two children of the placed board that make up its visible shape.
        /// </summary>
        private static Transform[] Parties(GameObject piece) => new[] { piece.transform.Find("Panneau"), piece.transform.Find("Montants") };

        [Fact]
        public void LIconeEstLaPhotoDuTableau()
        {
            var icone = Plugin.Prefab.GetComponent<Piece>().m_icon;
            Assert.NotSame(ZNetScene.instance.GetPrefab("sign").GetComponent<Piece>().m_icon, icone);
            Assert.Equal((128, 128), (icone.texture.width, icone.texture.height));
            var pixels = icone.texture.GetPixels32();
            // Every opaque pixel must match this material colour exactly, so the icon has no
            // shading.
            Color32 bois = Plugin.Prefab.GetComponentInChildren<MeshRenderer>(true).sharedMaterial.color;
            var opaques = pixels.Where(p => p.a == 255).ToArray();
            // More than 128*128/40 = 409 opaque pixels, the same 2.5 % floor that the small-cube
            // case falls under.
            Assert.True(opaques.Length > 128 * 128 / 40);
            Assert.All(opaques, p => Assert.Equal((bois.r, bois.g, bois.b), (p.r, p.g, p.b)));
            // Alpha is only ever 0 or 255, with no soft edges, and the corner pixel is background.
            Assert.All(pixels.Where(p => p.a != 255), p => Assert.Equal(0, p.a));
            Assert.Equal(0, pixels[0].a);
        }

        private static Transform Cube(Vector3 position, float taille)
        {
            var go = new GameObject("Cube");
            go.transform.position = position;
            go.transform.localScale = Vector3.one * taille;
            // The mesh carries only bounds, a unit box, scaled by taille.
            go.AddComponent<MeshFilter>().sharedMesh = new Mesh { bounds = new Bounds(Vector3.zero, Vector3.one) };
            go.AddComponent<MeshRenderer>().sharedMaterial = new Material();
            return go.transform;
        }

        /// <summary>
        /// Yields one cube and then throws while enumerated, so Icone fails partway through reading
        /// its input.
        /// </summary>
        private static IEnumerable<Transform> EnPanne()
        {
            yield return Cube(Vector3.zero, 1f);
            throw new InvalidOperationException("panne");
        }

        [Fact]
        public void SansPhotoPasDIcone()
        {
            // A transform with no renderer gives nothing to draw.
            Assert.Null(Photo.Icone(new[] { new GameObject("Vide").transform }, Vector3.forward, 128, 1.04f));
            // deux petits cubes éloignés couvrent moins de 2,5 % de l'image
            Assert.Null(Photo.Icone(new[] { Cube(Vector3.zero, 0.05f), Cube(new Vector3(10, 10, 0), 0.05f) }, Vector3.forward, 128, 1.04f));
            Assert.NotNull(Photo.Icone(new[] { Cube(Vector3.zero, 1f) }, Vector3.forward, 128, 1.04f));
            // The exception is caught, Icone returns null, and the message is logged as a warning.
            Assert.Null(Photo.Icone(EnPanne(), Vector3.forward, 128, 1.04f));
            Assert.Contains("[Warning:AutoPickupRules] Could not draw the icon: panne", Chargeur.Journal.ToString());
        }

        [Fact]
        public void LaPhotoRemetToutEnPlace()
        {
            RenderSettings.ambientMode = AmbientMode.Trilight;
            RenderSettings.ambientLight = new Color(0.1f, 0.2f, 0.3f);
            RenderSettings.ambientIntensity = 0.7f;
            RenderSettings.fog = true;
            var couleurs = new[] { "_SunColor", "_AmbientColor", "_SunFogColor" }.Select(Shader.PropertyToID).ToArray();
            // Dividing the property id by 100 gives each colour a different blue component, so a
            // swapped restore would fail.
            foreach (var id in couleurs) Shader.SetGlobalColor(id, new Color(0.4f, 0.5f, id / 100f));
            Shader.SetGlobalVector(Shader.PropertyToID("_SunDir"), new Vector4(0, -1, 0, 0));
            Shader.SetGlobalFloat(Shader.PropertyToID("_Wet"), 0.8f);
            var soleil = Object.FindObjectsByType<Light>(FindObjectsSortMode.None).Single();
            var lampe = new GameObject("Lampe").AddComponent<Light>();
            // The sun keeps its mask of -1 and this extra light keeps 1; both must be unchanged
            // after rendering.
            lampe.cullingMask = 1;

            Assert.NotNull(Photo.Icone(Parties(Plugin.Prefab), new Vector3(0.75f, 0.35f, 1.6f), 128, 1.04f));

            Assert.Equal((AmbientMode.Trilight, new Color(0.1f, 0.2f, 0.3f), 0.7f, true), (RenderSettings.ambientMode, RenderSettings.ambientLight, RenderSettings.ambientIntensity, RenderSettings.fog));
            foreach (var id in couleurs) Assert.Equal(new Color(0.4f, 0.5f, id / 100f), Shader.GetGlobalColor(id));
            Assert.Equal(new Vector4(0, -1, 0, 0), Shader.GetGlobalVector(Shader.PropertyToID("_SunDir")));
            Assert.Equal(0.8f, Shader.GetGlobalFloat(Shader.PropertyToID("_Wet")));
            Assert.Equal((-1, 1), (soleil.cullingMask, lampe.cullingMask));
            // No temporary PickupRules_Photo objects or render textures remain, and the active
            // render target is cleared.
            Assert.DoesNotContain(Resources.FindObjectsOfTypeAll<GameObject>(), g => g.name.StartsWith("PickupRules_Photo"));
            Assert.Empty(Resources.FindObjectsOfTypeAll<RenderTexture>());
            Assert.Null(RenderTexture.active);
        }
    }
}
