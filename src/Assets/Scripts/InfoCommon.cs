/*
 * Handles the info screen buttons: returning home, sending mail, opening store and credit pages
 * through the system URL handler, and toggling sound through the audio manager held by
 * MyAppCommon.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InfoCommon : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
    
    }
	
	// Update is called once per frame
	void Update ()
    {
    
    }

    public void onBtn1()
    {

        MyAppCommon myAppCommon = MyAppCommon.m_instance;

        // The click sound is started before LoadScene replaces the scene.
        myAppCommon.myAudioPlayManager.playMenuSe(2);
        SceneManager.LoadScene("HomeScene");
    }

    public void onInfoBtn1()
    {
        // The subject is URL-escaped so its non-ASCII text forms a valid mailto query; the body is
        // left empty.
        string subject = WWW.EscapeURL("いちぢくAndroid");
        string address = "contact@studio.example";
        string body = string.Empty;

        // Hands the mailto URI to the system, which opens whichever mail app is set to handle it.
        Application.OpenURL("mailto:" + address + "?subject=" + subject + "&body=" + body);
    }

    public void onInfoBtn2()
    {
        // Opens the developer page in the store through the system URL handler.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio&amp;hl=ja");
    }

    public void onInfoBtn3()
    {
        MyAppCommon myAppCommon = MyAppCommon.m_instance;
        // Flips both music and effect volume between full and silent; see volOnOffChange.
        myAppCommon.myAudioPlayManager.volOnOffChange();
    }

    public void onAnyAppBtn1()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.escapehorrorroom1");
    }

    public void onAnyAppBtn2()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.escapetoilet1");
    }

    public void onCreditsBtn1()
    {
        Application.OpenURL("http://www.free-materials-one.example/sozai1.htm");
    }

    public void onCreditsBtn2()
    {
        Application.OpenURL("http://www.free-materials-two.example/ssse/");
    }

    public void onCreditsBtn3()
    {
        Application.OpenURL("http://free-materials-three.example");
    }

    public void onCreditsBtn4()
    {
        Application.OpenURL(string.Empty);
    }

    public void onCreditsBtn5()
    {
        Application.OpenURL(string.Empty);
    }

    public void onCreditsBtn6()
    {
        Application.OpenURL(string.Empty);
    }
}
