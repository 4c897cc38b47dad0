/*
 * Switches UI panels by index, shows or hides the vehicle controls, and writes the HUD text.
 * findGameObject must run before updateStatus, because the Text fields stay null until it looks
 * them up by object name.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIHandler : MonoBehaviour {
    
    public GameObject[] UI;
    [HideInInspector]
    public Sprite[] startImage;
    [HideInInspector]
    public GameObject[] vehicleControll;
    Text Coin_txt;
    Text level_txt;
    Text score_txt;
    Text timer_txt;
    Text parking_txt;
    int textMaxSize=15;
    /// <summary>
    /// Hides every panel and then shows the listed ones, so the array is the complete set left
    /// visible. Each index must be below UI.Length.
    /// </summary>
    public void panel(int[] k)
   {
       for(int i=0;i<UI.Length;i++)
       {
           UI[i].SetActive(false);
       }
       for(int i=0;i<k.Length;i++)
       {
           UI[k[i]].SetActive(true);
       }
   }
    
    /// <summary>
    /// Any nonzero k shows all the controls, and zero hides them.
    /// </summary>
    public void gameControll(int k)
    {
        for(int i=0;i<vehicleControll.Length;i++)
        {
           vehicleControll[i].SetActive(k != 0);
        }
    }
    /// <summary>
    /// Coin and score are read straight from PlayerPrefs, so earnings appear once coinCollect has
    /// saved them.
    /// </summary>
    public void updateStatus(int currentlevel,int ParkingAreaLeft)
    {
        Coin_txt.text = "COIN : " + PlayerPrefs.GetInt("Coin") + "";
        level_txt.text ="LEVEL : "+ currentlevel ;
        score_txt.text ="SCORE : "+ PlayerPrefs.GetInt("TotalScore")+"" ;
        parking_txt.text ="P : "+ ParkingAreaLeft;
        
    }
   public void findGameObject()
    {
        Coin_txt = GameObject.Find("coin_txt").GetComponent<Text>();
        level_txt = GameObject.Find("level_txt").GetComponent<Text>();
        score_txt = GameObject.Find("score_txt").GetComponent<Text>();
        timer_txt = GameObject.Find("timer_txt").GetComponent<Text>();
        parking_txt = GameObject.Find("parking_txt").GetComponent<Text>();
        // parking_txt keeps its own best-fit maximum, while the other four texts are capped at 15.
        Coin_txt.resizeTextMaxSize = textMaxSize;
        score_txt.resizeTextMaxSize = textMaxSize;
        timer_txt.resizeTextMaxSize = textMaxSize;
        level_txt.resizeTextMaxSize = textMaxSize;
    }

}
