/*
 * Holds one option row's labels, box, arrows and choice list; the two setters write text straight
 * into the title and choice labels.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerColumnOption : MonoBehaviour
{
    public GUIText title;

    public GUIText choice;

    public GUITexture box;

    public PlayerColumnOptionType type;

    public GUITexture leftArrow;

    public GUITexture rightArrow;

    public List<string> choices = new List<string>();

    public void SetTitle(string t)
    {
        title.text = t;
    }

    public void SetChoiceText(string t)
    {
        choice.text = t;
    }
}
