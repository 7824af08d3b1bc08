/*
 * Makes a named banner object and hides it at once.
 */
using UnityEngine;

public class SimpleBanner
{
    public GameObject banner = new GameObject("SimpleBanner");

    public SimpleBanner()
    {
        banner.SetActive(false);
    }
}
