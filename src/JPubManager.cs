/*
 * Exposes a static instance slot and a font reference for inspector setup.
 */
using UnityEngine;

public class JPubManager : MonoBehaviour 
{
	public static JPubManager Global;


    [Header("JPub Manager")]
    public Font font;
}
