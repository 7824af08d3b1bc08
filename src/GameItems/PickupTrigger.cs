/*
 * Tracks the interactables in the player's reach and uses one on request. Add shows an icon only
 * for one that can be used now, and RemoveExtras drops, with their icons, those that can no longer
 * be used. Interact starts a coroutine that waits the chosen one's interactTime before calling its
 * Use.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GameItems
{
    /// <summary>
    /// The player's reach: the interactables in it, and the player's interact action.
    /// </summary>
    public class PickupTrigger : MonoBehaviour
    {
        public static PickupTrigger instance;

        public List<InteractableBase> interactables = new List<InteractableBase>();

        void Awake()
        {
            instance = this;
        }

        public void Add(InteractableBase interactable)
        {
            interactables.Add(interactable);
            if (interactable.canInteract)
                interactable.SpawnIcon();
        }

        public void RemoveExtras()
        {
            // ToList copies the matches first, so removing from the list inside the loop does not
            // break the enumeration.
            foreach (var interactable in interactables.Where(i => !i.canInteract).ToList())
            {
                interactable.DespawnIcon();
                interactables.Remove(interactable);
            }
        }

        public void Interact()
        {
            // The earliest added one that can be used wins; when none can, nothing happens.
            var interactable = interactables.FirstOrDefault(i => i.canInteract);
            if (interactable != null)
                StartCoroutine(Interacting(interactable));
        }

        IEnumerator Interacting(InteractableBase interactable)
        {
            yield return new WaitForSeconds(interactable.interactTime);
            interactable.Use();
        }
    }
}
