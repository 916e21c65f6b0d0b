/*
 * Drives the main menu: on start it resets the mission choice to 1, makes sure a rate-us
 * preference exists and turns on menu music. Each play or mission button plays a click sound,
 * swaps to selection-screen music, opens a level-selection panel, hides the decorative environment
 * if one is set, and deactivates this menu object. The mission buttons store their number under
 * "missionClicked" before opening their own panel. Some handlers also report a button name to the
 * ad manager.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;



public class MainMenuHandler : MonoBehaviour
{

    public GameObject aboutUsDialogue;
    public GameObject settingsDialogue;
    public GameObject levelSelection1;
    public GameObject levelSelection2;
    public GameObject missionSelection;
    public GameObject levelSelectionCam;
    public GameObject rateUsDialogue;
    public GameObject storeDialogue;

    public GameObject dummyEnvironment;




    bool once;


    void Start()
    {

        // Runs on every menu load, so a mission picked earlier does not carry over unless a
        // mission button is pressed again.
        PlayerPrefs.SetInt("missionClicked", 1);

        // Only seeded when absent, so a stored rate-us value survives menu reloads.
        if (!PlayerPrefs.HasKey("RateUsNew"))
            PlayerPrefs.SetInt("RateUsNew", 0);

        ShowRateUsDialogue();

        SoundManager.instance.SetMainMenuMusic(true);
    }



    void Update()
    {
        // Pressing Delete clears every stored preference, including the mission choice and the
        // rate-us value.
        if (Input.GetKeyDown(KeyCode.Delete))
        {
            PlayerPrefs.DeleteAll();
        }

    }



    IEnumerator EnableExitAd()
    {
        yield return new WaitForSeconds(1f);
        once = false;
    }
    public void AboutUsClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        aboutUsDialogue.SetActive(true);
    }
    public void SettingsClicked()
	{
        SoundManager.instance.PlayButtonClickSound();
        settingsDialogue.SetActive(true);
        AdMander.Instance.BtnClick("Setting");
    }
    public void PlayButtonClicked()
    {
        SoundManager.instance.PlayButtonClickSound();

        SoundManager.instance.SetMainMenuMusic(false);
        SoundManager.instance.SetSelectionScreenMusic(true);

        levelSelection1.SetActive(true);

        if (dummyEnvironment)
            dummyEnvironment.SetActive(false);
        // An inactive object gets no Update calls, so the Delete shortcut only works while the
        // menu is showing.
        gameObject.SetActive(false);
        Debug.Log("开始游戏");
        AdMander.Instance.BtnClick("GameStart");

    }

    public void mission1Clicked()
    {
        PlayerPrefs.SetInt("missionClicked", 1);

        SoundManager.instance.PlayButtonClickSound();

        SoundManager.instance.SetMainMenuMusic(false);
        SoundManager.instance.SetSelectionScreenMusic(true);

        levelSelection1.SetActive(true);

        if (dummyEnvironment)
            dummyEnvironment.SetActive(false);
        gameObject.SetActive(false);
    }
    public void mission2Clicked()
    {
        PlayerPrefs.SetInt("missionClicked", 2);

        SoundManager.instance.PlayButtonClickSound();

        SoundManager.instance.SetMainMenuMusic(false);
        SoundManager.instance.SetSelectionScreenMusic(true);

        levelSelection2.SetActive(true);

        if (dummyEnvironment)
            dummyEnvironment.SetActive(false);
        gameObject.SetActive(false);
    }

    void ShowRateUsDialogue()
    {
    }

    public void Quit()
    {

        AdMander.Instance.BtnClick("GameQuit");
    
    }
}
