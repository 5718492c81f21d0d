/*
 * Applies whatever the player touches. action turns a pickup's tag into rewards: score, an energy
 * popup, a sound, the fish or tuna counters, an eating animation, or coins. OnTriggerEnter applies
 * the effects of power-up sensors, ice spikes, thin ice and obstacles to speed and energy. Energy
 * switches collect through setCollect as the bar fills or empties, but OnTriggerEnter does not act
 * on that flag.
 */
using UnityEngine;

public class Collector : MonoBehaviour
{
    private Player player;
    private Energy energy;
    private SoundFX soundfx;
    private Coins coin;
    private Animation animations;
    private PowerUp powerup;
    private int fishes, tunas;
    public bool collect = true;

    void Awake()
    {
        player = GetComponent<Player>();
        energy = GetComponent<Energy>();
        soundfx = GetComponent<SoundFX>();
        coin = GetComponent<Coins>();
        animations = GetComponent<Animation>();
        powerup = GetComponent<PowerUp>();

    }

    public void setCollect(bool _switch)
    {
        collect = _switch;
    }

    public int getFishes()
    {
        return fishes;
    }

    public int getTunas()
    {
        return tunas;
    }

    /// <summary>
    /// Each tag branch is checked on its own, and an unknown tag does nothing. Fish gives 1 score
    /// and a "+1" popup, and tuna gives 3 and "+3". The popup comes from Energy.instant, which only
    /// shows text and does not add energy.
    /// </summary>
    public void action(string tag)
    {
        if (tag == "Fish")
        {
            GetComponent<Score>().addScore(1);
            GetComponent<Energy>().instant(1 + "", true);
            soundfx.play(3);
            fishes++;
            GetComponentInChildren<Animator>().Play("EatFish");
        }
        if (tag == "Tuna")
        {
            GetComponent<Score>().addScore(3);
            GetComponent<Energy>().instant(3 + "", true);
            soundfx.play(4);
            tunas++;
            GetComponentInChildren<Animator>().Play("EatTuna");
        }
        if (tag == "Coin")
        {
            coin.addCoins(1);
            soundfx.play(5);
        }
        if (tag == "Gold")
        {
            coin.addCoins(10);
            soundfx.play(13);
        }
    }

    void OnTriggerEnter(Collider collider)
    {
        if (collect)
        {
        }
        if (collider.tag == "Po_FillHole")
        {
            powerup.FillHole(.3f);
            soundfx.play(12);
            Destroy(collider.gameObject);
            player.gameManager.GetComponent<GameManager>().setPos(player.gameManager.GetComponent<GameManager>().generationDestroy, -5);
        }
        if (collider.tag == "IceSpike")
        {
            // Speed is set from the default instead of being reduced, so several spikes in a row
            // do not stack. With a default of 10 the speed becomes 8, and Player.lerpSpeed then
            // eases it back up.
            player.speed = player.getDefaultSpeed() - 2.0f;
            energy.drain(5.0f);
            soundfx.play(6);
        }
        if (collider.tag == "Ground")
        {
            if (collider.GetComponent<Platform>().thinIce)
            {
                // Each thin-ice platform that is entered adds 0.1 to speed, and Player.lerpSpeed
                // later pulls it back toward the default.
                player.speed += 0.1f;
            }
        }
        if (collider.tag == "Obstacle")
        {
            // The speed loss grows with speed above 7. At 15 it is (15 - 7) / 8 * 3 = 3, which
            // leaves 12. At or below 7 the loss is 0.
            float obsLossSpeed = Mathf.Max(0, (player.speed - 7.0f) / 8.0f * 3);
            player.speed -= (obsLossSpeed);

            // Energy loss uses the already reduced speed: at 12 it drains 5. Below 7 nothing is
            // lost.
            float obsLossEnergy = Mathf.Max(0, player.speed - 7.0f);
            energy.drain(obsLossEnergy);
            soundfx.play(7);
            // The obstacle must carry a Destroy component with a hitParticle. The effect is
            // parented to the obstacle at its local origin and removed after one second.
            GameObject hitobject = Instantiate(collider.GetComponent<Destroy>().hitParticle, Vector3.zero, Quaternion.Euler(90, 0, 0));
            hitobject.transform.parent = collider.gameObject.transform;
            hitobject.transform.localPosition = Vector3.zero;
            Destroy(hitobject, 1.0f);
        }
    }
}
