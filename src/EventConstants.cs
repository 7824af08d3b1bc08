using UnityEngine;

/// <summary>
/// Values are compile-time constants copied into the code that reads them. After changing a string,
/// rebuild every assembly that uses it.
/// </summary>
public static class EventConstants{
	//main events arrangment class
	public class Craft{											//CRAFT
		public const string CRAFT_OBJECT = "CompleteCraft"; 	//complete the craft of item
		public const string CANCEL_CRAFT = "CancelCraft"; 		//cancel crafting
		public const string ADD_WORKBENCH = "AddWorkbench"; 	//click add bench
		public const string REMOVE_WORKBENCH = "RemoveWorkbench"; //click remove
	}
	public class Player{										//PLAYER
		public const string GET_LEVEL = "GetLevel"; 			//level up
		public const string INVENTORY_ADD = "InventoryAdd"; 	//add item to player inventory
		public const string PLACE_ITEM = "PlaceItem"; 			//place item in world
		public const string EQUIP_ITEM = "EquipItem"; 			//equip an item
		public const string EAT = "Eat";
		public const string SLEEP = "Sleep";
		public const string TAME = "Tame";
		public const string MADNESS = "Madness";
		public const string FEED = "Feed";						//feed pet
	}
	public class Inventory{										//INVENTORY
		public const string GET_ITEM = "GetItem";				//take item from world
		public const string USE_ITEM = "UseItem";				//utilise item e.g. from inventory
		/// <summary>
		/// Same string as Player.EQUIP_ITEM, so anything keyed by the name treats both as one
		/// event. Changing either value splits them.
		/// </summary>
		public const string EQUIP_ITEM = "EquipItem";			//equip item
	}	
	public class Attack{										//ATTACK
		public const string ATTACK = "Attack";					//attack an object / pet
	}
	public class UI{											//WINDOWS
		public const string OPEN_MENU = "OpenMenu";
	}
}
