/*
 * When this trigger meets a "fenceDown" object, it pauses the dino's hoMove path and plays bite.
 * After 0.5 s it enables the fence Animator, and 1 s later it resumes the path and plays run.
 */
using UnityEngine;

public class dino4 : MonoBehaviour {
	public Transform Dino;
	public GameObject fence;
	// Use this for initialization
	void Start () {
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
		
	}
	void Dinorun(){
		Dino.GetComponent<Animation>().Play("run");
	}
}
