using UnityEngine;

/// <summary>
/// Counts the run: its seconds, metres, score, coins and smashed and jumped obstacles. The coins and
/// a met mission are handed over once, however often the results are asked for.
/// </summary>
public class ScoreManager : MonoBehaviour
{
	public float timeCounter;
	public int scoreMultiplier = 1;

	private MainScript mainScript;
	private Transform playerTransform;
	private bool isCalculating;
	private float lastZ;
	private float metres;
	private float score;
	private int coins, coinsHandedOver;
	private int dashedObstacles, jumpObstacles;
	private bool missionHandedOver;

	void Awake()
	{
		mainScript = GetComponent<MainScript>();
		playerTransform = GameObject.Find("MainPlayer").transform;
	}

	public void StartScoreCalculation()
	{
		isCalculating = true;
		timeCounter = 0;
		lastZ = playerTransform.position.z;
	}

	void Update()
	{
		if(!isCalculating)
			return;

		// Metres are the z units run while the game runs; the score grows with them times the
		// multiplier.
		float run = playerTransform.position.z - lastZ;
		lastZ = playerTransform.position.z;
		if(mainScript.gameState == GameState.GameRunning)
		{
			timeCounter += Time.deltaTime;
			metres += run;
			score += run * scoreMultiplier;
		}
	}

	public void SaveCoins(int count)
	{
		coins += count;
	}

	public void AddDashedObstacles()
	{
		dashedObstacles++;
	}

	public void AddJumpObstacles()
	{
		jumpObstacles++;
	}

	public int GetFinalScores()
	{
		return (int)score;
	}

	public int GetFinalCoins()
	{
		int handOver = coins - coinsHandedOver;
		coinsHandedOver = coins;
		return handOver;
	}

	public int GetFinalMissionNum()
	{
		if(missionHandedOver || !MissionMet(PlayerPrefs.GetInt("MissionNum")))
			return 0;
		missionHandedOver = true;
		return 1;
	}

	// The ten missions of MissionHandleScript, in its order.
	bool MissionMet(int missionNum)
	{
		switch(missionNum)
		{
		case 0:
			return coins >= 100;
		case 1:
			return coins >= 250;
		case 2:
			return dashedObstacles >= 10;
		case 3:
			return dashedObstacles >= 15;
		case 4:
			return coins >= 500;
		case 5:
			return metres >= 5000;
		case 6:
			return jumpObstacles >= 5;
		case 7:
			return dashedObstacles >= 25;
		case 8:
			return jumpObstacles >= 10;
		case 9:
			return coins >= 5000;
		default:
			return false;
		}
	}
}
