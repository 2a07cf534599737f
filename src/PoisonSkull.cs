/*
 * An empty component with no data and no behaviour.
 */
using UnityEngine;

public class PoisonSkull : MonoBehaviour
{
}
