/*
 * Runs survival waves once gamestart is set. Each frame it re-finds enemies and any power-up. It
 * starts the next wave when no enemy is left and the player is alive, shows the end-result window
 * once player health is zero, and spawns power-ups on a random timer. spawnEnemy works as a latch
 * between CheckEnemyRemaining and the wave coroutine, so each wave is counted and spawned once.
 * survivedLevel, counted alongside the reward's survivedWave, decides how many enemy prefabs
 * RespawnEnemy creates and which ones.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

    //start of endresult window
    public GameObject ui_endResult;

    GameObject[] enemy;
    GameObject[] startPos;
    
    public GameObject powerUpGO;
    GameObject[] powerUpPos;
    GameObject player;

    GameObject powerUp;
    //end of endresult window

    public GameObject[] car_enemy;
    int survivedLevel;
    int wholeSurvivedLevel;

    PlayerRewardProgression pReward;

    public bool spawnEnemy;

    float event_waveCaution_riseText_delay = 2f;
    float event_waveCaution_spawnEnemy_delay = 1f;
    float timerPowerUp;

    bool countTimerPowerUp = true;

    public bool gamestart;
    public Text startCount;

	// Use this for initialization
	void Start () {
        player = GameObject.Find("car_player");
        startPos = GameObject.FindGameObjectsWithTag("start");
        powerUpPos = GameObject.FindGameObjectsWithTag("puPos");

        pReward = GameObject.Find("CurrentLevelProgression").GetComponent<PlayerRewardProgression>();


	}
	
	// Update is called once per frame
	void Update () {
        if (gamestart)
        {
            // CarController retags wrecked enemies as Untagged, so this list empties once all
            // enemies are wrecked, even if none is destroyed.
            enemy = FindAllEnemy();
            powerUp = FindAllPowerUp();

            if (CheckEnemyRemaining() && !CheckPlayerStatus())
            {
                // StartCoroutine runs up to the first yield at once, which sets spawnEnemy before
                // the next frame's check, so only one coroutine starts per wave.
                StartCoroutine(EventNextWaveCaution());
            }

            //start of endresult
            if (CheckPlayerStatus())
            {
                ui_endResult.SetActive(true);
            }
            //endofendresult

            if (CheckPowerUp())
            {
                if (countTimerPowerUp)
                {
                    // Integer Random.Range excludes 20, so the wait is 10 to 19 seconds. A new
                    // wait is drawn once each time the power-up is absent.
                    timerPowerUp = Random.Range(10, 20);
                    countTimerPowerUp = false;
                }
                timerPowerUp -= Time.deltaTime;
                // After the spawn, the next frame finds the power-up, and CheckPowerUp returns
                // false and re-arms the timer.
                if (timerPowerUp <= 0f)
                {
                    int i = Random.Range(0, powerUpPos.Length);
                    Instantiate(powerUpGO, powerUpPos[i].transform.position, Quaternion.identity);
                }
            }
        }
	}

    //Find all enemy car
    GameObject[] FindAllEnemy()
    {
        return GameObject.FindGameObjectsWithTag("car_enemy");
    }

    GameObject FindAllPowerUp()
    {
        return  GameObject.FindGameObjectWithTag("powerUp");
    }

    //Respawn enemy car
    void RespawnEnemy()
    {
        // Each Instantiate draws its own start position, so two cars can spawn at the same point.
        int i = Random.Range(0, startPos.Length);
        // Levels 1 to 5 spawn one car_enemy[0], levels 6 to 8 add a car_enemy[1], and level 9
        // spawns one [0] and two [1].
        if (survivedLevel <= 5)      //use survivedLevel instead of enemy.Length to avoid crashing on 7
        {
            Instantiate(car_enemy[0], startPos[i].transform.position, Quaternion.identity);
        }

        else if (survivedLevel > 5 && survivedLevel <= 8)   //avoid 9 and respawn 2 car first before else if J here
        {
            Instantiate(car_enemy[0], startPos[i].transform.position, Quaternion.identity);
            i = Random.Range(0, startPos.Length);
            Instantiate(car_enemy[1], startPos[i].transform.position, Quaternion.identity);

        }

        else if (survivedLevel == 9)
        {
            Instantiate(car_enemy[0], startPos[i].transform.position, Quaternion.identity);
            i = Random.Range(0, startPos.Length);
            Instantiate(car_enemy[1], startPos[i].transform.position, Quaternion.identity);
            i = Random.Range(0, startPos.Length);
            Instantiate(car_enemy[1], startPos[i].transform.position, Quaternion.identity);
        }

        else if (survivedLevel == 10)
        {
            Instantiate(car_enemy[2], startPos[i].transform.position, Quaternion.identity);

            // Level 10 spawns a single car_enemy[2] and becomes the base that later levels are
            // measured from.
            wholeSurvivedLevel = survivedLevel;     //screen shows 10th level first. After this is the 15th level --> (15-10 <= 5) --> then 
        }
          

        else if (survivedLevel > 10)
        {
            // After level 10, each level is measured from the last base: levels 11 to 15 give two
            // car_enemy[0].
            if ((survivedLevel - wholeSurvivedLevel) <= 5)
            {
                Instantiate(car_enemy[0], startPos[i].transform.position, Quaternion.identity);

                i = Random.Range(0, startPos.Length);
                Instantiate(car_enemy[0], startPos[i].transform.position, Quaternion.identity);
            }
            else if( (survivedLevel - wholeSurvivedLevel) > 5 && (survivedLevel - wholeSurvivedLevel) < 10)
            {
                // Levels 16 to 19 pick one random prefab index and spawn two of that type.
                int k = Random.Range(0, car_enemy.Length);
                Instantiate(car_enemy[k], startPos[i].transform.position, Quaternion.identity);

                i = Random.Range(0, startPos.Length);
                Instantiate(car_enemy[k], startPos[i].transform.position, Quaternion.identity);
            }
            else if(survivedLevel % 10 == 0)
            {
                // This is reached at 20, 30 and so on, where the difference is 10. It spawns two
                // car_enemy[2] and moves the base forward, so the cycle starts again.
                Instantiate(car_enemy[2], startPos[i].transform.position, Quaternion.identity);
                i = Random.Range(0, startPos.Length);
                Instantiate(car_enemy[2], startPos[i].transform.position, Quaternion.identity);

                wholeSurvivedLevel = survivedLevel;
            }
        }
    }

    //Check if the amount of enemy is less than 1 --> have to wait for the last enemy to respawn
    bool CheckEnemyRemaining()
    {
        // This is not a pure query. Each true result advances survivedLevel and
        // pReward.survivedWave, and the check returns false while spawnEnemy is set.
        if (enemy == null)
        {
            survivedLevel++;
            pReward.survivedWave += 1;
            return true;        //true for the first time start game
        }
        else if (enemy.Length <= 0 && !spawnEnemy)      //cannot last length == 1
        {
            survivedLevel++;
            pReward.survivedWave += 1;
            return true;
        }

        return false;
    }

    bool CheckPlayerStatus()
    {
        float health = player.GetComponent<CarAttribute>().health;
        if(health <= 0f)        //playerdead already
        {
            // Setting spawnEnemy here stops any new wave from starting after death.
            spawnEnemy = true;
            return true;
        }
        return false;
        
    }

    /// <summary>
    /// It waits 3 seconds in total (2 + 1) before spawning, and spawnEnemy stays true for that
    /// time.
    /// </summary>
    IEnumerator EventNextWaveCaution()
    {
        spawnEnemy = true;
        yield return new WaitForSeconds(event_waveCaution_riseText_delay);

        yield return new WaitForSeconds(event_waveCaution_spawnEnemy_delay);

        RespawnEnemy();
        spawnEnemy = false;
    }

    /// <summary>
    /// This also re-arms the power-up timer whenever a power-up exists, so the next absence draws a
    /// new wait.
    /// </summary>
    bool CheckPowerUp()
    {
        if(powerUp == null)
        {
            return true;
        }
        countTimerPowerUp = true;
        return false;
    }
}
