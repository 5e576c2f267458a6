/*
 * Passes on-screen control values straight into the BikeControl singleton's fields and offers a
 * reset that pushes the PlayerCar rigidbody up and sets it upright. A countdown limits how often
 * the reset can run.
 */
using UnityEngine;

public class controls : MonoBehaviour {
	private Rigidbody myRigidbody;
	private float restTime;
	
	private GameObject playerVehicle;

	void Start () {
		// Looked up by name once; if no object has that name, playerVehicle stays null and
		// RestBike fails.
		playerVehicle = GameObject.Find ("PlayerCar");
	}

	void Update () {
		if(restTime!=0){
			// MoveTowards stops at exactly 0, so the equality test in RestBike can pass again
			// after about 2 seconds.
			restTime = Mathf.MoveTowards(restTime, 0, Time.deltaTime);
		}
	}


	public void RestBike(){
		if(restTime == 0){
			playerVehicle.GetComponent<Rigidbody>().AddForce(Vector3.up * 500000);
			// Keeps only the bike's yaw and zeroes pitch and roll, which puts the bike
			// upright.
			playerVehicle.GetComponent<Rigidbody>().MoveRotation(Quaternion.Euler(0, playerVehicle.transform.eulerAngles.y, 0));
			// Starts a 2-second cooldown during which RestBike does nothing.
			restTime = 2;
		}
	}

	public void BikeAccelForward(float amount){
	
		BikeControl.instance.accelFwd =amount;
	}
	public void BikeAccelBack(float amount){
		
		BikeControl.instance.accelBack =amount;
	}	
	public void BikeSteer(float amount){
		
		BikeControl.instance.steerAmount =amount;
	}
	public void BikeHandBrake(bool handBraking){
		print(handBraking+"   Brake");
		BikeControl.instance.brake =handBraking;
	}
	public void BikeShift(bool Shifting){
		BikeControl.instance.shift =Shifting;
	}
}
