/*
 * Serializable component holding only the public integer kittensToKill, no behaviour.
 */
using UnityEngine;
using System;

[System.Serializable]
public class QuickRestart : MonoBehaviour
{
    public int kittensToKill;
}
