/*
 * Counts down the demo time that starts when this object wakes. When time runs out, it sends
 * SlayFromDemo to the hero and disables itself. Until then, it shows minutes and zero-padded
 * seconds. With an expireTime below 1, it never expires here.
 */
using UnityEngine;

public class DemoManager : MonoBehaviour {
	
	public float secondsAllowed;
	public float expireTime;
	public GameObject heroObject;
	
	void Awake () {
		this.expireTime = Time.time + secondsAllowed;
	}
	
	void LateUpdate () {
		if(expireTime >= 1 && Time.time >= expireTime)
		{
			heroObject.SendMessage("SlayFromDemo");
			GetComponent<DemoManager>().enabled = false;
			return;
		}
		
		float secondsRemaining = expireTime - Time.time;
		// With 125.7 s left, this gives 2 minutes, and the next line gives floor(5.7) = 5 seconds,
		// shown as "2:05".
		int minutes = Mathf.FloorToInt(secondsRemaining / 60);
		int secondsOnly = Mathf.FloorToInt(secondsRemaining - 60 * minutes);
		
		string secondsString = secondsOnly.ToString();
		if(secondsOnly < 10)
		{
			secondsString = "0" + secondsOnly;
		}
		
		GetComponent<UnityEngine.UI.Text>().text = "DEMO\n" + "<size=16>" + minutes + ":" + secondsString + "</size>";
	}
}
