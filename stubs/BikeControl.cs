// Stand-in for the bike physics kit's BikeControl and PlayerCarExtraEffects: they keep the input
// and the nitro flag that the game's controls set, and the engine sound sources. Nothing drives a
// bike here.
using UnityEngine;

public class BikeControl : MonoBehaviour
{
	public static BikeControl instance;
	public float accelFwd, accelBack, steerAmount;
	public bool brake, shift;
	public BikeSounds bikeSounds = new BikeSounds();

	public class BikeSounds
	{
		public AudioSource IdleEngine, LowEngine, HighEngine;

		public override string ToString()
		{
			return "Idle " + IdleEngine.volume + ", Low " + LowEngine.volume + ", High " + HighEngine.volume;
		}
	}

	void Awake()
	{
		instance = this;
	}
}

public class PlayerCarExtraEffects : MonoBehaviour
{
	public static bool NosStat;
}
