/*
 * Main menu that switches between the main, manual and level panels, and stores a difficulty value
 * before loading the play scene.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class MenuManagement : MonoBehaviour
{
    public GameObject main;
    public GameObject manual;
    public GameObject level;

    /// <summary>
    /// This is static so it keeps its value after the scene loads. VoterBehaviour passes it to the
    /// animator's Forward parameter.
    /// </summary>
    public static float iLevel;
    // Start is called before the first frame update
    void Start()
    {
        level.SetActive(false);
        manual.SetActive(false);
    }
    public void StartGame()
    {
        level.SetActive(true);
    }
    public void UserManual()
    {
        manual.SetActive(true);
        main.SetActive(false);
        level.SetActive(false);
    }
    public void BackToMain()
    {
        main.SetActive(true);
        manual.SetActive(false);
    }
    public void QuitGame()
    {
        Application.Quit();
    }
    public void Level1()
    {
        // Levels 1, 2 and 3 set 0.5, 0.8 and 1.1.
        iLevel = 0.5f;
        SceneManager.LoadScene("VotingBoothScene");
    }
    public void Level2()
    {
        iLevel = 0.8f;
        SceneManager.LoadScene("VotingBoothScene");
    }
    public void Level3()
    {
        iLevel = 1.1f;
        SceneManager.LoadScene("VotingBoothScene");
    }
}
