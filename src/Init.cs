/*
 * On start, opens panel 5 when no player name is saved and panel 0 otherwise. The two public
 * methods store a name or quality through PrefsManager and then refresh Setting.
 */
using UnityEngine;
using UnityEngine.UI;

public class Init : MonoBehaviour {
    private PrefsManager prefsmanager;
    public InputField playerName;
    public GameObject quality;

    private Setting setting;

    // Start is called before the first frame update
    void Start() {
        prefsmanager = GetComponent<PrefsManager>();
        setting = GetComponent<Setting>();

        // An empty stored name is taken as a first launch, so the name-entry panel is shown.
        if(prefsmanager.getName() == string.Empty) {
            GetComponent<PanelManager>().loadPanel(5);
        } else {
            GetComponent<PanelManager>().loadPanel(0);
        }
        Debug.Log(prefsmanager.getQuality());
    }

    public void setName() {
        // Saves the input field's text as typed, without checks for empty or blank input.
        prefsmanager.setName(playerName.GetComponent<InputField>().text);
        Debug.Log("player name: " + playerName.GetComponent<InputField>().text);
        GetComponent<PanelManager>().loadPanel(0);
        setting.updateStats();
    }

    public void setQuality() {
        prefsmanager.setQuality();
        setting.updateStats();
    }
}
