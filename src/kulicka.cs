/*
 * Stores barva, the 1 to 3 value Menu compares with pozice at each round's end.
 */
using System;
using UnityEngine;

[Serializable]
public class kulicka : MonoBehaviour
{
    public int barva = 2;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}

[Serializable]
public enum tlacitka
{
    NovaHra,
    Ukoncit,
    SdiletSkore,
}
