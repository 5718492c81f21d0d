/*
 * Counts the distance the player has travelled in steps of step units along z, and holds the score
 * and level. Each frame it also checks once whether to place a best-distance marker at the
 * generator's z position, using the saved best distance from PrefsManager.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
    //Script player
    Player player;

    [Range(1, 15)]
    public int level;
    public int distant;
    public int score;
    public int step;
    int tempPos;
    int newPos;

    bool isPlace;
    
    void Awake()
    {
        player = GetComponent<Player>();
        // The first threshold sits 10 units plus one step ahead, and each later one is a further
        // step on. For example, with step 5 the thresholds are 15, then 20.
        tempPos = 10 + step;
        newPos = tempPos + step;
        
    }

    void Start()
    {
        isPlace = false;
    }

    void Update()
    {
        // At most one threshold is crossed per frame, so a jump past several thresholds adds only
        // 1.
        if(transform.position.z > tempPos)
        {
            tempPos = newPos;
            newPos = newPos + step;
            addDistant(1);
        }


        // Fires when the distance is 14 short of the saved best. For example, with a best of 30 it
        // fires at distance 16. isPlace keeps it to one marker per run.
        if(getDistant() + 14 == player.gameManager.GetComponent<PrefsManager>().getBestScoreDistant() && player.gameManager.GetComponent<PrefsManager>().getBestScoreDistant() > 3 && !isPlace)
        {
            GameObject generator = player.gameManager.GetComponent<GameManager>().getGenerator();
            Instantiate(generator.GetComponent<Generation>().bestMark, new Vector3(0,0, generator.transform.position.z), Quaternion.identity);
            isPlace = true;
        }
    }

    public int getDistant()
    {
        return distant;
    }

    public int getScore()
    {
        return score;
    }

    public int getLevel()
    {
        return level;
    }

    public void addDistant(int _distant)
    {
        distant = distant + _distant;
    }

    public void addScore(int _score)
    {
        // Also pushes the new total to the UI, which plays the score pop animation.
        score = score + _score;
        player.gameManager.GetComponent<UIManager>().setScore(score);
    }

    public void setLevel(int _level)
    {
        level = _level;
    }
}
