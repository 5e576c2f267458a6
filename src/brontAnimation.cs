/*
 * Loops dinosaur animations with Invoke timers. In each pair of methods, each method plays a clip
 * and schedules its partner, and the Start checks on the assigned transforms' names decide which
 * loops begin.
 */
using UnityEngine;

public class brontAnimation : MonoBehaviour {
	public Transform mytransform;
	public Transform dino;
	public Transform dinoSwing;
	// Use this for initialization
	void Start () {
		// All three transforms must be assigned, even when their names do not match.
		if (mytransform.name == "DinoLvL1") {
			idle();
		}
		if (dino.name == "carnotaurus") {
			run();
		}
		if (dinoSwing.name =="stegosaurus") {
			dinoSwingIdle();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// idle lasts 1 s and attack 2 s, a 3 s cycle; run and bitee also make 3 s, and the swing loop
	/// makes 4 s.
	/// </summary>
	public void idle(){
		mytransform.GetComponent<Animation>().Play("idle");
		Invoke("attack", 1);
	}
	public void attack(){
		mytransform.GetComponent<Animation>().Play("bite_or_attack");
		Invoke("idle", 2);
	}
	
	void run(){
		dino.GetComponent<Animation>().Play("idle");
		Invoke("bitee", 2);
	}
	void bitee(){
		dino.GetComponent<Animation>().Play("bite");
		Invoke("run", 1);
	}
	void dinoSwingIdle(){
		dinoSwing.GetComponent<Animation>().Play("idle");
		Invoke("dinoSwingSwing", 2);
	}
	void dinoSwingSwing(){
		dinoSwing.GetComponent<Animation>().Play("swing");
		Invoke("dinoSwingIdle", 2);
	}
}
