// Stand-in for hoMove, the waypoint path mover that the dinosaurs ride: each frame it moves its
// object toward the next waypoint at its speed, and stops after the last.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public Transform[] waypoints = new Transform[0];
	public float speed = 10;
	public int currentPoint;
	public bool paused;

	void Update()
	{
		if (paused || currentPoint >= waypoints.Length)
			return;
		transform.position = Vector3.MoveTowards(transform.position, waypoints[currentPoint].position, speed * Time.deltaTime);
		if (transform.position.Equals(waypoints[currentPoint].position))
			currentPoint++;
	}

	/// <summary>Stops where it is.</summary>
	public void Pause()
	{
		paused = true;
	}

	/// <summary>Goes on from where it stopped.</summary>
	public void Resume()
	{
		paused = false;
	}
}
