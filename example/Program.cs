// The host's part: the loader adds the plug-in, then the game loads a world and a player places a board.
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

// the loader loads every plug-in's assembly (OttoStash among them), then adds each plug-in to a GameObject
System.Reflection.Assembly.Load("OttoStash");
var chargeur = new GameObject("BepInEx_Manager");
Object.DontDestroyOnLoad(chargeur);
chargeur.AddComponent<PickupRules.Plugin>();

World.Load();
var marteau = ObjectDB.instance.GetItemPrefab("Hammer").GetComponent<ItemDrop>().m_itemData.m_shared.m_buildPieces;
Console.WriteLine("Hammer's pieces: " + string.Join(", ", marteau.m_pieces.Select(p => p.name)));

// the player places a board; stones and wood lie around it, out of the player's reach
var tableau = Object.Instantiate(ZNetScene.instance.GetPrefab(PickupRules.Plugin.NomPrefab), new Vector3(2, 0, 0), Quaternion.identity);
foreach (var (nom, x) in new[] { ("Stone", 4f), ("Stone", 4.5f), ("Wood", 5f) })
    Object.Instantiate(ObjectDB.instance.GetItemPrefab(nom), new Vector3(x, 0, 3), Quaternion.identity);
Engine.Frame();
Console.WriteLine("\nSign text:\n" + tableau.GetComponentInChildren<TMPro.TMP_Text>().text);
Console.WriteLine("\nHover text:\n" + tableau.GetComponent<Hoverable>().GetHoverText());

// the player uses the board, then leaves stones on the ground
tableau.GetComponent<Interactable>().Interact(Player.m_localPlayer, false, false);
Engine.Frame();
Console.WriteLine("\nWindow:\n" + string.Join("\n", Engine.Screen));
int pierre = Engine.Screen.ToList().FindIndex(l => l.Text == "Stone");
Engine.Click(pierre + 4);
Engine.Frame();
Engine.Frame();
Console.WriteLine("\nWindow after clicking 'Left on ground' for Stone:\n" + string.Join("\n", Engine.Screen));
Console.WriteLine("\nSign text:\n" + tableau.GetComponentInChildren<TMPro.TMP_Text>().text);

// the player walks over the items: automatic pickup follows the board's rules
Player.m_localPlayer.transform.position = new Vector3(4.5f, 0, 3);
Engine.Frame();
Console.WriteLine("\nInventory: " + string.Join(", ", Player.m_localPlayer.GetInventory().GetAllItems().Select(i => i.m_dropPrefab.name)));
Console.WriteLine("Left on the ground: " + string.Join(", ", Object.FindObjectsByType<ItemDrop>(FindObjectsSortMode.None).Select(i => Utils.GetPrefabName(i.gameObject))));
