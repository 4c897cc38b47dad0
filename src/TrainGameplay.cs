/*
 * Runs one level. Start builds the level, and after the two-second GetReady delay play begins;
 * from then on the static GameStart flag gates play, pausing and the end of the level. Parking
 * triggers call enemyDown, which awards coins and ends the level with status 2 once no parking
 * areas remain. An overturned vehicle or a collision ends it with status 0. Panels are chosen by
 * index arrays passed to UIHandler.panel, and lastUI records whether panel 7 should return on
 * resume. Progress, coins and the current level are kept in PlayerPrefs.
 */
using System;
using UnityEngine;

using UnityEngine.UI;

using System.Collections;
using UnityEngine.EventSystems;


    public class TrainGameplay : MonoBehaviour
    {
        /// <summary>
        /// Static so that other scripts can read it without a reference. It is set true by
        /// startGamePlay and Resume, and false by createLevel, by pausing and by levelEndStatus.
        /// </summary>
        public static bool GameStart;
        private int unlockedLevel;
        
        private bool gameplayactive;

        private bool carDown;
        /// <summary>
        /// Counts the parks made this level and also serves as the index of the next parkingArea to
        /// activate.
        /// </summary>
        private int totalParked;
        
        private int totalParkingArea;
        private int ParkingAreaLeft;

        private int totalCoin;
        [HideInInspector]
        public int currentlevel;
        public GameObject MainPlayer;

        private int vehicleNum;
        public GameObject[] parkingArea;

        private soundControll soundhandler;

        /// <summary>
        /// Holds 7 while panel 7 is shown with the HUD, 8 when it is not, and 0 while the parking
        /// camera is on; Resume uses it to rebuild the HUD.
        /// </summary>
        private int lastUI;

        private UIHandler uiHandler;
        private audioManager Audiomaneger;
        private cam Cam;
        private ScoreManager scoreManager;
        private LoadTrain loadTrain;
        private loadGameBg Loadgamebg;
        private TrainSpeedControl speedControl;

        private int[] panelNumbers;

        AD Ad;

       

        /// <summary>
        /// Rows are the vehicle number minus one, columns the level minus one; both rows hold the
        /// same twenty values.
        /// </summary>
        int[,] levelTimer = new int[,]{
          
          {  25,35,35,33,36,60,47,78,63,49,74,70,98,121,325,85,58,355,250,314 },
          
          {  25,35,35,33,36,60,47,78,63,49,74,70,98,121,325,85,58,355,250,314 }
         

        };
       

        /// <summary>
        /// Indexed the same way as levelTimer; levelAndTime adds an entry from each table plus 10.
        /// </summary>
        int[,] extraTime = new int[,]{
            {  50,50 , 45,45, 40,40, 35,35, 30,30, 25,25, 20,20, 15,15, 10,10, 5,5 },
            {25,25,22,22,20,20,16,16,15,15,12,12,10,10,7,7,5,5,5,5}

        
        };

        void Start()
        {

           
            // Restores normal time in case the previous scene left it paused.
            Time.timeScale = 1;
            Ad = (AD)GetComponent(typeof(AD));
            createLevel();
           
            soundhandler = (soundControll)FindObjectOfType(typeof(soundControll));
            soundhandler.sound_();

        }

        // Update is called once per frame
        void Update()
        {

            // carDown latches so that the overturn failure is reported only once.
            if (!carDown && GameStart)
            {

                // eulerAngles.z lies between 0 and 360, so a roll between 50 and 270 counts as
                // overturned. A roll of 60 reads as 60 and triggers it; a roll of -60 reads as 300
                // and does not.
                if (MainPlayer.transform.GetChild(0).transform.eulerAngles.z > 50f)
                {

                    if (MainPlayer.transform.GetChild(0).transform.eulerAngles.z < 270f)
                    {
                        carDown = true;
                        levelEndStatus(0);
                        
                    }
                }

            }

            // While the game is running, Escape either clears the open panel 4 back to the HUD or
            // pauses the game the same way the Pause button does. The panel call at the end
            // applies whichever array was chosen.
            if (Input.GetKeyDown(KeyCode.Escape) && GameStart)
            {
                if (uiHandler.UI[4].activeSelf == true)
                {
                    Time.timeScale=1;
        			panelNumbers = (new int[] {
					    0,
					    8
				    });
                    lastUI=8;
                }
                else  if (GameStart)
                {
                    speedControl = (TrainSpeedControl)FindObjectOfType(typeof(TrainSpeedControl));
                    speedControl.SpeedSliderval.value = 0;
                    Debug.Log(unlockedLevel+"   "+currentlevel);
                    RandomAd.AdLoaded=false;
                    panelNumbers = (new int[] {
                        4
                    });
                    uiHandler.panel(panelNumbers);
                    GameStart = false;
                    soundhandler.muteSound();
                }
                else
                {
                    Debug.Log(GameStart);
                    panelNumbers = (new int[] {
                        6
                    });
                }
                uiHandler.panel(panelNumbers);
            }


            else if (Input.GetKeyDown(KeyCode.Escape))
            {
                PlayerPrefs.SetInt("UINumber", 2);
                Application.LoadLevel("MainMenu");
            }



        }
         void createLevel()
        {
             // Resets the per-level state and collects the sibling components before any UI call,
             // because panel and gameControll both need uiHandler.
             MainPlayer=gameObject;
             carDown = false;
             GameStart = false;
             
            Audiomaneger = GetComponent<audioManager>();
            Loadgamebg = GetComponent<loadGameBg>();
            uiHandler = GetComponent<UIHandler>();
             loadTrain=GetComponent<LoadTrain>();
            scoreManager = GetComponent<ScoreManager>();
            Cam=GetComponent<cam>();
            
            // The volume comes from the saved setting; GetFloat returns 0 when the key is missing.
            gameObject.GetComponent<AudioSource>().volume=PlayerPrefs.GetFloat("VolumeLevel");
            Audiomaneger.addSoundToScene();

             // Shows only panel 6 and hides the vehicle controls until GetReady finishes.
             panelNumbers = (new int[] {
                6
            });
            uiHandler.panel(panelNumbers);
            uiHandler.gameControll(0);
            Cam.drivercam(0);
            StartCoroutine(GetReady());
           

           
        }
        public void disableTrain()
        {
            for(int i=0;i<3;i++){
                 
                MainPlayer.transform.GetChild(i).gameObject.GetComponent<Rigidbody>().isKinematic  =true;
        }
        
      }
         public void TrainBrake()
        {
            

        }
        /// <summary>
        /// Order matters: vehicleNum is read first because levelAndTime indexes by it, and
        /// levelAndTime sets currentlevel before loadVehicle uses it. The two one-second waits give
        /// two seconds before play starts.
        /// </summary>
        IEnumerator GetReady()
        {

            
           
           vehicleNum = PlayerPrefs.GetInt("car");
            
            levelAndTime();
            Loadgamebg.loadTrack();
            
            //Get and Load Cleared Level
            loadCarNumLevelNum();
            loadVehicle();
            
            yield return new WaitForSeconds(1f);
            yield return new WaitForSeconds(1f);
            startGamePlay();
            Ad.RequestInterstitial();
            


        }
        /// <summary>
        /// Chooses the saved progress key by vehicle number, with every number other than 1 or 2
        /// using LevelCompleted. unlockedLevel is one past the last cleared level; for example, a
        /// Car1Level of 3 gives 4.
        /// </summary>
        public void loadCarNumLevelNum()
        {
            if (vehicleNum == 1)
            {
                unlockedLevel = PlayerPrefs.GetInt("Car1Level") + 1;
            }
            else if (vehicleNum == 2)
            {
                unlockedLevel = PlayerPrefs.GetInt("Car2Level") + 1;

            }
            else 
            {
                unlockedLevel = PlayerPrefs.GetInt("LevelCompleted") + 1;

            }
        }
        void loadVehicle()
        {

              
            loadTrain.loadVehicle(vehicleNum-1,currentlevel-1);
            // Example: if the level's position array has 3 entries, 2 parking areas must be
            // filled.
            ParkingAreaLeft = loadTrain.playerPostion[currentlevel - 1].Length - 1;
            totalParkingArea = ParkingAreaLeft;
            

           
            transform.parent = MainPlayer.transform;
            transform.localPosition = new  Vector3(0,0,0);
            transform.localRotation = Quaternion.identity;
        
            // Children are moved in the order 2, 1, 0 because reparenting a child shifts the
            // indices of those after it. Moving child 0 first would change which objects indices 1
            // and 2 refer to.
            transform.GetChild(2).transform.parent=MainPlayer.transform.GetChild(0).transform;
            transform.GetChild(1).transform.parent=null;
            transform.GetChild(0).transform.parent=MainPlayer.transform.GetChild(0).transform;
           
        }
        void levelAndTime()
        {

            currentlevel=PlayerPrefs.GetInt("CurrentLevel");
            // Both indices are one-based values minus one, so the vehicle must be 1 or 2 and the
            // level between 1 and 20. Vehicle 1 on level 1 gets 25 + 50 + 10 = 85 seconds.
            timer.timeLeft=levelTimer[vehicleNum-1,currentlevel-1]+extraTime[vehicleNum-1,currentlevel-1]+10;
        }
        public void startGamePlay()
        {

            panelNumbers = (new int[] {
            0,8
        });
            uiHandler.panel(panelNumbers);

            uiHandler.gameControll(1);
            uiHandler.findGameObject();
            // The second argument is the number of areas still to fill; nothing has been parked
            // yet, so it equals totalParkingArea.
            uiHandler.updateStatus(currentlevel,totalParkingArea-totalParked);
            gameplayactive = true;
            
            GameStart = true;
            lastUI = 8;

        }
        /// <summary>
        /// Example with 2 areas: the first park leaves 1 and activates parkingArea[1]. The second
        /// leaves 0, ends the level with status 2 and returns before indexing the array.
        /// </summary>
        public void enemyDown()
        {
            ParkingAreaLeft--;
            totalParked++;
            coinCollect();
            if (ParkingAreaLeft == 0)
            {
                levelEndStatus(2);
            }
            if (ParkingAreaLeft == 0)
                return;
            Debug.Log(ParkingAreaLeft + " ParkingAreaLeft");
            parkingArea[totalParked].SetActive(true);

        }
        public void coinCollect()
        {

            // Adds 100 both to this level's total and to the saved Coin balance, then refreshes
            // the HUD so it shows the new balance.
            totalCoin += 100;
            int coin = PlayerPrefs.GetInt("Coin") + 100;
            PlayerPrefs.SetInt("Coin", coin);
            uiHandler.updateStatus(currentlevel,totalParkingArea-totalParked);
            Debug.Log(totalCoin);
        }

        /// <summary>
        /// Button names take the form prefix_Action, and the part after the first underscore
        /// selects the case. A name with no underscore makes nameParts[1] out of range.
        /// </summary>
        public void buttonHandler(BaseEventData eventData)
        {
            string buttonName = eventData.selectedObject.name;
            string[] nameParts = buttonName.Split('_');
            

            Audiomaneger.buttonSoundSource.Play();
            switch (nameParts[1])
            {
                case "Next" :
                   PlayerPrefs.SetInt("CurrentLevel",currentlevel+1);
                   int lvl=PlayerPrefs.GetInt("CurrentLevel");
                   Debug.Log(lvl%3);
                   // Every third level loads TrainLevel and the others load CarLevel; finishing
                   // level 2 stores 3, and 3 % 3 == 0.
                   if(lvl%3 != 0)
                   {
                   Application.LoadLevel("CarLevel");
                   }
                   else if(lvl%3 == 0)
                   {
                   Application.LoadLevel("TrainLevel");
                   }
                    
                    break;
                case "Retry":
                    Application.LoadLevel(Application.loadedLevelName);

                    break;
                case "Level":
                    PlayerPrefs.SetInt("UINumber", 2);
                    Application.LoadLevel("MainMenu");
                    break;
                case "Menu":
                    PlayerPrefs.SetInt("UINumber", 0);
                    Application.LoadLevel("MainMenu");
                    break;

                //Pause Button
                case "Pause":
                    speedControl = (TrainSpeedControl)FindObjectOfType(typeof(TrainSpeedControl));
                    speedControl.SpeedSliderval.value = 0;
                    RandomAd.AdLoaded=false;
                    panelNumbers = (new int[] {
                        4
                    });
                    uiHandler.panel(panelNumbers);
                    GameStart = false;
                    soundhandler.muteSound();
                    break;

                 //Change Camera
                case "CAM":
                    // Toggles panel 7 before drivercam swaps the cameras.
                    plateformCamState(0);
                    Cam.drivercam(0);
                    break;
                case "Horn":
                    Audiomaneger.hornSoundSource.Play();
                    break;
                //Resume button in Pause Panel
                case "Resume":
                    // Resume brings back panel 7 only when lastUI shows it was visible.
                    GameStart = true;
			        if (lastUI == 7) { panelNumbers = (new int[] {
					                                            0,
					                                            7,
					                                            8
				                                                }); }
                    else {
                            panelNumbers = (new int[] {
					                            0,
					                            8
				                            });
                        }
                    uiHandler.panel(panelNumbers);
                    soundhandler.muteSound(); 
                    break;

            }
        }
        /// <summary>
        /// State 0 toggles panel 7 alongside the HUD. State 1 leaves only panel 0 for the parking
        /// camera, because new int[1] holds a single 0. State 2 shows the HUD with panel 7, and
        /// state 3 shows it without.
        /// </summary>
        public void plateformCamState(int state)
        {
            if (state == 0)
            {
                if (uiHandler.UI[7].activeSelf)
                {
			        panelNumbers = (new int[] {
				    0,
				    8
			        });
                    lastUI = 8;
                }
                else
                {
                    panelNumbers = (new int[] {
				                        0,
				                        7,
				                        8
			                        });
                    lastUI = 7;
                }
                
                
            }
            else if (state == 1)
            {
                 
                panelNumbers = new int[1];
                lastUI = 0;
               
            }
           
            else if (state == 2)
            {
                panelNumbers = (new int[] {
				                        0,
				                        7,
				                        8
			                        });
            }
            else if (state == 3)
            {
                panelNumbers = (new int[] {
				                        0,
				                        8
			                        });
                lastUI = 8;
            }
            uiHandler.panel(panelNumbers);
            Debug.Log(lastUI);
        }
        /* Call at complete
		case 0 - Failed
		case 1 - Time Up
		case 2 - Level Complete Unlock New Level
		 Level End Condition - 0 -Failed, 1- Time Up, 2- Complete With Unlocking Level*/
        public void levelEndStatus(int status)
        {
            // Returns when the game is not running, so only the first end status of a level takes
            // effect.
            if (!GameStart)
                return;

            if (gameplayactive)
            {
                disableTrain();
                gameplayactive=false;
                GameStart=false;
            }

            if (status ==0)
            {
                panelNumbers = (new int[] {
				    2
			    });
            }

            else if (status == 1)
            {
                panelNumbers = (new int[] {
				    3
			    });
            }

            else if (status == 2)
            {
                // Saved progress advances only when the level just beaten is the highest unlocked
                // one and is below 20; replaying an earlier level changes nothing.
                if (unlockedLevel == currentlevel && currentlevel < 20)
                {
                    if (vehicleNum == 1)
                    {
                        int progress = PlayerPrefs.GetInt("Car1Level");
                        PlayerPrefs.SetInt("Car1Level", progress + 1);
                    }
                    else if (vehicleNum == 2)
                    {
                        int progress = PlayerPrefs.GetInt("Car2Level");
                        PlayerPrefs.SetInt("Car2Level", progress + 1);
                    }
                    else 
                    {
                        int progress = PlayerPrefs.GetInt("LevelCompleted");
                        PlayerPrefs.SetInt("LevelCompleted", progress + 1);
                    }
                    
                }
                


                // Level 20 shows panel 5 in place of the usual completion panel 1.
                if (currentlevel == 20)
                {
                    panelNumbers = (new int[] {
				                        5
			                        });
                }
                else
                {
                  panelNumbers = (new int[] {
				                        1
			                        });
                }   
                
                if (currentlevel == 20)
                {
                    panelNumbers = (new int[] {
				                        5
			                        });

                }
                else
                {
                    panelNumbers = (new int[] {
				                        1
			                        });
                }
            }

            uiHandler.gameControll(0);
            uiHandler.panel(panelNumbers);
            
            // A completed level is saved with code 1, while a failure and a time-up are both saved
            // with code 2, each along with the parked count and the whole seconds left.
            if (status == 2)
            {
                scoreManager.saveScore(1,totalParked,(int)timer.timeLeft);
            }
            else if (status == 0)
            {
                scoreManager.saveScore(2,totalParked,(int)timer.timeLeft);
            }
            else if (status == 1)
            {
                scoreManager.saveScore(2,totalParked,(int)timer.timeLeft);
            }
            Ad.ShowInterstitial();
           
            
        }
    }
