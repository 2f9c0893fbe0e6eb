/*
 * Builds an endless track from prefabs in environment, placing each new platform at the previous
 * one's EndPoint child, with its height set to zero, plus a pending offset. After each spawn, a
 * transition on platformIdx picks the next prefab and gap. Start lays down eight platforms. After
 * that, CreatePltforms extends the track, SetOffset changes the next gap, and
 * InstantiateTutCollider places tutCol.
 */
using UnityEngine;

public class CreateScript : MonoBehaviour
{
	public GameObject[] environment;
	/// <summary>
	/// Null until the first platform exists; otherwise its EndPoint anchors the next spawn.
	/// </summary>
	GameObject lastPlatform;
	Vector3 intantiationPosition; 
	Vector3 offset; 
	public int platformNo = 0; 
	public int platformIdx; 
	bool increaseOffset = false;
	PoolingScript poolingScript;
	MainScript mainScript;
	Vector3 brokenTrackScale;
	public GameObject tutCol;
	// Use this for initialization
	void Start ()
	{
		brokenTrackScale = new Vector3(1f, 1f, 1f);
		poolingScript = GetComponent<PoolingScript>();
		mainScript = GetComponent<MainScript>();
		for(int i=0;i<8;i++){
			CreatePltforms();
		}
	}

	public void CreatePltforms(){
		// The first platform always uses environment[0] at z -5, whatever platformIdx holds.
		if(lastPlatform == null){
			lastPlatform = (GameObject) Instantiate(environment[0], new Vector3(0f, 0f, -5f),Quaternion.identity); 
			lastPlatform.SetActiveRecursively(true); 
			platformNo++;
		}else{
			intantiationPosition = lastPlatform.transform.FindChild("EndPoint").position;
			intantiationPosition.y = 0f;

			// When the platform about to spawn has one of these indices, the previous platform's
			// BoostJumpCollider is switched off.
			if(platformIdx == 0 || platformIdx == 4 || platformIdx == 7 || platformIdx == 6)
			{
				lastPlatform.transform.FindChild("BoostJumpCollider").gameObject.SetActiveRecursively(false);
			}

			lastPlatform = (GameObject) Instantiate(environment[platformIdx], intantiationPosition + offset, Quaternion.identity); 
			
			

			lastPlatform.SetActiveRecursively(true); 


			platformNo++;
			// Transitions: 3, 5 and 8 go to 0, and 6 goes to 7 or 0 with even odds. 7 goes to 0. 1
			// and 2 go to 3 with a z gap of 40 or 100. 4 repeats until a 20% roll ends the run.
			if(platformIdx == 3 || platformIdx == 5 || platformIdx == 6 || platformIdx == 8)
			{
				offset = new Vector3(0f, 0f, 0f);
				if(platformIdx == 6)
				{
					if(Random.value < 0.5)
					{
						platformIdx = 7;
					}
					else
					{
						platformIdx = 0;
					}
				}else{
					platformIdx = 0;
				}
			}else if(platformIdx == 7){
				platformIdx = 0;
				offset = new Vector3(0f, 0f, 0f);
			}else if(platformIdx == 2){
				platformIdx = 3;
				offset = new Vector3(0f, 0f, 100f);	
				}
			else if(platformIdx == 1){
				platformIdx = 3;
				offset = new Vector3(0f, 0f, 40f);
			}
			else if(platformIdx == 4)
			{
				lastPlatform.transform.localScale = brokenTrackScale;	
				// On the exit roll, the next run is mirrored (x -1) 60% of the time.
				if(Random.value < 0.2)
				{
					if(Random.value < 0.6)
					{
						brokenTrackScale = new Vector3(-1f, 1f, 1f);
					}else{
						brokenTrackScale = new Vector3(1f, 1f, 1f);
					}
					platformIdx = 0;
				}
			}

			// From the 18th count on, and every 18 after, this overrides the transition outside
			// the tutorial.
			if(mainScript.noOfPlatformsCreated > 0 && mainScript.noOfPlatformsCreated % 18 == 0 && !mainScript.tutEnabled  )
			{
				platformIdx = GetRandomPlatform(2, 4, 5, 6, 8);
				if(platformIdx == 0 || platformIdx == 4 || platformIdx == 5 || platformIdx == 6 || platformIdx == 8){
					// Indices 4, 5, 6 and 8 join directly. Index 2 gets a z gap of 70, or 560 with
					// index 3 if increaseOffset is set.
					offset = new Vector3(0f, 0f, 0f);
				}else{
					if(Random.value < 0f)
					{
						increaseOffset = poolingScript.ActivateGong(lastPlatform.transform.position);
						NGUIDebug.Log(increaseOffset + string.Empty);
					}
					if(increaseOffset)
					{
						offset = new Vector3(0f, 0f, 560f);
						platformIdx = 3;
						increaseOffset = false;
					}
					else
					{
						offset = new Vector3(0f, 0f, 70f);
					}
				}
			}
		}
	}

	int GetRandomPlatform(params int[] arr){
		// The int overload excludes the upper bound, so each element is equally likely.
		int rand = Random.Range(0, arr.Length); 
		return arr[rand];
	}

	public void InstantiateTutCollider(Vector3 pos)
	{
		Instantiate(tutCol, pos, Quaternion.identity);
	}

	public void SetOffset(Vector3 offsetPos)
	{
		offset = offsetPos;
	}
}
