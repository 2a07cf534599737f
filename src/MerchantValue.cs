/*
 * Stores a coin amount as a serializable component on a GameObject.
 */
using UnityEngine;

[System.Serializable]
public class MerchantValue : MonoBehaviour
{
    public int coins;
}
