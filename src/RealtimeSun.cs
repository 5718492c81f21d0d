/*
 * Inspector-editable sun preset that pairs an hour with a light colour, intensity and rotation.
 */
using UnityEngine;

[System.Serializable]
public class RealtimeSun
{
    public string name;
    public int hour = 0;
    public Color light = new Color();
    public float intensity = 0;
    public Vector3 euler = new Vector3();
}
