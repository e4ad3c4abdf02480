// Stand-in for the engine's driving (the 3D scene, motion, collisions and the opponents'
// driving): racers move along a track of laps at their speeds; the player's speed comes from the
// game, changed by nitro and brake; opponents drive at a speed set by their level. It tells the
// game each racer's lap, order and finish time, and what the player ran over on the way.
using System.Collections.Generic;
using System.Linq;

public class RaceTrack
{
	public class Racer
	{
		public string name;
		public bool isPlayer;
		public float speed;
		public float distance;
		public float finishTime = -1f;
		public bool eliminated;
		public bool finished { get { return finishTime >= 0f; } }
	}

	public const float LapLength = 1000f;
	public readonly int laps;
	public readonly List<Racer> racers = new List<Racer>();
	public readonly Racer player;
	public float time;
	public bool isBraking;
	public float nitroTimeLeft;
	/// <summary>What the player ran over since the game last asked: coins, rollers, spirals, hits taken.</summary>
	public int coins, rollers, spirals, damages;
	private readonly System.Random random;

	public RaceTrack(int laps, float playerSpeed, IEnumerable<float> opponentSpeeds, int seed)
	{
		this.laps = laps;
		random = new System.Random(seed);
		player = new Racer { name = "player", isPlayer = true, speed = playerSpeed };
		racers.Add(player);
		int i = 1;
		foreach (float speed in opponentSpeeds) racers.Add(new Racer { name = "ai" + i++, speed = speed });
	}

	public float PlayerSpeedNow
	{
		get { return player.speed * (nitroTimeLeft > 0 ? 1.5f : 1f) * (isBraking ? 0.3f : 1f); }
	}

	public void Step(float dt)
	{
		time += dt;
		foreach (Racer r in racers.Where(r => !r.finished && !r.eliminated))
		{
			float speed = r.isPlayer ? PlayerSpeedNow : r.speed * (0.9f + 0.2f * (float)random.NextDouble());
			r.distance += speed * dt;
			if (r.distance >= laps * LapLength) { r.distance = laps * LapLength; r.finishTime = time; }
		}
		if (nitroTimeLeft > 0) nitroTimeLeft -= dt;
		if (!player.finished && !player.eliminated)
		{
			double roll = random.NextDouble();
			if (roll < 0.02) coins++;
			else if (roll < 0.025) rollers++;
			else if (roll < 0.03) spirals++;
			else if (roll < 0.032) damages++;
		}
	}

	/// <summary>1-based lap the racer is on.</summary>
	public int LapOf(Racer r) { return System.Math.Min(laps, (int)(r.distance / LapLength) + 1); }

	/// <summary>The racers still in, first first: the finished by time, then by distance.</summary>
	public List<Racer> Order()
	{
		return racers.Where(r => !r.eliminated).OrderBy(r => r.finished ? 0 : 1).ThenBy(r => r.finished ? r.finishTime : -r.distance).ToList();
	}

	public int RankOf(Racer r) { return Order().IndexOf(r) + 1; }

	/// <summary>Knocks out the last racer still in.</summary>
	public Racer EliminateLast()
	{
		Racer last = Order().LastOrDefault();
		if (last != null) last.eliminated = true;
		return last;
	}

	/// <summary>Whether an opponent is close enough to the player to be hit.</summary>
	public Racer OpponentNear(float reach)
	{
		return racers.FirstOrDefault(r => !r.isPlayer && !r.eliminated && !r.finished && System.Math.Abs(r.distance - player.distance) <= reach);
	}
}
