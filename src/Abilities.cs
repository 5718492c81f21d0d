/*
 * Tracks one ability slot's cooldown and fires its effect. initCooldown dims the slot's UI image
 * and sets a deadline. FixedUpdate fills the image toward 1 and, once the deadline passes,
 * re-enables the button and marks the slot ready. use runs the booster or shooter only while
 * ready, and each effect restarts the cooldown. Bool wraps an int whose get reports whether it is
 * non-zero.
 */
using UnityEngine;
using UnityEngine.UI;

/* Set care of doggo abilities. */
public class Bool
{
    private int no;

    public Bool (int _no)
    {
        no = _no;
        get();
    }

    public bool get ()
    {
        if (no == 0)
        {
            return false;
        }

        return true;
    }
}


#region ABILITIES

#region SCRIPT
public class Ability : MonoBehaviour
{
	private Player player;
	private Energy energy;
	private SpecialFX specialfx;
	private SoundFX soundfx;
	private ButtonUI buttonUI;

	/// <summary>
	/// abilityUI must be assigned in the Inspector before Awake, since its ButtonUI and Image are
	/// read here.
	/// </summary>
	private void Awake()
	{
		player = GetComponent<Player>();
		energy = GetComponent<Energy>();
		specialfx = GetComponent<SpecialFX>();
		soundfx = GetComponent<SoundFX>();

		buttonUI = abilityUI.GetComponent<ButtonUI>();
		image = abilityUI.GetComponent<Image>();
	}

#region ABILITIES INIT VARIABLES

#region COMPONENTS
  private Image image;
#endregion
	//type
	private int type;

	// booleans
	public bool ready;
	private bool none;
	private bool booster;
	private bool shooter;
	private bool patcher;
	private bool slowmo;

	//variables
	private int cooldown;
	private float barPerc;
	private float timeStamp;

#region OBJECT
	public GameObject abilityUI;
#endregion
#endregion


	void Start()
	{
		initCooldown(2);
	}

	void FixedUpdate()
	{
		// Adds deltaTime/cooldown per step, so the bar reaches 1 in cooldown seconds: with
		// cooldown 5, each second adds 0.2.
		barPerc += 1f / cooldown * Time.deltaTime;
		image.fillAmount = barPerc;

		if (barPerc > 1)
		{
			barPerc = 1f;
		}

		// After the deadline this block repeats every fixed step until initCooldown sets a new
		// one.
		if (timeStamp <= Time.time)
		{
			buttonUI.setActive(true);
			setReady(true);
			abilityUI.GetComponent<Animation>().Play("ReadyScaleOutIn");
			Color temp = image.color;
			temp.a = 1f;
			image.color = temp;
		}
		
	}

	private void setReady (bool _switch)
	{
		ready = _switch;
	}

	//Set cooldown
	public void initCooldown(int _value)
	{
		buttonUI.setActive(false);
		setReady(false);
		cooldown = _value; //per second
		timeStamp = Time.time + cooldown;
		barPerc = 0;

		Color temp = image.color;
		temp.a = 0.5f;
		image.color = temp;
	}

	public void setType (int _type)
	{
		type = _type;

		// Values other than 0 to 4 set no flag, and flags set by earlier calls stay set.
		if (type == 0)
		{
			none = true;
		}
		else if (type == 1)
		{
			booster = true;
		}
		else if(type == 2)
		{
			shooter = true;
		}
		else if (type == 3)
		{
			patcher = true;
		}
		else if (type == 4)
		{
			slowmo = true;
		}
	}

#region USE ABILITIES

	public void use()
	{
		if (ready == true)
		{
			if (booster == true)
			{
				Booster();
			}

			if (shooter == true)
			{
				Shooter();
			}
			
		}
	}

	private void Booster()
	{
		initCooldown(5);
		specialfx.Boost();
		soundfx.play(2, true);

		//starting speed x consumed speed
		float value = (player.energyValue / 100) * 4;

		if (player.energyValue > 0)
		{
			player.setSpeed(player.speed + value); //mod
		}
		
		energy.toggle();
	}

	private void Shooter()
	{
		if (player.energyValue >= 16f)
		{
			initCooldown(1);
			specialfx.Shooter();
			soundfx.play(7, true);
			energy.drain(16f);

		}
	}

#endregion

}
#endregion
#endregion
