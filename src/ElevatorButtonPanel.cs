/*
 * Runs one elevator trip. Activate closes the door on the side where the car sits, parents every
 * hero to the car, and uses Invoke to schedule PlayStartMovingSound and StartMoving. StartMoving
 * begins a 2.5-second tween and enables this component. Update then moves the car until the tween
 * ends, opens the far door, flips isUp and switches itself off. The car travels between the
 * position recorded in Awake and a point 54 units below it.
 */
using UnityEngine;

public class ElevatorButtonPanel : MonoBehaviour {
	
	public Hero hero;
	public Elevator elevator;
	public SmoothStepHelper ssh;
	public Vector3 elevatorOrigPosition;
	public Vector3 elevatorTargetPosition;
	public SpriteRenderer glow;
	
	public void Awake(){
		hero = Hero.GetHero();
		elevatorOrigPosition = elevator.transform.position;
		// The origin is recorded once, so isUp true means a trip from here down to 54 units lower;
		// an origin at y 10 gives a target at y -44.
		elevatorTargetPosition = elevatorOrigPosition + new Vector3(0,-54,0);
	}
	
	public void Activate(Hero newHero){
		hero = newHero;
		
		hero.ui.combatLog.AddEntry("<color=#ebebc6>" + LanguageManager.GetString("Combat_YouActivatedTheElevator") + "</color>");
		
		elevator.topDoor.playSound = true;
		elevator.bottomDoor.playSound = true;
		
		
		if (elevator.isUp){
			elevator.topDoor.Close();
		} else {
			elevator.bottomDoor.Close();
		}
		hero.transform.parent = elevator.transform;
		
		// Other heroes are teleported onto the activating hero and parented too, so the whole
		// party rides along.
		foreach(Hero otherHero in hero.ui.gameInfo.heroes){
			if (otherHero != hero){
				otherHero.transform.position = hero.transform.position;
				otherHero.transform.parent = elevator.transform;
			}
		}
		
		//we disable our own box collider so we don't get trapped in the wall as it gets really close.
		this.GetComponent<BoxCollider2D>().enabled = false;
		
		hero.ui.vm.PlaySoundEffect(this.GetComponent<AudioSource>());
		
		glow.gameObject.SetActive(true);
		
		// After activation, the start sound plays at 0.5 s and movement begins at 1.1 s.
		Invoke("PlayStartMovingSound", 0.5f);
		Invoke("StartMoving", 1.1f);
	}
	
	public void PlayStartMovingSound(){
		hero.ui.vm.PlaySoundEffect(elevator.startSound);
	}
	
	public void StartMoving(){
		
		ssh = SmoothStepHelper.CreateWithDuration(2.5f);
		
		foreach(Hero otherHero in hero.ui.gameInfo.heroes){
			otherHero.vibrator.AddVibration(0.2f, 2.5f);
		}
		
		elevator.sparksBottom.enableEmission = true;
		elevator.sparksBottom.Play();
		
		elevator.sparksTop.enableEmission = true;
		elevator.sparksTop.Play();
		
		hero.ui.vm.PlaySoundEffect(elevator.movingSound);
		// Update dereferences ssh, so this component must stay disabled until this line runs,
		// after ssh has been created.
		this.GetComponent<ElevatorButtonPanel>().enabled = true;
	}
	
	
	public void Update(){
		
		// isUp selects the direction, either from the origin down to the target or back up;
		// halfway through the tween, y is the midpoint, 27 units from either end.
		if (elevator.isUp){
			Vector3 pos = elevator.transform.position;
			pos.y = Mathf.SmoothStep(elevatorOrigPosition.y, elevatorTargetPosition.y, ssh.GetPercentage());
			elevator.transform.position = pos;
		} else {
			Vector3 pos = elevator.transform.position;
			pos.y = Mathf.SmoothStep(elevatorTargetPosition.y, elevatorOrigPosition.y, ssh.GetPercentage());
			elevator.transform.position = pos;
		}
		
		if (ssh.IsDone()){
			
			foreach(Hero otherHero in hero.ui.gameInfo.heroes){
				otherHero.transform.parent = null;
				otherHero.ShakeScreen();
			}
			
			
			
			if (elevator.isUp){
				elevator.bottomDoor.Open();
				elevator.isUp = false;
			} else {
				elevator.topDoor.Open();
				elevator.isUp = true;
			}
			
			

			
			elevator.sparksBottom.enableEmission = false;
			elevator.sparksTop.enableEmission = false;
			
			elevator.sparksBottom.Emit(100);
			elevator.sparksTop.Emit(100);
			
			elevator.movingSound.Stop();
			hero.ui.vm.PlaySoundEffect(elevator.endSound);
			
			glow.gameObject.SetActive(false);
			
			//we reset our own box collider to a proper size.
			this.GetComponent<BoxCollider2D>().enabled = true;
			
			this.GetComponent<ElevatorButtonPanel>().enabled = false;
		}
		
		
	}
}
