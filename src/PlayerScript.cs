using UnityEngine;

/// <summary>
/// Counts the player's checkpoints and laps, which RaceManager compares with the rivals', and
/// ends the race at the finish line.
/// </summary>
public class PlayerScript : MonoBehaviour {
	public int playerCheckPoint, playerLap;

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "CheckPoint") {
			playerCheckPoint++;
			// A lap is done after the level's checkpoints, and counting starts again.
			if (playerCheckPoint >= RaceManager.instance.totalCheckPoints) {
				playerLap++;
				playerCheckPoint = 0;
				RaceManager.instance.currentLapText.text = "" + playerLap;
			}
		}
		if (col.gameObject.tag == "Finish") {
			RaceManager.instance.RaceEnd();
		}
	}
}
