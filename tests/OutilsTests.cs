using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace PickupRules.Tests
{
    /// <summary>What the game does for a player in the tests: boards and items placed in the world, frames run.</summary>
    internal static class Outils
    {
        public static Tableau Poser(Vector3 position) =>
            Object.Instantiate(ZNetScene.instance.GetPrefab(Plugin.NomPrefab), position, Quaternion.identity).GetComponent<Tableau>();

        public static ItemDrop Lacher(string prefab, Vector3 position) =>
            Object.Instantiate(ObjectDB.instance.GetItemPrefab(prefab), position, Quaternion.identity).GetComponent<ItemDrop>();

        public static void Images(int nombre, float duree = 0.02f)
        {
            for (int i = 0; i < nombre; i++) Engine.Frame(duree);
        }

        public static ZDO Zdo(Tableau t) => t.GetComponent<ZNetView>().GetZDO();

        public static string Panneau(Tableau t) => t.GetComponentsInChildren<TMPro.TMP_Text>(true).First().text;
    }
}
