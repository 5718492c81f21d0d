using UnityEngine;

public class LightingManager : MonoBehaviour {
    public Color dark;
    public Color currentColour;
    public Color defaultColour;
    public Color targetColour;

    // Start is called before the first frame update
    void Start() {
        // The sky colour at start is what resetLight returns to.
        defaultColour = RenderSettings.ambientSkyColor;
    }

    // Update is called once per frame
    void Update() {
        currentColour = RenderSettings.ambientSkyColor;
        // Each frame closes 1% of the remaining gap. The fade depends on frame rate and never
        // lands exactly on the target.
        RenderSettings.ambientSkyColor = Color.Lerp(currentColour, targetColour, 0.01f);
    }

    public void goDark() {
        targetColour = dark;
    }

    public void resetLight() {
        targetColour = defaultColour;
    }
}
