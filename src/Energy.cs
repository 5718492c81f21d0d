/*
 * Manages the player's energy, which is stored in Player.energyValue. gain and drain change it
 * directly, recover runs each frame while need is set, and energyLimit clamps it to 0..100 every
 * frame. Reaching 100 turns collecting off through Collector and shows an "Energy Full !" message.
 * Dropping back below 100 turns collecting on again and hides the message. Hitting 0 switches
 * recovery back on and removes the booster effect through SpecialFX. recoverToggle decides whether
 * recover fills or drains the bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class Energy : MonoBehaviour
{
    private Player player;
    private Collector collector;
    private CameraAction cam;
    private SpecialFX specialfx;
    private SoundFX soundfx;
    public bool need;
    public GameObject energyAni;
    public GameObject messageAni;
    public bool recoverToggle;
    private bool isFull;

    void Awake()
    {
        player = GetComponent<Player>();
        collector = GetComponent<Collector>();
        specialfx = GetComponent<SpecialFX>();
        soundfx = GetComponent<SoundFX>();
        cam = Camera.main.GetComponent<CameraAction>();
        recoverToggle = true;
    }

    void Start()
    {
        isFull = false;
        messageAni.SetActive(false);
    }

    void Update()
    {
        if (need)
        {
            recover();
        }

        energyLimit();
    }

    /// <summary>
    /// This only shows floating text on the static UI canvas for half a second; it does not change
    /// energy. With _isCollect set, "3" is shown as "+3".
    /// </summary>
    public void instant(string _value, bool _isCollect = true)
    {
        GameObject instanceEnergy = Instantiate(energyAni, Vector3.zero, Quaternion.identity);
        string text = string.Empty;
        if (_isCollect)
        {
            text = "+" + _value;
        }
        else
        {
            text = _value;
        }

        instanceEnergy.GetComponent<Text>().text = text;

        instanceEnergy.transform.SetParent(GameObject.Find("_Canvas UI Static").transform);
        instanceEnergy.GetComponent<Animation>().Play("EnergyFly");
        Destroy(instanceEnergy, 0.5f);
    }

    void message(string _value)
    {
        messageAni.SetActive(true);
        messageAni.GetComponent<Text>().text = _value;
        messageAni.GetComponent<Animation>().Play("EnergyFull");
    }

    public void gain(float _value)
    {
        // The check comes before the addition, so the value can pass 100 (99 + 5 = 104) until
        // energyLimit clamps it in Update.
        if (player.energyValue < 100)
        {
            player.energyValue += _value;
        }
        else
        {
            player.energyValue = 100.0f;
        }
        // The popup shows the amount requested, not the amount actually added.
        instant(_value + "", true);
    }

    public void drain(float _value)
    {
        if (player.energyValue > 0)
        {
            // The value can likewise drop below 0. energyLimit then sets it to 0 and calls
            // recoverCont.
            player.energyValue -= _value;
        }
    }

    public void recover()
    {
        if (recoverToggle)
        {
            if (player.energyValue < 100)
            {
                // energyGen is added once per frame without Time.deltaTime, so the fill rate
                // follows the frame rate.
                player.energyValue += player.energyGen;
            }
        }
        else
        {
            if (player.energyValue > 0)
            {
                // Energy drains at 20 per second, so a full bar empties in 5 seconds.
                player.energyValue = Mathf.MoveTowards(player.energyValue, 0, 20.0f * Time.deltaTime);
            }
        }
    }

    /// <summary>
    /// This only switches recovery off. recoverCont turns it back on when energy reaches 0.
    /// </summary>
    public void toggle()
    {
        if (recoverToggle)
        {
            recoverToggle = false;
        }
        else
        {
        }
    }

    void energyLimit()
    {
        // && binds tighter than ||, so any value above 100 enters this block, and each time it
        // does, the message and sound repeat. Exactly 100 enters only once, until isFull is
        // cleared.
        if (player.energyValue > 100 || player.energyValue == 100 && !isFull)
        {
            player.energyValue = 100.0f;
            collector.setCollect(false);
            message("Energy Full !");
            soundfx.play(14);
            isFull = true;
        }

        // recoverCont runs on every frame that energy sits at 0, so unBoost is called again each
        // of those frames.
        if (player.energyValue < 0 || player.energyValue == 0)
        {
            player.energyValue = 0.0f;
            recoverCont();
        }

        // Any value in [0, 100) clears the full state, so after dropping to 99 the next return to
        // 100 shows the message again.
        if (player.energyValue < 100 && player.energyValue >= 0)
        {
            collector.setCollect(true);
            messageAni.SetActive(false);
            isFull = false;
        }
    }

    void recoverCont()
    {
        recoverToggle = true;
        specialfx.unBoost();
    }
}

/// <summary>
/// Plain serializable pairing of a sensor object and a state, editable in the Inspector.
/// </summary>
[System.Serializable]
public class Trigger
{
    public GameObject sensor;
    public bool state;
}
