/*
 * Keeps a running blood count and shows it in the attached GUIText: ApplyBlood adds to the total,
 * while ApplyBloodNew replaces it.
 */
using System;
using UnityEngine;

[Serializable]
public class BloodText : MonoBehaviour
{
    public int blood;

    public virtual void Update()
    {
    }

    public virtual void ApplyBlood(int Up)
    {
        blood = checked(blood + Up);
        this.guiText.text = "" + blood;
    }

    public virtual void ApplyBloodNew(int Up)
    {
        blood = Up;
        this.guiText.text = "" + blood;
    }

    public virtual void Main()
    {
    }

    public BloodText()
    {
    }
}
