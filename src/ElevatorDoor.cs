/*
 * Slides an elevator door between a closed and an open height. InitOpen or InitClosed places it.
 * Open or Close starts a 0.25-second tween and enables the component. Update then moves the door
 * and, when the tween is done, flips isOpen, emits sparks and disables itself again.
 */
using UnityEngine;

public class ElevatorDoor : MonoBehaviour {

	public SmoothStepHelper ssh;
	public bool isOpening;
	public bool isOpen;
	
	public Vector3 closedPosition;
	public Vector3 openPosition;
	
	public AudioSource closedSound;
	public AudioSource openedSound;
	
	public ParticleSystem sparksOnClosed;
	public ParticleSystem sparksOnOpened;
	
	public Hero hero;
	public bool playSound;
	
	public void InitOpen(){
		// Closed sits 1 unit above the placed position and open sits 3 more above that; a door
		// placed at y 10 gets closed 11 and open 14.
		closedPosition = transform.position + new Vector3(0, 1, 0);
		openPosition = closedPosition + new Vector3(0,3,0);
		isOpen = true;
		transform.position = openPosition;
		this.GetComponent<ElevatorDoor>().enabled = false;
	}
	
	public void InitClosed(){
		closedPosition = transform.position + new Vector3(0, 1, 0);
		openPosition = closedPosition + new Vector3(0,3,0);
		isOpen = false;
		transform.position = closedPosition;
		this.GetComponent<ElevatorDoor>().enabled = false;
	}
	
	public void Open(){
		isOpening = true;
		ssh = SmoothStepHelper.CreateWithDuration(0.25f);
		this.GetComponent<ElevatorDoor>().enabled = true;
		
		// If hero was never assigned, it is fetched here on first need.
		if (hero == null){
			hero = Hero.GetHero();
		}
		
		if (playSound){
			hero.ui.vm.PlaySoundEffect(openedSound);
			
			foreach(Hero otherHero in hero.ui.gameInfo.heroes){
				otherHero.vibrator.AddVibration(0.75f, 0.2f);
			}
		}
		
		
	}
	
	public void Close(){
		isOpening = false;
		ssh = SmoothStepHelper.CreateWithDuration(0.25f);
		this.GetComponent<ElevatorDoor>().enabled = true;
	}
	
	public void Update(){
		
		if (isOpening){
			Vector3 pos = this.transform.position;
			pos.y = Mathf.SmoothStep(closedPosition.y, openPosition.y, ssh.GetPercentage());
			this.transform.position = pos;
		} else {
			Vector3 pos = this.transform.position;
			pos.y = Mathf.SmoothStep(openPosition.y, closedPosition.y, ssh.GetPercentage());
			this.transform.position = pos;
		}
		
		if (ssh.IsDone()){
			
			// The end sound and sparks follow the old isOpen state, not isOpening; only the
			// closing end plays a sound, and only when playSound is set.
			if (isOpen){	
				
				if (hero == null){
					hero = Hero.GetHero();
				}
				
				if (playSound){
					hero.ui.vm.PlaySoundEffect(closedSound);
				}
				
				
				sparksOnClosed.Emit(20);
				isOpen = false;
			} else { 
				
				sparksOnOpened.Emit(20);
				isOpen = true;
			}
			
			this.GetComponent<ElevatorDoor>().enabled = false;
		}
	}
}
