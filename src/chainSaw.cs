/*
 * Adds no behaviour, since both its Update and Main methods are empty.
 */
using System;
using UnityEngine;

[Serializable]
public class chainSaw : MonoBehaviour
{
    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
