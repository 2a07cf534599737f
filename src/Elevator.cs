/*
 * Holds the scene references for one elevator: the isUp flag, both doors, spark effects and
 * sounds, which ElevatorButtonPanel drives.
 */
using UnityEngine;

public class Elevator : MonoBehaviour {

	public ElevatorButtonPanel buttonPanel;
	public bool isUp;
	public ParticleSystem sparksTop;
	public ParticleSystem sparksBottom;
	public AudioSource movingSound;
	public AudioSource startSound;
	public AudioSource endSound;
	
	public ElevatorDoor topDoor;
	public ElevatorDoor bottomDoor;
	
	
}
