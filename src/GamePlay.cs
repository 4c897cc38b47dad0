/*
 * Runs one parking level: it reads the chosen level and car from PlayerPrefs, spawns two player
 * cars and a chain of hidden parking bays, and then drives the HUD, pause, fail, time-up and
 * completion panels. Start launches the Initialize coroutine, which calls loadCar and then
 * loadGameAssets, because the timer lookup needs the level and car that loadCar reads. It then
 * enables the active car's control scripts and reveals the first bay. While playing, enemyDown
 * counts each parked car, reveals the next bay and hands control to the other car via switchCar.
 * Life and time can be bought with coins in Test mode or earned through a rewarded video in Live
 * mode. Every ending path stops play by clearing the static GameStart flag, then scores the run in
 * saveScore.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;
public class GamePlay : MonoBehaviour
{


    /// <summary>
    /// Statics such as GameStart, ParkingAreaLeft and carLeft are shared with other scripts, so
    /// Start and Initialize reset them for each scene load.
    /// </summary>
    public Sprite[] StartSprite;

    public enum mode { Test, Live }
    public mode Mode = mode.Live;

    /// <summary>
    /// Panels indexed by number; SetActiveItem shows a chosen subset, and lastUi remembers the
    /// index for restoring or guarding later.
    /// </summary>
    public GameObject[] UI;
    public GameObject[] Players;
    public GameObject[] tut;
    public GameObject[] levelProps;
    public static bool GameStart;
    public GameObject arrow;
    public GameObject shadow;
    public static int ParkingAreaLeft;
    public static int carLeft;
    public GameObject Force;
    public GameObject EnemyContainer;
    public GameObject healthbar;
    [HideInInspector]
    public GameObject[] PlayerVehicle;
    [HideInInspector]
    public GameObject PlayerVehicle2nd;
    [HideInInspector]
    public int CarNumber;
    [HideInInspector]
    public int currentlevel;
    Image CollisionSprite;
    static public GameObject parkingBG;
    Text PText;
    Text fps;
    Text parking_txt;
    Text Coin_txt;
    Text level_txt;
    bool sceneLoaded;
    bool showTime;
    /// <summary>
    /// Bays in the order they must be used; filled by loadCar from the third levelPath entry onward
    /// and revealed one at a time.
    /// </summary>
    GameObject[] parkingArea;
    GameObject player;
    int totalParking;
    int totalParked;
    int unlockedLevel;

    int life;
    int lastUi = 0;
    int totalCoin;
    int levelscore;
    public static int levelDone = 0;
    public GameObject levelPropsPostion;

    /// <summary>
    /// Per-level upper limit (indexed by currentlevel - 1) on the spawn-point index that
    /// _RandomNumber may accept.
    /// </summary>
    int[] playerPostion = new int[] { 0, 21, 3, 8, 9, 4, 1, 14, 13, 16, 17, 8, 15, 11, 15, 16, 17, 13, 12, 1 };
    int[] oldValue = new int[] { };

    int[] panelNumbers;
    /// <summary>
    /// Per-level pair of Players prefab indexes: column 0 is the first controlled car, column 1 the
    /// second. For level 2 this gives prefabs 2 and 3.
    /// </summary>
    int[,] car = new int[,] { { 0, 1 }, { 2, 3 }, { 0, 0 }, { 0, 1 }, { 2, 3 }, { 0, 0 }, { 0, 1 }, { 2, 3 }, { 0, 0 }, { 0, 1 }, { 2, 3 }, { 0, 0 }, { 0, 1 }, { 2, 3 }, { 0, 0 }, { 0, 1 }, { 2, 3 }, { 0, 0 }, { 0, 2 }, { 0, 0 } };

    /// <summary>
    /// Rows are chosen by CarNumber - 1 and columns by currentlevel - 1; loadGameAssets adds both
    /// tables plus 10 to set the start time.
    /// </summary>
    int[,] levelTimer = new int[,] {{ 25, 35, 35, 33, 36, 60, 47, 78, 63, 49, 74, 70, 98, 121, 325, 85, 58, 355, 250, 314 }
    , { 25, 35, 35, 33, 36, 60, 47, 78, 63, 49, 74, 70, 98, 121, 325, 85, 58, 355, 250, 314 } };
    int[,] extraTime = new int[,] {{ 50, 50, 45, 45, 40, 40, 35, 35, 30, 30, 25, 25, 20, 20, 15, 15, 10, 10, 5, 5 }
    , { 25, 25, 22, 22, 20, 20, 16, 16, 15, 15, 12, 12, 10, 10, 7, 7, 5, 5, 5, 5 } };
    /// <summary>
    /// Holds spawn-point indexes already taken by _RandomNumber; loadCar fills it with 100 so empty
    /// slots do not match a real pick.
    /// </summary>
    int[] usedPositions;
    int randomNumber;
    int parkingAreaAdded;
    int nextValue;
    bool newValue;
    static public bool trollyAttached;
    bool playerPlaced_1st;
    bool playerPlaced_2nd;
    soundControll soundhandler;
    void Start()
    {
        // The AD component is fetched here before Initialize runs, because Initialize ends by
        // requesting an interstitial through it.
        Ad = (AD)GetComponent(typeof(AD));
        GameStart = false;
        Time.timeScale = 1f;
        sceneLoaded = false;
        levelDone = 0;
        StartCoroutine(Initialize());
        // Keeps the device screen awake for the whole level.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        soundhandler = transform.GetComponent<soundControll>();
        soundhandler.sound_();

        playerPlaced_1st = false;
        playerPlaced_2nd = false;
    }
    public GameObject _EnemyPosition;
    public GameObject[] Enemy_;
    TrollyManagement trollyData;
    [HideInInspector]
    public Vector3 newPostion;
    [HideInInspector]
    public Vector3 newRotaion;
    [HideInInspector]
    public GameObject lastPostionObject;
    [HideInInspector]
    public Transform targetObject;
    GameObject carload;
    void Update()
    {

        // The index totalParking - ParkingAreaLeft is the next bay to fill: with 3 bays and 2 left
        // it points at parkingArea[1], the same bay enemyDown has just revealed.
        if (GameStart && parkingArea.Length > 0 && sceneLoaded && parkingArea[totalParking - ParkingAreaLeft])
        {
            arrow.transform.LookAt(parkingArea[totalParking - ParkingAreaLeft].transform);
        }


        if (Input.GetKeyDown(KeyCode.Escape) && sceneLoaded && (GameStart || UI[3].activeSelf))
        {
            // Panels 11 and 12 are coin purchase offers; Escape is ignored there so the player
            // must answer them.
            if (lastUi == 11 || lastUi == 12)
            {

                return;
            }
            RandomAd.AdLoaded = false;
            if (!UI[3].activeSelf)
            {
                Pause();
            }
            else
            {
                Time.timeScale = 1f;
                Resume();
            }
        }
    }
    IEnumerator Initialize()
    {
        // trollyData must be set before loadCar, which reads level layouts from it.
        trollyData = GetComponent<TrollyManagement>();
        loadCar();
        loadGameAssets();
        panelNumbers = new int[] { 6 };
        SetActiveItem(panelNumbers);

        lastUi = 6;
        arrowDistance(0);

        totalParking = parkingArea.Length;

        ParkingAreaLeft = totalParking;
        carLeft = trollyData.totalcar[currentlevel - 1];
        // The short wait lets the newly spawned cars come up before their control scripts, which
        // are found by type name, are switched on.
        yield return new WaitForSeconds(0.1f);
        MonoBehaviour carController = PlayerVehicle[activeCar].GetComponent("CarController") as MonoBehaviour;
        MonoBehaviour carAudio = PlayerVehicle[activeCar].GetComponent("CarAudio") as MonoBehaviour;
        MonoBehaviour carUserControl = PlayerVehicle[activeCar].GetComponent("CarUserControl") as MonoBehaviour;
        carController.enabled = true;
        carAudio.enabled = true;
        carUserControl.enabled = true;
        transform.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("VolumeLevel");
        transform.GetComponent<AudioSource>().enabled = true;
        yield return new WaitForSeconds(1f);

        // UIcheck counts how often the tutorial was closed; hideTutorial raises it, so level 1
        // shows the tutorial while the count is 5 or less.
        int uicheck = PlayerPrefs.GetInt("UIcheck");
        parkingArea[0].SetActive(true);
        yield return new WaitForSeconds(1f);

        GameStart = true;
        updateStatus();
        if (currentlevel == 1 && uicheck <= 5)
        {
            panelNumbers = new int[] { 5, 9, 10 };
            SetActiveItem(panelNumbers);
            tutorial();

            lastUi = 3;
        }


        else
        {
            panelNumbers = new int[] { 5, 9 };
            SetActiveItem(panelNumbers);

            lastUi = 9;
        }

        // The car is released from kinematic only at the end of this sequence, so it cannot move
        // during the intro delays.
        PlayerVehicle[activeCar].GetComponent<Rigidbody>().isKinematic = false;
        // Update waits for sceneLoaded before it aims the arrow or handles Escape.
        sceneLoaded = true;
        Ad.RequestInterstitial();
    }

    public void updateStatus()
    {
        // Coins come from PlayerPrefs rather than totalCoin, so the HUD shows the saved balance,
        // including spending from getMoreLife and getMoreTime.
        Coin_txt.text = "" + PlayerPrefs.GetInt("Coin");
        healthbar.GetComponent<Slider>().value = life;
        parking_txt.text = "Parking Left : " + ParkingAreaLeft;
        level_txt.text = "LEVEL : " + currentlevel;
    }
    public void tutorial()
    {

        // Controller value 0 shows tut[1]; any other value shows tut[0].
        int controlMode = PlayerPrefs.GetInt("Controller");
        if (currentlevel > 1) { return; }
        if (controlMode == 0)
        {

            tut[1].SetActive(true);
            tut[0].SetActive(false);
        }
        else
        {

            tut[1].SetActive(false);
            tut[0].SetActive(true);
        }
    }

    public void hideTutorial()
    {
        Debug.Log("hideTut");
        // Each close raises the saved count that Initialize compares with 5.
        PlayerPrefs.SetInt("UIcheck", PlayerPrefs.GetInt("UIcheck") + 1);
        panelNumbers = new int[] { 5, 9 };
        SetActiveItem(panelNumbers);

        lastUi = 9;
    }
    /// <summary>
    /// Keeps the session tally and the saved coin balance in step, 100 at a time.
    /// </summary>
    public void coinCollect()
    {
        totalCoin += 100;

        int coin = PlayerPrefs.GetInt("Coin") + 100;
        PlayerPrefs.SetInt("Coin", coin);
        updateStatus();
    }
    public void coindeduct()
    {
        totalCoin -= 100;
        int coin = PlayerPrefs.GetInt("Coin") - 100;
        PlayerPrefs.SetInt("Coin", coin);

        Debug.Log(totalCoin);

        updateStatus();
    }
    public void arrowDistance(int i)
    {
        // CarNumber is 1-based, hence the - 1; i picks one of that car's preset arrow offsets.
        arrow.transform.localPosition = trollyData.arrowDistance[CarNumber - 1][i];
    }
    public void loadCar()
    {

        currentlevel = PlayerPrefs.GetInt("CurrentLevel");
        parkingArea = new GameObject[trollyData.parkingLength[(currentlevel - 1)]];
        CarNumber = PlayerPrefs.GetInt("car");
        // unlockedLevel is the saved progress for the chosen car plus one, meaning the furthest
        // playable level; LeveComplete advances progress only when it equals currentlevel.
        if (CarNumber == 1) { unlockedLevel = PlayerPrefs.GetInt("Car1Level") + 1; Debug.Log(unlockedLevel + " unlockedLevel"); }
        if (CarNumber == 2) { unlockedLevel = PlayerPrefs.GetInt("Car2Level") + 1; Debug.Log(unlockedLevel + " unlockedLevel"); }
        currentlevel = PlayerPrefs.GetInt("CurrentLevel");
        PlayerVehicle = new GameObject[2];

        Instantiate(levelProps[trollyData.propsPosition[currentlevel - 1][0]], levelPropsPostion.transform.position, levelPropsPostion.transform.rotation);

        // levelPath entries are spawn-point child indexes in use order: entry 0 becomes the first
        // player car, entry 1 the second, and every later entry a hidden bay appended to
        // parkingArea.
        for (int i = 0; i < trollyData.levelPath[(currentlevel - 1)].Length; i++)
        {
            if (!playerPlaced_1st)
            {
                playerPlaced_1st = true;
                PlayerVehicle[i] = Instantiate(Players[car[currentlevel - 1, 0]], _EnemyPosition.transform.GetChild(trollyData.levelPath[currentlevel - 1][i]).transform.position, _EnemyPosition.transform.GetChild(trollyData.levelPath[currentlevel - 1][i]).transform.rotation) as GameObject;
                // This controller object is parented to the starting car so it moves with it;
                // switchCar re-parents it on each hand-over.
                transform.parent = PlayerVehicle[activeCar].transform;
                transform.position = PlayerVehicle[activeCar].transform.position;
                transform.rotation = PlayerVehicle[activeCar].transform.rotation;
                PlayerVehicle[i].tag = "Player";

            }
            else if (playerPlaced_1st && !playerPlaced_2nd)
            {
                PlayerVehicle[i] = Instantiate(Players[car[currentlevel - 1, 1]], _EnemyPosition.transform.GetChild(trollyData.levelPath[currentlevel - 1][i]).transform.position, _EnemyPosition.transform.GetChild(trollyData.levelPath[currentlevel - 1][i]).transform.rotation) as GameObject;
                playerPlaced_2nd = true;
            }
            else if (playerPlaced_1st && playerPlaced_2nd)
            {
                GameObject bay = Instantiate(Enemy_[0], _EnemyPosition.transform.GetChild(trollyData.levelPath[currentlevel - 1][i]).transform.position, _EnemyPosition.transform.GetChild(trollyData.levelPath[currentlevel - 1][i]).transform.rotation) as GameObject;


                bay.transform.parent = EnemyContainer.transform;
                bay.SetActive(false);
                parkingArea[parkingAreaAdded] = bay;
                parkingAreaAdded++;

            }


        }
        // activeCar is still 0 here, so the name saved and handed to ParkingTrigger is the first
        // car's.
        PlayerPrefs.SetString("carName", PlayerVehicle[activeCar].name);
        GameStart = true;
        ParkingTrigger.PlayerCar = PlayerVehicle[activeCar];
        usedPositions = new int[_EnemyPosition.transform.childCount];

        for (int i = 0; i < _EnemyPosition.transform.childCount; i++)
        {
            // Spawn markers stay in the scene as position references, but their renderers are
            // hidden.
            usedPositions[i] = 100;
            _EnemyPosition.transform.GetChild(i).GetComponent<Renderer>().enabled = false;
        }
    }
    public void switchCar()
    {

        // This assumes exactly two player cars. The car that has control loses it, becomes
        // kinematic and is retagged "collision". The other car gains control, the tracking object
        // and ParkingTrigger.PlayerCar, and activeCar points at it. Either order of the two cars
        // gives the same hand-over.
        for (int i = 0; i < 2; i++)
        {
            MonoBehaviour carController = PlayerVehicle[i].GetComponent("CarController") as MonoBehaviour;
            MonoBehaviour carAudio = PlayerVehicle[i].GetComponent("CarAudio") as MonoBehaviour;
            MonoBehaviour carUserControl = PlayerVehicle[i].GetComponent("CarUserControl") as MonoBehaviour;


            if (carUserControl.enabled == true)
            {
                carAudio.enabled = false;
                carUserControl.enabled = false;
                carController.enabled = false;
                PlayerVehicle[i].GetComponent<Rigidbody>().isKinematic = true;
                PlayerVehicle[i].tag = "collision";
            }
            else
            {

                panelNumbers = new int[] { 5, 9 };
                SetActiveItem(panelNumbers);

                lastUi = 9;
                transform.position = PlayerVehicle[i].transform.position;
                transform.rotation = PlayerVehicle[i].transform.rotation;
                transform.parent = PlayerVehicle[i].transform;
                PlayerVehicle[i].tag = "Player";
                carAudio.enabled = true;
                carUserControl.enabled = true;
                carController.enabled = true;
                ParkingTrigger.PlayerCar = PlayerVehicle[i];
                activeCar = i;
                // Clearing the saved pose makes resetPostion fall back to this car's spawn point
                // until a new pose is stored.
                newPostion = new Vector3(0, 0, 0);
                newRotaion = new Vector3(0, 0, 0);
                Debug.Log(activeCar);
            }

        }
    }

    public void resetPostion()
    {
        // An x of 0 is read as no saved pose. The fallback uses levelPath entry activeCar, which
        // is that car's own spawn point because the first two entries spawn the two cars.
        if (newPostion.x == 0)
        {
            PlayerVehicle[activeCar].transform.rotation = _EnemyPosition.transform.GetChild(trollyData.levelPath[(currentlevel - 1)][activeCar]).transform.rotation;
            PlayerVehicle[activeCar].transform.position = _EnemyPosition.transform.GetChild(trollyData.levelPath[(currentlevel - 1)][activeCar]).transform.position;
        }
        else
        {
            // Only pitch and yaw are restored; roll is forced to 0 so the car lands upright.
            PlayerVehicle[activeCar].transform.eulerAngles = new Vector3(newRotaion.x, newRotaion.y, 0);
            PlayerVehicle[activeCar].transform.position = newPostion;
        }
        // Velocity is cleared so the car does not keep its old momentum after the jump.
        PlayerVehicle[activeCar].GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
    }

    void _RandomNumber()
    {
        // Draws a spawn-point index and rejects it if it is already used or above this level's
        // playerPostion limit, retrying by recursion. An accepted value is stored at nextValue,
        // which then advances.
        randomNumber = UnityEngine.Random.Range(0, _EnemyPosition.transform.childCount);
        oldValue = new int[usedPositions.Length];
        newValue = true;


        for (int i = 0; i < usedPositions.Length; i++)
        {
            oldValue[i] = usedPositions[i];

            if (randomNumber == usedPositions[i] || (randomNumber > playerPostion[currentlevel - 1]))
            {

                newValue = false;
            }
        }

        if (newValue)
        {
            usedPositions[nextValue] = randomNumber;
            nextValue++;
        }
        else
        {
            _RandomNumber();
        }


    }

    public void loadGameAssets()
    {
        timer.currentLevel = currentlevel;
        // For car 1 on level 1: 25 + 50 + 10 = 85 seconds.
        timer.timeLeft = levelTimer[CarNumber - 1, currentlevel - 1] + extraTime[CarNumber - 1, currentlevel - 1] + 10;
        life = 100;
        // HUD texts are found by object name, so the scene must contain objects named FPS,
        // parking_txt, coin_txt and Distance_mesh.
        fps = GameObject.Find("FPS").GetComponent<Text>();
        fps.gameObject.SetActive(true);
        parking_txt = GameObject.Find("parking_txt").GetComponent<Text>();
        parking_txt.resizeTextMaxSize = 12;
        Coin_txt = GameObject.Find("coin_txt").GetComponent<Text>();
        Coin_txt.resizeTextMaxSize = 12;
        level_txt = GameObject.Find("Distance_mesh").GetComponent<Text>();
        level_txt.resizeTextMaxSize = 12;
        updateStatus();
    }

    public void warning_cancel()
    {
        Time.timeScale = 1f;
        RandomAd.AdLoaded = false;

        // lastUi 9 stands for the normal HUD, which is shown as the pair 5 and 9; any other value
        // restores that single panel.
        if (lastUi == 9)
        {
            panelNumbers = new int[] { 5, 9 };
            SetActiveItem(panelNumbers);
        }
        else
        {
            panelNumbers = new int[] { lastUi };
            SetActiveItem(panelNumbers);
        }

    }
    public void Quit_app()
    {
        Time.timeScale = 1;
        Application.LoadLevel("LevelSelection");
    }

    /// <summary>
    /// Called when a car is parked: one bay and one car fewer, 100 coins, and all panels except 5
    /// are hidden.
    /// </summary>
    public void enemyDown()
    {

        ParkingAreaLeft--;
        carLeft--;
        totalParked++;
        coinCollect();

        panelNumbers = new int[] { 5 };
        SetActiveItem(panelNumbers);

        if (ParkingAreaLeft == 0 && carLeft == 0)
        {
            LeveComplete();

        }
        else if (ParkingAreaLeft != 0 && carLeft != 0)
        {
            // The other car takes over after a 1.5 second delay. Meanwhile the next bay is shown:
            // after the first park totalParked is 1, so parkingArea[1] is revealed.
            StartCoroutine(_switchCar());
            parkingArea[totalParked].SetActive(true);
        }
    }
    public IEnumerator _switchCar()
    {

        yield return new WaitForSeconds(1.5f);
        switchCar();
    }

    public IEnumerator collisioneffect(int damage)
    {
        // Damage is subtracted only while life is positive, so one hit can take life below zero,
        // but it stops falling after that.
        if (life > 0)
        {
            life -= damage;
        }

        updateStatus();
        yield return new WaitForSeconds(1.5f);
        if (Mode == mode.Test)
        {
            // In Test mode a player with 100 or more coins is offered panel 11 to buy life; at
            // exactly 100 this first branch wins.
            if (life <= 0 && PlayerPrefs.GetInt("Coin") >= 100)
            {

                if (!UI[11].activeSelf)
                {
                    panelNumbers = new int[] { 11 };
                    SetActiveItem(panelNumbers);

                    lastUi = 11;
                }

            }
            else if (life <= 0 && PlayerPrefs.GetInt("Coin") <= 100)
            {
                levelFailed();
            }
        }
        else if (Mode == mode.Live)
        {
            // In Live mode panel 14 offers a rewarded video when one is ready; otherwise the level
            // fails at once.
            if (!UI[14].activeSelf)
            {
                if (life <= 0)
                {
                    if (Advertisement.IsReady("rewardedVideo"))
                    {
                        panelNumbers = new int[] { 14 };
                        SetActiveItem(panelNumbers);

                        lastUi = 14;
                    }
                    else
                    {
                        levelFailed();
                    }
                }

            }

        }


    }
    public void getMoreLife()
    {
        // Ignored once play has stopped or the fail panel (lastUi 1) is showing.
        if (!GameStart||lastUi==1) { return; }




        if (Mode == mode.Test)
        {
            // Drag is set back to a low value, undoing the high drag set when a level ends.
            PlayerVehicle[activeCar].GetComponent<Rigidbody>().drag = 0.05f;
            if (PlayerPrefs.GetInt("Coin") >= 100)
            {
                // A purchase restores only 10 life for 100 coins.
                life = 10;
                int coin = PlayerPrefs.GetInt("Coin");
                PlayerPrefs.SetInt("Coin", coin - 100);
                updateStatus();
                panelNumbers = new int[] { 5, 9 };
                SetActiveItem(panelNumbers);

                lastUi = 5;
            }
            else
            {
                levelFailed();
            }
        }
        else if (Mode == mode.Live)
        {
            // In Live mode the reward is given later by HandleShowResult, not here.
            ShowRewardedAd();
        }


    }

    public void cancelMoreLife()
    {
        levelFailed();

    }

    public void getMoreTimePanel()
    {

        if (Mode == mode.Test)
        {
            if (PlayerPrefs.GetInt("Coin") >= 100)
            {
                if (!UI[12].activeSelf)
                {
                    panelNumbers = new int[] { 12 };

                    SetActiveItem(panelNumbers);
                    lastUi = 12;
                }
            }
            else
            {
                Timeup();
            }

        }
        else if (Mode == mode.Live)
        {

            // Panel 13 offers a video for extra time; with no ad ready the run ends through
            // Timeup.
            if (Advertisement.IsReady("rewardedVideo"))
            {
                if (!UI[13].activeSelf)
                {
                    panelNumbers = new int[] { 13 };
                }
                SetActiveItem(panelNumbers);

                lastUi = 13;

            }
            else
            {

                Timeup();


            }

        }

    }
    public void getMoreTime()
    {
        if (!GameStart) { return; }
        PlayerVehicle[activeCar].GetComponent<Rigidbody>().drag = 0.05f;
        if (Mode == mode.Test)
        {

            if (PlayerPrefs.GetInt("Coin") >= 100)
            {
                // 100 coins buy 30 extra seconds, and the time scale is set back to normal.
                timer.timeLeft += 30;
                int coin = PlayerPrefs.GetInt("Coin");
                PlayerPrefs.SetInt("Coin", coin - 100);


                updateStatus();

                panelNumbers = new int[] { 5, 9 };
                SetActiveItem(panelNumbers);

                lastUi = 5;
                Time.timeScale = 1f;
            }
            else
            {
                Timeup();
            }

        }
        else if (Mode == mode.Live)
        {

                ShowRewardedAd();

        }

    }
    public void cancelMoreTime()
    {
        Timeup();

    }



    /// <summary>
    /// Hides every panel, then shows those whose index is in obj; for {5, 9} panels 5 and 9 end up
    /// active and the rest hidden.
    /// </summary>
    public void SetActiveItem(int[] obj)
    {
        for (int i = 0; i < UI.Length; i++)
        {
            if (UI[i])
            {
                UI[i].SetActive(false);
            }
            for (int j = 0; j < obj.Length; j++)
            {

                if (obj[j] == i)
                {

                    UI[i].SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Destroys every object in obj except the one at index carN.
    /// </summary>
    public void DeleteUnusedItem(GameObject[] obj, int carN)
    {
        int i = 0;
        foreach (GameObject _object in obj)
        {
            if (i == carN) { i++; continue; }
            Destroy(_object);
            i++;
        }
    }
    AD Ad;
    public void Pause()
    {
        // An interstitial is shown on pause, and clearing GameStart stops the arrow and the Escape
        // path that needs it.
        Ad.ShowInterstitial();
        RandomAd.AdLoaded = false;
        Debug.Log("Pause");
        GameStart = false;
        panelNumbers = new int[] { 3 };
        SetActiveItem(panelNumbers);

        lastUi = 3;
        soundhandler.muteSound();
    }
    public void Resume()
    {

        GameStart = true;
        panelNumbers = new int[] { 5, 9 };
        SetActiveItem(panelNumbers);

        lastUi = 9;
        soundhandler.muteSound();
        // A new interstitial is requested so one is ready for the next pause or ending.
        Ad.RequestInterstitial();
    }

    public void Next()
    {
        Debug.Log("Next");

        // The next level is saved before the scene loads, because the level scenes read
        // CurrentLevel at start.
        PlayerPrefs.SetInt("CurrentLevel", currentlevel + 1);
        int lvl = PlayerPrefs.GetInt("CurrentLevel");

        Debug.Log(lvl % 3);
        // Levels divisible by 3, and level 20, load TrainLevel; all others load CarLevel. For
        // example 3 and 6 go to TrainLevel, while 4 and 5 go to CarLevel.
        if (lvl % 3 != 0 && lvl < 20)
        {
            Application.LoadLevel("CarLevel");
        }
        else if (lvl % 3 == 0 || lvl == 20)
        {
            Application.LoadLevel("TrainLevel");
        }
    }

    public void Retry()
    {
        Time.timeScale = 1f;
        Application.LoadLevel(Application.loadedLevelName);
        Debug.Log("Retry");
    }

    public void Level()
    {
        Debug.Log("Level");
        Time.timeScale = 1f;
        // UINumber tells MainMenu which panel to open: 2 here, 0 in Menu.
        PlayerPrefs.SetInt("UINumber", 2);
        Application.LoadLevel("MainMenu");
    }
    public void Menu()
    {
        Debug.Log("Menu");
        Time.timeScale = 1f;
        PlayerPrefs.SetInt("UINumber", 0);
        Application.LoadLevel("MainMenu");
    }
    public void LeveComplete()
    {

        Debug.Log("levelcomplete");
        // Both guards make completion run once, and only when no bays remain; clearing GameStart
        // also blocks Timeup and levelFailed afterwards.
        if (ParkingAreaLeft != 0) { return; }
        if (!GameStart) { return; }
        GameStart = false;

        // High drag brakes the car to a stop behind the result panel.
        PlayerVehicle[activeCar].GetComponent<Rigidbody>().drag = 5;

        // Progress for this car rises only when the furthest unlocked level is won, and it stops
        // at level 20.
        if (unlockedLevel == currentlevel && currentlevel < 20)
        {
            int progress = PlayerPrefs.GetInt("Car" + CarNumber + "Level");
            PlayerPrefs.SetInt("Car" + CarNumber + "Level", progress + 1);
        }
        if (currentlevel == 20)
        {
            panelNumbers = new int[] { 2 };
            SetActiveItem(panelNumbers);

            lastUi = 2;
        }

        else
        {

            // new int[1] holds a single 0, so this shows panel 0, the normal completion panel;
            // level 20 uses panel 2 instead.
            panelNumbers = new int[1];
            SetActiveItem(panelNumbers);

            lastUi = 0;
        }
        saveScore(1);
        Ad.ShowInterstitial();
    }
    public IEnumerator checkPostion()
    {

        // Every 5 seconds parkingArea[1] moves to the next spawn point, until postionNumber
        // reaches the child count.
        yield return new WaitForSeconds(5);
        if (postionNumber < _EnemyPosition.transform.childCount)
        {
            parkingArea[1].transform.position = _EnemyPosition.transform.GetChild(postionNumber).transform.position;
            parkingArea[1].transform.rotation = _EnemyPosition.transform.GetChild(postionNumber).transform.rotation;
            postionNumber++;
            StartCoroutine(checkPostion());
        }
    }
    public void Timeup()
    {
        // Like levelFailed, this runs once because it clears GameStart; both score the run with
        // state 2.
        if (!GameStart) { return; }
        GameStart = false;
        panelNumbers = new int[] { 4 };
        lastUi = 4;
        SetActiveItem(panelNumbers);
        saveScore(2);
        Ad.ShowInterstitial();
    }
    int postionNumber;
    public void levelFailed()
    {
        if (!GameStart) { return; }
        GameStart = false;

        panelNumbers = new int[] { 1 };
        lastUi = 1;
        SetActiveItem(panelNumbers);
        saveScore(2);
        Ad.ShowInterstitial();

    }
    public void saveScore(int gameState)
    {
        // State 1 is a win and adds life and remaining time, state 2 counts parked cars only. For
        // example, 3 parked with 60 life and 45.7 seconds left gives 1500 + 600 + 450 = 2550; a
        // loss with 3 parked gives 1500.
        if (gameState == 1)
        {
            levelscore = totalParked * 500 + life * 10 + (int)timer.timeLeft * 10;
        }
        else if (gameState == 2)
        {
            levelscore = totalParked * 500;
        }
        // The level score is added to the saved running total.
        int totalscore = PlayerPrefs.GetInt("TotalScore") + levelscore;


        Text score = GameObject.Find("score_txt").GetComponent<Text>();

        score.text = "Score : " + levelscore;
        score.resizeTextMaxSize = 30;

        PlayerPrefs.SetInt("TotalScore", totalscore);
        StartCoroutine(showScore());
    }
    public IEnumerator showScore()
    {
        // Each cycle waits 2 seconds, freezes the car, and then swaps the score text between the
        // score and the remaining time. It restarts itself with no end. The first pass shows the
        // time, since showTime starts false.
        PlayerVehicle[activeCar].GetComponent<Rigidbody>().drag = 5;
        yield return new WaitForSeconds(2);
        PlayerVehicle[activeCar].GetComponent<Rigidbody>().isKinematic = true;
        Text score = GameObject.Find("score_txt").GetComponent<Text>();
        if (showTime)
        {
            score.text = "Score : " + levelscore;
        }
        if (!showTime)
        {
            score.text = "Time : " + (int)timer.timeLeft;
        }


        showTime = !showTime;
        StartCoroutine(showScore());
    }

    public void AD1()
    {
        // Opens a store page chosen by RandomAd.AdNumber 0 to 7; any other value does nothing.
        if (RandomAd.AdNumber == 0)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.cityhelicoptersimulatorgame");
        }
        else if (RandomAd.AdNumber == 1)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.flightflypilotsimulator&hl=en");
        }
        else if (RandomAd.AdNumber == 2)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.flightflysim");
        }
        else if (RandomAd.AdNumber == 3)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.flightsimulator&hl=en");
        }
        else if (RandomAd.AdNumber == 4)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.forageharvestersimulator");
        }
        else if (RandomAd.AdNumber == 5)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.hillClimbdirttrucker");
        }
        else if (RandomAd.AdNumber == 6)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.planeparkingsimulator");
        }
        else if (RandomAd.AdNumber == 7)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.dordelix.trainsimulatordrive");
        }
    }
    IEnumerator levelcomplete()
    {
        // Hides panel 9 and the arrow, then finishes the level after one second.
        UI[9].SetActive(false);
        arrow.SetActive(false);
        yield return new WaitForSeconds(1f);

        LeveComplete();
    }

    public void complete()
    {

        StartCoroutine(levelcomplete());
    }
    int activeCar;
    public void ShowRewardedAd()
    {
        // Nothing happens when no rewarded video is ready; the result arrives in HandleShowResult.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    // gives the results 
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");

                // One handler serves both offers: if time has run out it adds 40 seconds,
                // otherwise it treats the reward as a life refill and sets life to 40.
                if (timer.timeLeft <= 0)
                {
                    timer.timeLeft += 40;
                }
                else
                {
                    life = 40;
                    Debug.Log(life);
                }
                updateStatus();
                panelNumbers = new int[] { 5, 9 };
                SetActiveItem(panelNumbers);

                lastUi = 5;
                break;
            // Skipped and failed ads only log, so the offer panel stays on screen.
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
