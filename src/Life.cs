/*
 * Tracks the player's death and revival. Update marks the player dead once it falls below y = -4,
 * then asks GameManager once for a revive prompt. revive, called from Player.revive, clears the
 * flags, makes the player alive again and moves the generation markers.
 */
using UnityEngine;
using System.Collections.Generic;

public class Life : MonoBehaviour
{
    public List<GameObject> grounds = new List<GameObject>();

    private Player player;
    private Score score;
    private bool isDead, isReviving, isRevived;

    void Awake()
    {
        player = GetComponent<Player>();
        score = GetComponent<Score>();
    }

    void Start()
    {
        reset();
        // reset sets isRevived, so it is cleared here to keep the start of a run from being
        // treated as a revival.
        isRevived = false;
    }

    void reset()
    {
        isDead = false;
        isReviving = false;
        player.setAlive(true);
        isRevived = true;
    }

    public void dead()
    {
        player.setAlive(false);
        isDead = true;
        isRevived = false;
    }

    public void revive()
    {
        reset();
        player.gameManager.GetComponent<GameManager>().setPos(player.gameManager.GetComponent<GameManager>().generationDestroy, -5);
        player.gameManager.GetComponent<GameManager>().setPos(player.gameManager.GetComponent<GameManager>().generator, -10);
    }

    void Update()
    {
        if (transform.position.y < -4 && !isDead)
        {
            dead();
            Debug.Log("Dead");
        }
        if (isDead && !isReviving)
        {
            player.gameManager.GetComponent<GameManager>().revivePrompt(false);
            isReviving = true;
            StopCoroutine("DestroyObject");
            Debug.Log("Reviving");
        }

        // After a revive this logs once and clears the flag.
        if (isRevived)
        {
            Debug.Log("Come back to life!!");
            isRevived = false;
        }
    }
}
