/*
 * Empty component; Unity calls Start and Update, and both do nothing.
 */
using UnityEngine;

public class QuestGiverBoss : MonoBehaviour
{
    public void Start()
    {
	
    }
	
    public void Update()
    {

    }
}
