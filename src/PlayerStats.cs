/*
 * Holds the player's health and energy and the position recorded at Awake, and resets them: HealUp
 * and Sleep fill one stat to its maximum, SetDefaultStats fills both, and SetDefaultPosition moves
 * back to the start.
 */
using UnityEngine;

public class PlayerStats : MonoBehaviour
{
    public static PlayerStats instance;

    public float maxHealth = 100f;
    public float maxEnergy = 100f;
    public float health = 100f;
    public float energy = 100f;

    private Vector3 _startPosition;

    void Awake()
    {
        instance = this;
        _startPosition = transform.position;
    }

    public void HealUp()
    {
        health = maxHealth;
    }

    public void Sleep()
    {
        energy = maxEnergy;
    }

    public void SetDefaultStats()
    {
        HealUp();
        Sleep();
    }

    public void SetDefaultPosition()
    {
        transform.position = _startPosition;
    }
}
