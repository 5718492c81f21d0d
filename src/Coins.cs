/*
 * Keeps the player's coin count and sends every change to the UIManager display. Start seeds the
 * count from the PrefsManager on the game manager. Adding coins also plays a HUD animation and
 * spawns a flying coin effect, while removing coins plays a sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coins : MonoBehaviour
{
    private Player player;
    private SoundFX soundFx;
    public GameObject coinAni;
    public int coins;
    void Awake()
    {
        player = GetComponent<Player>();
        soundFx = GetComponent<SoundFX>();
    }

     void Start()
    {
        // This reads through the player reference fetched in Awake, so it has to run in Start,
        // after Awake.
        coins = player.gameManager.GetComponent<PrefsManager>().getCoin();
    }

    public int getCoins()
    {
        return coins;
    }

    public void addCoins(int _value)
    {
        coins += _value;
        player.gameManager.GetComponent<UIManager>().setCoin(coins);
        GameObject.Find("_CoinHandle").GetComponent<Animation>().Play("AttentionIn");

        GameObject instanceCoin = Instantiate(coinAni, Vector3.zero, Quaternion.identity);
        instanceCoin.transform.SetParent(GameObject.Find("_Canvas UI Static").transform);
        instanceCoin.GetComponent<Animation>().Play("CoinFly");
        // The flying coin is removed after one second, however long its animation runs.
        Destroy(instanceCoin, 1.0f);
    }

    public void minusCoins(int _value)
    {
        // Nothing clamps the count, so removing more coins than are held leaves it negative.
        coins -= _value;
        soundFx.play(5, true);
        player.gameManager.GetComponent<UIManager>().setCoin(coins);
    }
}
