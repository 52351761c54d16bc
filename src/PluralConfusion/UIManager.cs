/*
 * Keeps the round's shared state in static fields that other scripts read and change directly,
 * along with the Text labels that show it. Start finds the labels by tag and resets the score, the
 * counts, five lives and a 100-second timer. It then starts a one-second tick that ends the round
 * once time or lives run out. The static label methods need Start to have found the labels first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
    //Variable Defn
    //----------UI----------
    public GameObject gameover;
    //Score
    public static Text currentScore;
    /// <summary>
    /// Score, changed directly by the booths and the destroy zone.
    /// </summary>
    public static int counter;
    //Timer
    public static Text timer;
    public static float timerNum;
    //Voters
    public static Text voterCounter;
    public static int voterCount;
    //Criminals
    public static Text criminalCounter;
    public static int criminalCount;
    //Lives
    public static Text liveCounter;
    public static int lifeNum;

    // Start is called before the first frame update
    void Start()
    {
        //----------UI----------
        //Score
        currentScore = GameObject.FindGameObjectWithTag("Score").GetComponent<Text>();

        //Timer
        timer = GameObject.FindGameObjectWithTag("Timer").GetComponent<Text>();

        //Voters
        voterCounter = GameObject.FindGameObjectWithTag("VoterCounter").GetComponent<Text>();

        //Criminals
        criminalCounter = GameObject.FindGameObjectWithTag("CriminalCounter").GetComponent<Text>();

        //Lives
        liveCounter = GameObject.FindGameObjectWithTag("LiveCounter").GetComponent<Text>();

        timerNum = 100f;
        // The first tick comes one second after Start, then one comes every second.
        InvokeRepeating("Timer",1.0f,1.0f);

        //----------Variables----------
        lifeNum = 5;
        counter = 0;
        voterCount = 0;
        criminalCount = 0;

        gameover.SetActive(false);

    }

    public static void UpdateText(int score)
    {
        currentScore.text = "Score : "+score;
    }
    private void Timer()
    {
        if(timerNum<=0 || lifeNum<=0)
        {
            // Stops the tick and shows the game-over panel. Spawning halts too, because
            // QueueBehaviour checks the same values.
            CancelInvoke();
            gameover.SetActive(true);
        }
        else
        {
            timerNum-= 1f;
            // The first tick from 100 shows 99.
            timer.text = Mathf.RoundToInt(timerNum).ToString();
        }
    }
    public static void VoterCounterText(int count)
    {
        // Single digits get a leading zero, so 7 shows as 07.
        if(count<=9)
        {
            voterCounter.text = "0"+count.ToString();
        }
        else{
            voterCounter.text = count.ToString();
        }

    }
    public static void CriminalCounterText(int count)
    {
        if(count<=9)
        {
            criminalCounter.text = "0"+count.ToString();
        }
        else{
            criminalCounter.text = count.ToString();
        }

    }
    public static void LiveCounterText(int count)
    {
        liveCounter.text = count.ToString();
    }
    public static void Counter(int randType)
    {
        // Type 2 is not counted.
        if(randType ==0){
            voterCount+=1;
            VoterCounterText(voterCount);
        }
        else if(randType ==1){
           criminalCount += 1;
            CriminalCounterText(criminalCount);
        }
    }
    //Restart Button process
    public void RestartGame()
    {
        // Reloading runs Start again, which resets all the static values.
        SceneManager.LoadScene("VotingBoothScene");
    }
    //Back Button process
    public void BackToMain()
    {
        SceneManager.LoadScene("Menu");
    }
}
