/*
 * Deactivates its GameObject after timeLong seconds of scaled game time since it was last enabled,
 * invoking OnFinish just before. Re-enabling restarts the timer.
 */
using UnityEngine;

public class EffectTimeTrigger : MonoBehaviour {

	public delegate void Event();

	public Event OnFinish;
	private float time;

	public float timeLong = 1;


	private void OnEnable()
	{
		time = Time.time;
	}

	// Update is called once per frame
	private void Update () {
		if (Time.time - time > timeLong) {

			if (OnFinish != null) {
				OnFinish ();	
			}
           
			gameObject.SetActive (false);
		}
	}




}
