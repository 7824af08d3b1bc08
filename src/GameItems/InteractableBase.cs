using UnityEngine;

namespace GameItems
{
    /// <summary>
    /// Something in the world that the player can use once it is in reach and canInteract is true.
    /// </summary>
    public abstract class InteractableBase : MonoBehaviour
    {
        public abstract GameObject icon { get; set; }
        public abstract float interactTime { get; }
        public abstract string path { get; }
        public abstract bool canInteract { get; }

        public abstract void Use();

        //the icon's art is a blank placeholder named by its path
        public void SpawnIcon()
        {
            icon = new GameObject(path);
        }

        public void DespawnIcon()
        {
            icon = null;
        }
    }
}
