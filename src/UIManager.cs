/*
 * Drives the in-game HUD: the coin, score and distance text, the stage labels, the end-of-run
 * stats and two energy bars. It reads from the Player, GameManager and PrefsManager components it
 * caches in Awake. Each frame it refreshes the energy bars and the distance text. Once revive is
 * set, it also counts the revive timer down, and when the timer runs out it calls
 * GameManager.gameOver and resets itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
    GameManager gameManager;

    Player player;

    PrefsManager prefsManager;

    [Header("In-Game UI Setting")]
    public GameObject guide;
    public Text coins;
    public Text score;
    public Text distant;

    public Text curLevel;
    public Text curStageName;
    public Text nextStageName;

    public Text level;
    public Text bestScore;
    public Text bestScoreDistant;

    public RectTransform levelPerc;

    // variabel revive timer
    float timer;
    public Text reviveTimer;

    //Variabel energy
    public GameObject energy;
    public GameObject energy2;
    RectTransform bar;
    RectTransform bar2;

    bool revive;

	public Text Fish;
	public Text Tuna;
	public Text ScorePoint;
	public Text Distant;

    void Awake()
    {
        gameManager = GetComponent<GameManager>();
        player = gameManager.player.GetComponent<Player>();
        prefsManager = GetComponent<PrefsManager>();
    }

    void Start()
    {
        bar = energy.GetComponent<RectTransform>();
        bar2 = energy2.GetComponent<RectTransform>();
        // Shows the loaded coin count and passes it back into PrefsManager's coin field.
        setCoin(gameManager.GetComponent<PrefsManager>().getCoin());
        guide.SetActive(true);
        timerReset();
    }

    void Update()
    {
        updateEnergy();
        setDistant(player.GetComponent<Score>().distant);
        if (revive)
        {
            reviveCountDown();
        }
    }

    public void setCoin(int _value)
    {
        coins.text = _value.ToString();
        // Updates only PrefsManager's field; nothing is written to storage until saveCoin is
        // called.
        prefsManager.setCoin(_value);
    }

    public void setScore(int _value)
    {
        score.text = _value.ToString();
        score.GetComponent<Animator>().Play("ScorePop");
    }

    public void setDistant(int _value)
    {
        distant.text = _value.ToString() + "m";
    }

    public void setGameOver(int _fish, int _tuna, int _score, int _dist)
    {
        Fish.text = _fish.ToString();
        Tuna.text = _tuna.ToString();
        ScorePoint.text = _score.ToString();
        Distant.text = _dist.ToString() + " M";
    }

    public void setCurrent(int _level, string _name)
    {
        curLevel.text = _level.ToString();
        curStageName.text = _name;
    }

    public void setNext(string _name, int _distant)
    {
        nextStageName.text = _name + " (" + _distant + "m)";
    }

    public void setStats()
    {
        bestScore.text = prefsManager.getBestScore().ToString();
        bestScoreDistant.text = prefsManager.getBestScoreDistant().ToString();

        level.GetComponent<Text>().text = "LVL " + prefsManager.getLevel().ToString();
    }

    public void setRevive(bool _switch)
    {
        revive = true;
    }

    public void timerReset()
    {
        revive = false;
        // Reloads the countdown from GameManager's reviveTimer and stops it from running.
        timer = gameManager.reviveTimer;
    }

    void reviveCountDown()
    {
        timer = timer - Time.deltaTime;
        reviveTimer.GetComponent<Text>().text = "Revive? " + System.Math.Round(timer, 1).ToString() + "s";
        // Ends the game when the timer drops below zero, then resets so the countdown does not
        // fire again.
        if(timer < 0)
        {
            gameManager.gameOver();
            timerReset();
        }
    }

    void updateEnergy()
    {
        float nrg = player.GetComponent<Player>().energyValue;
        float maxWidth = bar.rect.width;
        // Energy is taken as 0 to 100 of the bar width. For example, energy 50 on a 200-unit-wide
        // bar gives a target of 100.
        float end = nrg / 100 * maxWidth;
        Vector2 barPos = bar.anchoredPosition;
        // Moves the bar at most 5 units per frame, so the bar slides toward its target.
        barPos.x = Mathf.MoveTowards(barPos.x, end, 5f);
        bar.anchoredPosition = barPos;

        Vector2 bar2Pos = bar2.anchoredPosition;
        // Starts from the first bar's updated x rather than its own and moves up to 100 units
        // toward the target.
        bar2Pos.x = Mathf.MoveTowards(barPos.x, end, 100f);
        bar2.anchoredPosition = bar2Pos;
    }
}
