/*
 * Works out a level score from parked cars and remaining seconds, adds it to the saved TotalScore,
 * and then swaps the score_txt text between score and time every 2 seconds with no end. A win with
 * 2 parked and 30 seconds left scores 1000 + 300 = 1300; a loss scores parked cars only. The text
 * changes first and the wait comes after it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class ScoreManager : MonoBehaviour
{
    int totalParking;
    int levelname;

    int life;
    int lastUi = 0;
    int totalCoin;
    int levelscore;

    bool showTime;
    void Start()
    {

    }

    void Update()
    {

    }
    public void saveScore(int gameState, int totalParked, int timer)
    {
        if (gameState == 1)
        {
            levelscore = totalParked * 500 + timer * 10;
        }
        else if (gameState == 2)
        {
            levelscore = totalParked * 500;
        }
        int totalscore = PlayerPrefs.GetInt("TotalScore") + levelscore;

        Text score = GameObject.Find("score_txt").GetComponent<Text>();

        score.text = "Score : " + levelscore;
        score.resizeTextMaxSize = 30;

        PlayerPrefs.SetInt("TotalScore", totalscore);
        StartCoroutine(showScore(timer));
    }
    public IEnumerator showScore(int timer)
    {

        Text score = GameObject.Find("score_txt").GetComponent<Text>();
        if (showTime)
        {
            score.text = "Score : " + levelscore;
        }
        if (!showTime)
        {
            score.text = "Time : " + timer;
        }


        showTime = !showTime;
        yield return new WaitForSeconds(2);
        StartCoroutine(showScore(timer));
    }
}
