/*
 * Lays track pieces end to end from nine pools, environment1 to environment9, gathered into Track1
 * by index. Each CreatePltforms call takes an inactive piece from the pool at platformIdx and
 * places it at the previous piece's EndPoint, with y forced to 0, plus offset. It then chooses the
 * next platformIdx and offset by fixed transition rules. Start builds the first nine pieces.
 */
using UnityEngine;

public class PlatfomPoolingScript : MonoBehaviour
{
    public GameObject[] environment1;
    public GameObject[] environment2;
    public GameObject[] environment3;
    public GameObject[] environment4;
    public GameObject[] environment5;
    public GameObject[] environment6;
    public GameObject[] environment7;
    public GameObject[] environment8;
    public GameObject[] environment9;
    public GameObject[][] Track1;

    /// <summary>
    /// Most recently placed piece; its EndPoint child anchors the next one.
    /// </summary>
    private GameObject lastPlatform;
    private Vector3 intantiationPosition;

    /// <summary>
    /// Gap along z applied to the next piece, set after each placement.
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// Count of placed pieces; every 18th may start a new random section.
    /// </summary>
    public int platformNo;

    public int platformIdx;

    bool increaseOffset;

    private PoolingScript poolingScript;

    /// <summary>
    /// Scale given to the next index-4 piece; an x of -1 mirrors it.
    /// </summary>
    Vector3 brokenTrackScale;

    void Start()
    {
        brokenTrackScale = new Vector3(1, 1, 1);
        Track1 = new GameObject[9][];
        Track1[0] = environment1;
        Track1[1] = environment2;
        Track1[2] = environment3;
        Track1[3] = environment4;
        Track1[4] = environment5;
        Track1[5] = environment6;
        Track1[6] = environment7;
        Track1[7] = environment8;
        Track1[8] = environment9;

        poolingScript = GetComponent<PoolingScript>();

        for (int iter = 0; iter < 9; iter++)
        {
            CreatePltforms();
        }
    }
    public void CreatePltforms()
    {
        // The first piece goes at (0, 0, -5) with no offset.
        if (lastPlatform == null) // create first platform
        {
            lastPlatform = GetInActivatedPlatform(Track1[platformIdx]);
            lastPlatform.transform.position = new Vector3(0, 0, -5);
            lastPlatform.SetActiveRecursively(true);
            platformNo++;
        }
        else
        {
            intantiationPosition = lastPlatform.transform.FindChild("EndPoint").position;
            intantiationPosition.y = 0;

            // Turns off the previous piece's BoostJumpCollider when the piece about to be placed
            // is index 0, 4, 6 or 7.
            if (platformIdx == 0 || platformIdx == 4 || platformIdx == 7 || platformIdx == 6)
            {
                lastPlatform.transform.FindChild("BoostJumpCollider").gameObject.SetActiveRecursively(false);
            }
            lastPlatform = GetInActivatedPlatform(Track1[platformIdx]);
            lastPlatform.transform.position = intantiationPosition + offset;
            lastPlatform.SetActiveRecursively(true);
            platformNo++;

            // Transitions: 3, 5 and 8 go to 0; 6 goes to 7 or 0 with even odds; 7 goes to 0; 1 and
            // 2 go to 3 with an 80 gap; 4 repeats until a 20% roll returns to 0. Only index 0
            // reaches the every-18th check.
            if (platformIdx == 3 || platformIdx == 5 || platformIdx == 6 || platformIdx == 8)
            {
                offset = new Vector3(0, 0, 0);

                if (platformIdx == 6)
                {
                    if (Random.value < 0.5)
                    {
                        platformIdx = 7;
                    }
                    else
                    { platformIdx = 0; }
                }
                else
                { platformIdx = 0; }
            }
            else if (platformIdx == 7)
            {
                platformIdx = 0;
                offset = new Vector3(0, 0, 0);
            }
            else if (platformIdx == 1 || platformIdx == 2)
            {
                platformIdx = 3;
                offset = new Vector3(0, 0, 80);
            }
            else if (platformIdx == 4)
            {
                lastPlatform.transform.localScale = brokenTrackScale;

                // On the 20% exit, a coin flip also picks the mirroring for the next index-4 run.
                if (Random.value < 0.2)
                {
                    if (Random.value < 0.5)
                    {
                        brokenTrackScale = new Vector3(-1, 1, 1);
                    }
                    else
                    {
                        brokenTrackScale = new Vector3(1, 1, 1);
                    }
                    platformIdx = 0;
                }
            }
            else if (platformNo % 18 == 0)
            {
                // Example: when platformNo reaches 36, one of 0, 2, 4, 1, 5, 6, 8 is drawn with
                // equal odds; 1 or 2 get a 60 gap.
                platformIdx = GetRandomPlatform(0, 2, 4, 1, 5, 6, 8);

                if (platformIdx == 0 || platformIdx == 4 || platformIdx == 5 || platformIdx == 6 || platformIdx == 8)
                {
                    offset = new Vector3(0, 0, 0);
                }
                else
                {
                    if (Random.value < 0f)
                    {
                        increaseOffset = poolingScript.ActivateGong(lastPlatform.transform.position);
                        NGUIDebug.Log(increaseOffset + "");
                    }

                    // A placed gong widens the gap to 560 and forces index 3 next, then the flag
                    // is cleared.
                    if (increaseOffset)
                    {
                        offset = new Vector3(0, 0, 560);
                        platformIdx = 3;
                        increaseOffset = false;
                    }
                    else
                    {
                        offset = new Vector3(0, 0, 60);
                    }
                }
            }
        }
    }

    int GetRandomPlatform(params int[] arr)
    {
        int toReturn = Random.Range(0, arr.Length);
        return arr[toReturn];
    }

    /// <summary>
    /// Returns the first inactive piece in array order; if every piece is active, element 0 is
    /// returned.
    /// </summary>
    GameObject GetInActivatedPlatform(GameObject[] poolArray)
    {        
        int idx = 0;
        
        for (int i = 0; i < poolArray.Length; i++)
        {
            if (!poolArray[i].active)
            {
                idx = i;
                break;
            }
        }

        return poolArray[idx];
    }
}
