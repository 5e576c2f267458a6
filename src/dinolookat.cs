/*
 * Each frame turns toward targetDino and moves at 50 units per second toward MoveToDino, or toward
 * MoveToDino1 when StoreManager.LoadedLevel is "Level5".
 */
using UnityEngine;

public class dinolookat : MonoBehaviour {
	public Transform targetDino;
	public Transform MoveToDino;
	public Transform MoveToDino1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (StoreManager.LoadedLevel != "Level5") {
						transform.LookAt (targetDino);
						transform.position = Vector3.MoveTowards (transform.position, MoveToDino.position, (50) * Time.deltaTime);
				} else {
			transform.LookAt (targetDino);
			transform.position = Vector3.MoveTowards (transform.position, MoveToDino1.position, (50) * Time.deltaTime);
		}
	}
}
