/*
 * Runs a play session. Each frame it turns the player's distance into a stage index, copies that
 * stage's Level settings onto the generator, and dims or restores the lighting for hazard stages.
 * Start finds the components it uses, builds the cumulative stage distances and the per-level end
 * distances, and applies stage 0 before the first Update. Gameplay stays frozen through
 * Time.timeScale until setIsStart(true). On death, revivePrompt offers a paid revive while coins
 * and reviveLimit allow it; otherwise gameOver shows the end panel, whose PanelManager calls
 * saveData to store bests and running totals in PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {
    /// <summary>
    /// Update reads this every frame, and false keeps Time.timeScale at 0.
    /// </summary>
    public bool isStart;

    private Generation generation;
    private Score score;
    private Ability ability;
    private Collector collector;
    private SoundFX soundfx;

    private PrefsManager prefsManager;
    private PanelManager panelManager;
    private LightingManager lightingManager;
    private admobAds admob;
    private UIManager uiManager;

    private Sun sun;

    public GameObject camera;
    public GameObject player;
    public GameObject generator;
    
    public GameObject generationDestroy;

    // Distance Settings
    [Header("Distance Setting")]
    public List<int> distant;
    /// <summary>
    /// Holds the cumulative start distance of each stage, filled by Start from distant; entry i is
    /// the distance at which levels[i] begins.
    /// </summary>
    public List<int> stageInterval;


    [Header("Level Setting")]
    private int currentLevelIndex = 0;
    public List<Level> levels;
    
    private int stage = 0;
    /// <summary>
    /// For each level number n, holds the distance at which level n ends; entry 0 is a placeholder
    /// 0.
    /// </summary>
    public List<int> stageLevel;
    private int tempNextLevel = 0;

    // Ability type
    [Header("Ability Setting")]
    public int abilityType;
    public GameObject abilityButton;
    public List<Skill> skill;

    private int totalCoins;
    /// <summary>
    /// Holds the cost set by the latest revivePrompt, which revive later charges.
    /// </summary>
    private int reviveCost;
    
    [Header("Revive Setting")]
    public float reviveTimer = 10;
    /// <summary>
    /// Counts the revives left in this run; revive subtracts one, and at 0 revivePrompt stops
    /// offering them.
    /// </summary>
    public float reviveLimit = 2;

    void Start() {
        generation = generator.GetComponent<Generation>();
        score = player.GetComponent<Score>();
        ability = player.GetComponent<Ability>();
        collector = player.GetComponent<Collector>();
        prefsManager = GetComponent<PrefsManager>();
        panelManager = GetComponent<PanelManager>();
        uiManager = GetComponent<UIManager>();
        lightingManager = GetComponent<LightingManager>();
        admob = GetComponent<admobAds>();
        sun = GameObject.Find("Sun").GetComponent<Sun>();
        soundfx = GetComponent<SoundFX>();

        // Ability is written as 1 just before it is read, so abilityType is 1 here and the button
        // is shown.
        PlayerPrefs.SetInt("BoosterAbility", 1);
        PlayerPrefs.SetInt("BoosterAbilityLevel", 1);
        PlayerPrefs.SetInt("Ability", 1);
        abilityType = PlayerPrefs.GetInt("Ability");
        
        if(abilityType!=0) {
            abilityButton.SetActive(true);
            ability.setType(abilityType);
        }
        else {
            abilityButton.SetActive(false);
        }

        // Stage starts are running sums of distant, skipping distant[0], so distant {x,100,150}
        // gives {0,100,250}. Entries are appended, so the indices line up only if the list starts
        // empty.
        stageInterval.Add(0);
        for (int i=1;i<distant.Count; i++) {
            stageInterval.Add(stageInterval[i-1] + distant[i]);
        }
        stageLevel.Add(0);
        // For each level number up to the last entry's, the end distance is the start of the stage
        // after that number's last entry. Levels numbered {1,1,2} with starts {0,100,250,400} give
        // {0,250,400}. A number with no entry gives index -1 and so reads stageInterval[0]. The
        // last level needs stageInterval to hold levels.Count+1 items.
        for (int i=1; i<=levels[levels.Count-1].level; i++) {
            int _tempLevelIndex = levels.FindLastIndex(lvl => lvl.level == i);
            stageLevel.Add(stageInterval[_tempLevelIndex+1]);
        }
        // Because tempNextLevel starts at 0, this also shows the opening stage name before the
        // first frame.
        GenerationSetting(levels, 0);
        uiManager.setStats();
   }

    void Update() {
        if(!isStart) {
            Time.timeScale = 0f;
        } else {
            Time.timeScale = 1f;
            // This runs every frame, but CameraAction sets its Animator flag only the first time.
            camera.GetComponent<CameraAction>().setStart();
        }
        
        //stage level setting
        stage = 0;
        // The stage is the last threshold reached, so thresholds must rise. With {0,100,250}, a
        // distance of 120 gives stage 1. The stage also indexes levels, so it stops at the last one.
        for (int i=0; i<stageInterval.Count && i<levels.Count; i++) {
            if(score.distant >= stageInterval[i]) {
                stage = i;
            }
        }
        // Reapplies the settings every frame; the stage pop-up fires only when the stage changes.
        GenerationSetting(levels, stage);

        // LightingManager eases the ambient colour toward its target each frame, so these calls
        // only set the goal.
        if(levels[stage].Hazards) {
            sun.setIntensity(0.5f);
            lightingManager.goDark();
        } else {
            sun.setIntensity(1);
            lightingManager.resetLight();
        }
    }

    public void setIsStart(bool _switch) {
        isStart = _switch;
    }

    public GameObject getGenerator() {
        return generator;
    }

    public void deletePrefs() {
        PlayerPrefs.DeleteAll();
    }

    public void saveData() {
        

        int _tempScore = score.getScore();
        int _tempLevel = score.getLevel();
        int _tempDistant = score.getDistant();
        int _tempBestScore = PlayerPrefs.GetInt("BestScore");
        int _tempBestScoreDistant = PlayerPrefs.GetInt("BestScoreDistant");
        int _tempBestLevel = PlayerPrefs.GetInt("Level");
        // PlayerPrefs.GetInt reads a missing key as 0, so on a first run any positive result is
        // saved as the best.
        if(_tempScore > _tempBestScore) {
            prefsManager.saveScore(_tempScore);
        }
        if(_tempDistant > _tempBestScoreDistant) {
            prefsManager.saveScoreDistant(_tempDistant);
        }
        if(_tempLevel > _tempBestLevel) {
            prefsManager.saveLevel(_tempLevel);
        }

        prefsManager.saveCoin();

        int _tempTotalDistant = PlayerPrefs.GetInt("TotalDistant");
        // TotalDistant accumulates the run's distance.
        PlayerPrefs.SetInt("TotalDistant", _tempTotalDistant + _tempDistant);       

        int _tempFishes = collector.getFishes();
        int _tempTunas = collector.getTunas();

        // Fish and tuna totals grow per run the same way TotalDistant does.
        int _tempTotalFishes = PlayerPrefs.GetInt("TotalFishes");
        int _tempTotalTunas = PlayerPrefs.GetInt("TotalTunas");

        PlayerPrefs.SetInt("TotalFishes", _tempTotalFishes + _tempFishes);
        PlayerPrefs.SetInt("TotalTunas", _tempTotalTunas + _tempTunas);

        print("Fishes Ate: " + PlayerPrefs.GetInt("TotalFishes") + " | Tunas Ate: " +  PlayerPrefs.GetInt("TotalTunas") + " | Total Distant: " + PlayerPrefs.GetInt("TotalDistant") + "metres | Distant: " + _tempDistant);
    }

    public int getStage() {
        return stage;
    }

    public int getCurrentLevelIndex() {
        return currentLevelIndex;
    }
    
    public void revivePrompt(bool _byPassReward = false) {
        totalCoins = player.GetComponent<Player>().getCoinsUsed() + levels[getCurrentLevelIndex()].reviveCost;
        // The cost comes from the current stage's Level, so later stages can price revives
        // differently.
        reviveCost = (levels[getCurrentLevelIndex()].reviveCost);
        // A revive is offered only while the saved coins cover the cost and revives remain;
        // otherwise the run ends. With reviveLimit 2, a third death goes straight to gameOver.
        if((reviveCost) <= prefsManager.getCoin() && reviveLimit > 0) {
            // Panel 0 is the coin variant, so its button shows reviveCost.
            panelManager.revivePrompt(0, reviveCost);
            Time.timeScale = 0;
            uiManager.setRevive(true);
            soundfx.play(1, true);
        } else {
            gameOver();
        }  
    }

    public void gameOver() {
        admob.Pause();
        // PanelManager.gameOver also calls saveData, so the run's results are stored here.
        panelManager.gameOver();
        uiManager.timerReset();
        uiManager.setGameOver(collector.getFishes(), collector.getTunas(), player.GetComponent<Score>().score, player.GetComponent<Score>().getDistant());
        soundfx.play(2, true);
    }

    public void revive() {
        GetComponent<PanelManager>().hide();
        player.GetComponent<Life>().revive();
        // Uses the cost stored by the latest revivePrompt, so that call must come first.
        player.GetComponent<Player>().revive(reviveCost);
        uiManager.timerReset();
        reviveLimit = (reviveLimit-1f);
    }

    public void setPos(GameObject _target, float _zValue) {
        // transform.position returns a copy of the Vector3, so the copy is changed and then
        // written back whole.
        Vector3 _tempPlayerPos = _target.transform.position;
        _tempPlayerPos.z = (_tempPlayerPos.z + _zValue);
        _target.transform.position = _tempPlayerPos;
    }

    /// <summary>
    /// Copies one Level's settings onto Generation field by field; Hazards feeds Hazzards and
    /// overallItemsGenRate feeds overallGenRate.
    /// </summary>
    private void GenerationSetting(List<Level> _level, int _stage) {
        generation.Obstacles = _level[_stage].Obstacles;
        generation.Teleportation = _level[_stage].Teleportation;
        generation.teleportGenRate = _level[_stage].teleportGenRate;
        generation.teleportOffsetMax = _level[_stage].teleportOffsetMax;
        generation.Items = _level[_stage].Items;
        generation.Enemies = _level[_stage].Enemies;
        generation.enemyGenRate = _level[_stage].enemyGenRate;
        generation.Hazzards = _level[_stage].Hazards;
        generation.lanesMax = _level[_stage].lanesMax;
        generation.lanesGenRate = _level[_stage].lanesGenRate;
        generation.irregularityX = _level[_stage].irregularityX;
        generation.irregularityY = _level[_stage].irregularityY;
        generation.irregularityZ = _level[_stage].irregularityZ;
        generation.irregularitySize = _level[_stage].irregularitySize;
        generation.thinIce = _level[_stage].thinIce;
        generation.thinIceRate = _level[_stage].thinIceRate;
        generation.wiggle = _level[_stage].wiggle;
        generation.wiggleX = _level[_stage].wiggleX;
        generation.moving = _level[_stage].moving;
        generation.obstaclesMax = _level[_stage].obstaclesMax;
        generation.obstaclesGenRate = _level[_stage].obstaclesGenRate;
        generation.itemsGenRate = _level[_stage].itemsGenRate;
        generation.overallGenRate = _level[_stage].overallItemsGenRate;
        generation.hazzardsGenRate = _level[_stage].hazardsGenRate;
        score.setLevel(_level[_stage].level);
        // tempNextLevel holds the stage expected next. Name, sound and animation fire only when
        // that stage is reached, and the first call with 0 shows the opening stage. The last level
        // has no next stage to show.
        if (_stage==tempNextLevel) {
            uiManager.setCurrent(_level[_stage].level, _level[_stage].name);
            if (_stage+1 < _level.Count) {
                uiManager.setNext(_level[_stage+1].name, stageInterval[_stage+1]);
            }
            GameObject.Find("_StageNameHandle").GetComponent<Animator>().Play("LevelPop");
            soundfx.play(0, true);
        }
        // Level is a class, so IndexOf matches by reference and yields _stage unless the same
        // instance sits earlier in the list.
        currentLevelIndex = _level.IndexOf(_level[_stage]);
        // Setting this on every call keeps it one past the current stage, so the pop-up fires once
        // per stage reached.
        tempNextLevel = _stage+1;
    }
}

/// <summary>
/// Holds the inspector-edited settings for one stage. Several entries may share one level number,
/// and GenerationSetting copies them to the generator.
/// </summary>
[System.Serializable]
public class Level {
    public string name;
    public int level;
    
    [Header("Cost Setting")]
    public int reviveCost;

    [Header("Generation Setting")]
    public bool Obstacles;
    public bool Teleportation;
    public bool Items;
    public bool Hazards;
    public bool Enemies;

    [Header("Lanes Setting")]
    [Range(1,7)] public int lanesMax;
    [Range(1,100)] public int lanesGenRate;
    [Range(0,2)] public float irregularityX;
    [Range(1,10)] public float irregularityY;
    [Range(0,10)] public float irregularityZ;
    public bool irregularitySize;
    public bool thinIce;
    [Range(1,50)] public int thinIceRate;
    public bool wiggle;
    [Range(0,2)] public float wiggleX;

    public bool moving;

    [Header("Obstacles Setting")]
    [Range(1,4)] public int obstaclesMax;
    [Range(1,50)] public int obstaclesGenRate;

    [Header("Items Setting")]
    public int[] itemsGenRate;
    [Range(1,50)] public int overallItemsGenRate;

    [Header("Enemy Setting")]
    [Range(1,50)] public int enemyGenRate;

    [Header("Hazzards Setting")]
    [Range(1,50)] public int hazardsGenRate;

    [Header("Teleports Setting")]
    [Range(5,10)] public int teleportOffsetMax = 10;
    [Range(150,200)] public int teleportGenRate = 150;

}
