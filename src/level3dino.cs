/*
 * Starts the dino running. On a "fenceDown" trigger it pauses hoMove, bites, enables the fence
 * Animator after 0.5 s, then resumes and runs 1 s later.
 */
using UnityEngine;

public class level3dino : MonoBehaviour {
	public Transform Dino;
	public GameObject fence;
	// Use this for initialization
	void Start () {
		Dinorun ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "fenceDown") {
			
			Dino.GetComponent<hoMove>().Pause();
			Dino.GetComponent<Animation>().Play("bite");
			Invoke("Dinofencedown",0.5f);
			
		}
	}
	void Dinofencedown(){
		fence.GetComponent<Animator>().enabled = true;
		Invoke ("DinoHoMove",1);
	}
	void  DinoHoMove(){
		Dino.GetComponent<hoMove>().Resume();
		Dinorun ();
		// After 5.2 s of running, DinoIdle takes over and reschedules itself every 0.2 s,
		// restarting idle without end.
		Invoke ("DinoIdle",5.2f);
		
	}
	void DinoIdle(){
		Dino.GetComponent<Animation>().Play("idle");
		Invoke ("DinoIdle",0.2f);
	}
	void Dinorun(){
		Dino.GetComponent<Animation>().Play("run");
	}
}
