/*
 * Holds the player's item counts and the item being crafted, where an item missing from the
 * inventory counts as zero. Skip ends a craft at once by adding one of that item and clearing it,
 * and does nothing when no craft is going. AddNessesaryItems raises each recipe item to the amount
 * the recipe names.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameItems
{
    public class CraftManager : MonoBehaviour
    {
        public static CraftManager instance;

        public Dictionary<string, int> inventory = new Dictionary<string, int>();   //the player's items
        public Dictionary<string, int> recipe = new Dictionary<string, int>();      //the chosen recipe
        public string crafting;                                                     //null when not crafting

        void Awake()
        {
            instance = this;
        }

        public void Skip()
        {
            if (crafting == null)
                return;
            inventory[crafting] = Count(crafting) + 1;
            crafting = null;
        }

        public void AddNessesaryItems()
        {
            // Raises and never lowers: holding 3 of a recipe's 5 gives 5, and holding 7 keeps 7.
            foreach (var item in recipe)
                inventory[item.Key] = Math.Max(Count(item.Key), item.Value);
        }

        int Count(string item)
        {
            int count;
            inventory.TryGetValue(item, out count);
            return count;
        }
    }
}
