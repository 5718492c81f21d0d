/*
 * Shows one panel from Panels at a time under the gui root, hiding the previous panel first.
 * Revive prompts fill the panel's Message and button text, and the game-over panel also triggers
 * GameManager.saveData.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelManager : MonoBehaviour
{
    GameManager gameManager;
    public GameObject gui;
    public List<Panel> Panels;
    public GameObject panel;
    private Text message;
    private Text button;
    void Awake()
    {
        gameManager = GetComponent<GameManager>();
    }
    void Start()
    {
        
    }


    public void revivePrompt(int _indexPanel, int _total = 0) {
        hide();
        
        bool _ad = false;
        
        panel = Panels[_indexPanel].panel;
        // Index 3 is taken as the video-ad variant; any other index shows the coin cost.
        if(_indexPanel==3) {
            _ad = true;
        }
        
        show();

        message = panel.transform.Find("Message").GetComponent<Text>();
        // The panel must have children at these exact paths, or Find returns null and GetComponent
        // throws.
        button = panel.transform.Find("Button/1/Text").GetComponent<Text>();

        if(_ad) {
            message.text = "Watch Video to Revive?";
            button.text = "Yes";
        } else if(!_ad) {
            message.text = "Revive?";
            button.text = _total.ToString();
        }
        
    }

    public void loadPanel(int _index) {
        hide();
        
        panel = Panels[_index].panel;
        
        show();
    }

    public void gameOver() {
        hide();

        panel = Panels[1].panel;

        show();

        gameManager.saveData();
    }

    /// <summary>
    /// int.Parse throws FormatException when the button text is not a number, as with "Yes" in the
    /// ad prompt.
    /// </summary>
    public int getAmount() {
        return(int.Parse(button.text));
    }

    public void hide() {
        gui.SetActive(false);
        // panel is null until the first panel is chosen, so only the gui root is hidden then.
        if(panel!=null) { panel.SetActive(false); }
        
    }

    public void show() {
        gui.SetActive(true);
        panel.SetActive(true);
    }
}

[System.Serializable]
public class Panel
{
    public GameObject panel;
}
