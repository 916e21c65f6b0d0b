/*
 * Sets up the menu buttons for each store platform. Start wires the buttons, subscribes to
 * AdMander's platform and age-text actions, then asks the activity for the agreement URL and the
 * platform. When the platform name returns, ChangePlat hides every button and the age panel and
 * shows the set for that platform. The age panel's text arrives through SetAgeText after a
 * "ChangeAgeText" request. OnDestroy unsubscribes, so later replies do not reach this destroyed
 * component.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Channels : MonoBehaviour
{
    public Button btn_Mor;
    public Button btn_Privacy;
    public Button btn_Contact;
    public Button btn_vivoAge;
    public Transform AgePanel;
    public Text txt_AgeText;
    public Button btn_AgeClose;
    void Start()
    {
        btn_Mor.onClick.AddListener(MoreGame);
        btn_Privacy.onClick.AddListener(yinsi);
        btn_Contact.onClick.AddListener(CCTS);
        btn_vivoAge.onClick.AddListener(BtnAgeClick);
        btn_AgeClose.onClick.AddListener(BtnCloseClick);
        // Subscribing before the requests below means a reply always finds this handler.
        AdMander.Instance.platformChangeAction += ChangePlat;
        AdMander.Instance.setAgeAction += SetAgeText;
        AdMander.Instance.ChangePA();
        AdMander.Instance.ChangePlatform();
        
    }
    public void ChangePlat(string platform)
    {
        // Everything is hidden first, so an unknown name or the last two cases leave no button
        // visible.
        btn_Mor.gameObject.SetActive(false);
        btn_Privacy.gameObject.SetActive(false);
        btn_Contact.gameObject.SetActive(false);
        btn_vivoAge.gameObject.SetActive(false);
        AgePanel.gameObject.SetActive(false);
        switch (platform)
        {
            case "vivo":
                btn_Privacy.gameObject.SetActive(true);
                btn_Contact.gameObject.SetActive(true);
                btn_vivoAge.gameObject.SetActive(true);
                // The flag lives on the persistent AdMander, so the panel opens by itself once per
                // run even if the platform reply repeats or the scene reloads.
                if(!AdMander.Instance.isShowAge) {
                    AgePanel.gameObject.SetActive(true);
                    // Asks for the age text; the reply reaches SetAgeText through setAgeAction.
                    AdMander.Instance.BtnClick("ChangeAgeText");
                    AdMander.Instance.isShowAge = true;
                }
                
                break;
            case "oppo":
                btn_Mor.gameObject.SetActive(true);
                btn_Privacy.gameObject.SetActive(true);
                btn_Contact.gameObject.SetActive(true);
                break;
            case "hw":

                break;
            default:

                break;
        }
    }
    private void OnDestroy()
    {
        AdMander.Instance.platformChangeAction -= ChangePlat;
        AdMander.Instance.setAgeAction -= SetAgeText;
    }
    public void MoreGame()
    {
        AdMander.Instance.BtnClick("MoreGame");
        Debug.Log("更多精彩");
    }

    public void yinsi()
    {
        // Opens the URL from PAChangeCallBack, or the default if no reply has arrived yet.
        AdMander.Instance.PA();

    }
    public void CCTS()
    {
        AdMander.Instance.BtnClick("CCTS");
        Debug.Log("联系客服");
    }
    public void BtnAgeClick() {
        AgePanel.gameObject.SetActive(true);
        AdMander.Instance.BtnClick("ChangeAgeText");
    }
    public void BtnCloseClick() {
        AgePanel.gameObject.SetActive(false);
    }
    public void SetAgeText(string ageText) {
        txt_AgeText.text = ageText;
    }
}
