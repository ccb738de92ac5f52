// Stand-in for the OttoStash mod (see README.md): its chests store the items dropped near them.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Object = UnityEngine.Object;

namespace OttoStash.Util
{
    public static class Functions
    {
        /// <summary>What the chests hold.</summary>
        public static readonly List<ItemDrop.ItemData> Stash = new List<ItemDrop.ItemData>();

        /// <summary>Stores the dropped item and removes the drop from the world.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckItemDropInstanceAndStore(ItemDrop itemDrop)
        {
            Stash.Add(itemDrop.m_itemData);
            Object.Destroy(itemDrop.gameObject);
        }
    }
}
