/*
 * Serializable record for one ability: type flags, a name, and Inspector-bounded level, cost,
 * cooldown and speed bonus.
 */
using UnityEngine;

[System.Serializable]
public class Skill
{
//Ability Attributes
  [Header ("Ability Type")]
  public bool booster;
  public bool shooter;
  public bool patcher;
  public bool slowmo;
  [Header ("Ability Attributes")]
  public string abilityName;
	[Range(1, 10)]//Modifier
  public int level;
  [Range(0, 500)]
  public int cost;
  [Range(1, 10)]
  public int cooldown;
	[Range(2, 10)]//Modifier
  public int speedPlus;
}
