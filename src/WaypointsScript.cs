using UnityEngine;

/// <summary>
/// Sits on a piece's SpawnPoint. As the player comes near, it asks the track builder for the next
/// piece, fills its own piece from the pools and returns the pooled objects left behind; once the
/// player is past the piece, the piece itself goes back.
/// </summary>
public class WaypointsScript : MonoBehaviour
{
	public GameObject trackBuilder;
	public GameObject sideCollider;
	public int obstacleCount;
	public float length = 2;
	public bool placePattern;
	public int coinCount = 8;
	public float approachDistance = 150;

	private GameObject gameManager;
	private MainScript mainScript;
	private PoolingScript poolingScript;
	private CreateScript createScript;
	private Transform playerTransform;
	private Transform endPoint;
	private bool isReached;

	void Awake()
	{
		gameManager = GameObject.Find("GameManager");
		mainScript = gameManager.GetComponent<MainScript>();
		poolingScript = gameManager.GetComponent<PoolingScript>();
		createScript = gameManager.GetComponent<CreateScript>();
		playerTransform = GameObject.Find("MainPlayer").transform;
		endPoint = transform.parent.FindChild("EndPoint");
	}

	void OnEnable()
	{
		isReached = false;
		if(sideCollider != null)
			sideCollider.SetActive(false);
	}

	void Update()
	{
		if(mainScript.gameState != GameState.GameRunning)
			return;

		float playerZ = playerTransform.position.z;
		if(!isReached && playerZ > transform.position.z - approachDistance)
		{
			isReached = true;
			trackBuilder.SendMessage("CreatePltforms");
			mainScript.AddPlatforms();

			// The piece the player already stands on is left empty.
			if(playerZ < transform.position.z)
				PlaceItems();

			ReturnPooledObjects(playerZ);
		}

		if(playerZ > endPoint.position.z + 30)
		{
			transform.parent.gameObject.SetActiveRecursively(false);
		}
	}

	public void ActivateSideCollider()
	{
		if(sideCollider != null)
			sideCollider.SetActive(true);
	}

	void PlaceItems()
	{
		if(obstacleCount > 0)
			poolingScript.PlaceObstacles(obstacleCount, length, transform);

		if(placePattern)
			poolingScript.ActivatePattern(transform.position + new Vector3(0, 0, 45 * length / 2));
		else
			poolingScript.PlaceCoins(coinCount, new Vector3(0, 0, 8), transform.position);

		if(mainScript.generateNextPowerUp)
			poolingScript.PlacePowerup(transform);

		if(mainScript.tutEnabled && createScript != null)
			createScript.InstantiateTutCollider(transform.position);
	}

	void ReturnPooledObjects(float playerZ)
	{
		ReturnBehind(poolingScript.obstaclePool, playerZ);
		ReturnBehind(poolingScript.CoinsPool, playerZ);
		ReturnBehind(poolingScript.powerUpsPool, playerZ);
		ReturnBehind(poolingScript.pattern, playerZ);
		ReturnBehind(new GameObject[] { poolingScript.Gong }, playerZ);
	}

	void ReturnBehind(GameObject[] pool, float playerZ)
	{
		foreach(GameObject pooled in pool)
		{
			if(pooled.activeSelf && pooled.transform.position.z < playerZ - 30)
				pooled.SetActiveRecursively(false);
		}
	}
}
