/*
 * Adds each amount received through ApplyFourrure to a running total and shows it in the attached
 * GUIText; the checked addition throws on int overflow.
 */
using System;
using UnityEngine;

[Serializable]
public class FourrureText : MonoBehaviour
{
    public int fourrure;

    public virtual void Update()
    {
    }

    public virtual void ApplyFourrure(int Up)
    {
        fourrure = checked(fourrure + Up);
        this.guiText.text = "" + fourrure;
    }

    public virtual void Main()
    {
    }

    public FourrureText()
    {
    }
}
