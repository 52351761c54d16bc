/*
 * Once per second while time and lives remain, spawns one character at a random side. It picks the
 * type by weighted chance and sends the character toward that side's booth.
 */
using UnityEngine;


public class QueueBehaviour : MonoBehaviour
{
    public Transform leftSpawnPoint;
    public Transform rightSpawnPoint;
    public Transform leftBooth;
    public Transform rightBooth;

    private int spawnDelay;
    private int spawnInterval;

    /// <summary>
    /// Slots 0, 1 and 2 must match TypeGenerator's results, which UIManager.Counter counts as
    /// voter, criminal and uncounted.
    /// </summary>
    public GameObject[] voterArray = new GameObject[2];

    // Start is called before the first frame update
    void Start()
    {
        spawnDelay = 1;
        spawnInterval = 1;
        InvokeRepeating("SpawnVoter",spawnDelay,spawnInterval);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void SpawnVoter()
    {
        // When time or lives reach zero, nothing is spawned, although the repeating invoke keeps
        // running.
        if(UIManager.timerNum > 0 && UIManager.lifeNum>0) {
            var rand = Random.value;
            if(rand > 0.5f)
            {
                GameObject voter = Instantiate(voterArray[TypeGenerator()],rightSpawnPoint.position,Quaternion.identity);
                voter.GetComponent<VoterBehaviour>().SetVotingBooth(rightBooth);
            }
            else
            {
                GameObject voter = Instantiate(voterArray[TypeGenerator()],leftSpawnPoint.position,Quaternion.identity);
                voter.GetComponent<VoterBehaviour>().SetVotingBooth(leftBooth);
            }}
    }
    private int TypeGenerator()
    {
        // Range(0,1000) returns 0 to 999, so 599 gives type 0, 600 gives type 1, and 995 gives
        // type 2.
        var randType = Random.Range(0,1000);
        if (randType<600){   //60%
            randType =0;
        }
        else if (randType >= 600 && randType < 990){   //39%
            randType =1;
        }
        else {                                          //1%
            randType = 2;
        }
        UIManager.Counter(randType);
        return randType;
    }

}
