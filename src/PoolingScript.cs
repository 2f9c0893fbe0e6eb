/*
 * Keeps pools of pre-made obstacles, coins, power-ups, patterns and one Gong, and places items by
 * moving and activating inactive entries. The random helpers retry until they find an inactive
 * entry, while coins are taken in array order. pathLane holds lane x offsets; only indices 0 to 2
 * are drawn, so it needs at least three.
 */
using UnityEngine;

public class PoolingScript : MonoBehaviour
{
    public GameObject[] obstaclePool;
    public GameObject[] CoinsPool;
    public GameObject[] powerUpsPool;
    public GameObject[] pattern;

    private Vector3 coinsOffset;

    public float[] pathLane;

    int lastObstacleIdx;

    public GameObject Gong;

    void Start()
    {
    }

    /// <summary>
    /// Draws random indices until it hits an inactive entry.
    /// </summary>
    GameObject GetInActivatedObject(GameObject[] poolArray)
    {
        int index = Random.Range(0, poolArray.Length);

        while (poolArray[index].active == true)
        {
            index = Random.Range(0, poolArray.Length);
        }
        return poolArray[index];
    }

    /// <summary>
    /// Also requires the entry to be named "Crystal".
    /// </summary>
    GameObject GetInActivatedObjectForBroken(GameObject[] poolArray)
    {
        int index = Random.Range(0, poolArray.Length);

        while (poolArray[index].active == true || poolArray[index].name != "Crystal")
        {
            index = Random.Range(0, poolArray.Length);
        }
        return poolArray[index];
    }
    /// <summary>
    /// Spaces quantity obstacles evenly over 45*length units, starting half a step in. Example:
    /// quantity 3 and length 2 give a step of 30, so obstacles sit at z +15, +45 and +75. Each
    /// takes the spawn point's rotation.
    /// </summary>
    public void PlaceObstacles(int quantity, float length, Transform spawnPoint)
    {

        float distance = 45 * length / quantity;
        Vector3 position = spawnPoint.transform.position + new Vector3(0, 0, distance / 2);//extra 
        for (int iter = 0; iter < quantity; iter++)
        {
            GameObject toActivate = GetInActivatedObject(obstaclePool);

            // thrid platform has crystal spwaning position changing patterns which needs to random the position in lane
            if (toActivate.name == "Crystal")
            {
                toActivate.transform.position = position + new Vector3(pathLane[Random.Range(0, 3)], 0, distance * iter);

            }
            else
            {
                toActivate.transform.position = position + new Vector3(0, 0, distance * iter);
            }
            toActivate.transform.rotation = spawnPoint.rotation;
            toActivate.SetActiveRecursively(true);
        }
    }

    public void PlaceObstacleOnBrokenPath(Vector3 positon)
    {
        GameObject toActivate = GetInActivatedObjectForBroken(obstaclePool);
        toActivate.transform.position = positon;
        toActivate.SetActiveRecursively(true);
    }

    public void PlacePowerup(Transform spawnPoint)
    {
        GameObject toActivate = GetInActivatedObject(powerUpsPool);
        toActivate.transform.position = spawnPoint.position;
        toActivate.SetActiveRecursively(true);

    }

    /// <summary>
    /// One random lane is used for the whole run, and position advances before each coin, so the
    /// first coin sits one step past spawnPoint.
    /// </summary>
    public void PlaceCoins(int quantity, Vector3 distance, Vector3 spawnPoint)
    {
        Vector3 offset = new Vector3(0, 3, 0);
        Vector3 position = spawnPoint + new Vector3(pathLane[Random.Range(0, 3)], 0, 0);
        for (int iter = 0; iter < quantity; iter++)
        {
            position = position + distance;
            ActivateCoins(position);

        }
    }

    /// <summary>
    /// If no coin is inactive, the coin is simply not placed.
    /// </summary>
    void ActivateCoins(Vector3 position)
    {
        foreach (GameObject coin in CoinsPool)
        {
            if (!coin.active)
            {
                coin.SetActiveRecursively(true);
                coin.transform.position = position;
                break;
            }
        }
    }

    /// <summary>
    /// 60% of the time it uses pattern 1 raised by 2 units, otherwise pattern 0; it does nothing if
    /// the chosen pattern is already active.
    /// </summary>
    public void ActivatePattern(Vector3 position)
    {
        int patternNo = 0;
        Quaternion rotation = Quaternion.identity;
        coinsOffset = Vector3.zero;

        if (Random.value < 0.6)
        {
            patternNo = 1;
            coinsOffset = new Vector3(0, 2, 0);
        }
   
        if (!pattern[patternNo].active)
        {
            pattern[patternNo].transform.position = position + coinsOffset;
            pattern[patternNo].transform.rotation = rotation;
            pattern[patternNo].SetActiveRecursively(true);
        }
    }

    /// <summary>
    /// Always uses pattern 1 and rolls it 180° about z half the time; it is repositioned even if
    /// already active.
    /// </summary>
    public void ActivatePatternGong(Vector3 position)
    {
        int patternNo = 1;
        Quaternion rotation = Quaternion.identity;
        coinsOffset = new Vector3(0, 0, 0);

        if (Random.value < 0.5)
        {
            rotation = Quaternion.Euler(0, 0, 180);
        }

        pattern[patternNo].transform.position = position + coinsOffset;
        pattern[patternNo].transform.rotation = rotation;
        pattern[patternNo].SetActiveRecursively(true);
    }

    /// <summary>
    /// Places the Gong only if it is inactive: 40% of the time at normal scale, otherwise mirrored
    /// on x. Returns whether it was placed.
    /// </summary>
    public bool ActivateGong(Vector3 position)
    {
        if (!Gong.active)
        {
            if (Random.value < 0.4)
            {
                Gong.transform.localScale = new Vector3(1, 1, 1);
            }
            else
            { Gong.transform.localScale = new Vector3(-1, 1, 1); }
            Gong.transform.position = position;
            Gong.SetActiveRecursively(true);
            return true;
        }
        return false;
    }
}
