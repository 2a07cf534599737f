/*
 * An empty component, used as the type of RedBandit's spear field.
 */
using UnityEngine;

public class RedBanditSpear : MonoBehaviour
{
	
}
