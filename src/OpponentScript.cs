using UnityEngine;

/// <summary>
/// Counts a rival's checkpoints and laps, the same way as PlayerScript, for RaceManager's place.
/// </summary>
public class OpponentScript : MonoBehaviour {
	public int opponentCheckPoint, opponentLap;

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "CheckPoint") {
			opponentCheckPoint++;
			if (opponentCheckPoint >= RaceManager.instance.totalCheckPoints) {
				opponentLap++;
				opponentCheckPoint = 0;
			}
		}
	}
}
