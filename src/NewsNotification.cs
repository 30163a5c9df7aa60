using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using System.Collections;

public class NewsNotification : MonoBehaviour
{
    //Set it in inspector
    [SerializeField] private GameObject newsParent;
    string newsURL;
    string versionURL;

    public struct News
    {
        public string title;
        public string text;
        public string link;
        public string linkText;
    }


    //Function for updating the download urls, could be stored in plain text in order to update easily without pushing an update
    void UpdateURLs()
    {
        newsURL = @"https://game-news.example/news/Linux/itch/news.txt";
        versionURL = @"https://game-news.example/news/Linux/itch/newsVersion.txt";
    }

    IEnumerator Start()
    {
        UpdateURLs();

        // Stays hidden unless a changed news version arrives.
        newsParent.SetActive(false);
        
        //At startup, if news version doesnt exist, set it to 0, make sure it doesnt equal the current, so change the news overview text
        if(!PlayerPrefs.HasKey("NewsVersion"))
        {
            // On a first run 0 is stored, so any remote version other than 0 or -1 shows news.
            PlayerPrefs.SetInt("NewsVersion", 0);
        }

        //Get current news version
        int currentNewsVersion = PlayerPrefs.GetInt("NewsVersion");

        using UnityWebRequest versionRequest = UnityWebRequest.Get(versionURL);
        yield return versionRequest.SendWebRequest();

        if (versionRequest.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError($"Failed to fetch news version: {versionRequest.result}");
            yield break;
        }

        // Throws if the response is not a plain integer, which ends this coroutine before anything
        // is stored. Any change, up or down, counts as new news.
        currentNewsVersion = int.Parse(versionRequest.downloadHandler.text);

        //if remote news version isnt more recent, or it is '-1' (which makes no news show up), dont do anything
        if (PlayerPrefs.GetInt("NewsVersion") == currentNewsVersion || currentNewsVersion == -1) { yield break; }

        //If news are to be updated
        PlayerPrefs.SetInt("NewsVersion", currentNewsVersion);

        //Save prefs to disk
        PlayerPrefs.Save();
        // The version is saved before the news is fetched. A given version triggers the pop-up
        // once, even if the fetch fails.
        StartCoroutine(GetNews());
    }

    //Process news
    IEnumerator GetNews()
    {
        using UnityWebRequest newsRequest = UnityWebRequest.Get(newsURL);
        yield return newsRequest.SendWebRequest();

        if (newsRequest.result != UnityWebRequest.Result.Success)
        {
            Debug.LogError($"Failed to fetch news: {newsRequest.result}");
            yield break;
        }

        try
        {
            //Activating canvas here, hence the yield break right after fetching version, so canvas doesnt pop up on first startup
            newsParent.SetActive(true);
            // Fields are filled by matching JSON keys. Keys that are absent leave their fields
            // null.
            News news = JsonUtility.FromJson<News>(newsRequest.downloadHandler.text);

            //Change values of the news notification, which are then called by 'ShowNewsNotification()',
            //which is called by notification button on main menu 
            newsParent.transform.Find("Title").GetComponent<Text>().text = news.title;
            newsParent.transform.Find("Text").GetComponent<Text>().text = news.text;
            newsParent.transform.Find("Link").GetComponent<Text>().text = news.linkText;
            // Title, Text and Link must be direct children of newsParent. If Find returns null,
            // the exception is caught below and the panel stays active.
            newsParent.transform.Find("Link").GetComponent<ClickableWebLink>().webAddress = news.link;
            //Show notification at first startup (pop-up),
            ShowNewsNotification();
        }
        catch (System.Exception e)
        {
            Debug.LogError($"Failed to update news: {e}");
            yield break;
        }
    }


    public void ShowNewsNotification(bool getNews = false)
    {
        // The panel opens at once with its current text. The fetched news replaces that text when
        // the request finishes.
        if(getNews) StartCoroutine(GetNews());

        //Open the notification canvas
        newsParent.SetActive(true);
        // An active object with this exact name must exist. Selecting it gives keyboard or
        // controller focus.
        GameObject.Find("News Notification Done Button").GetComponent<Button>().Select();
    }

    //Destroys/"closes" the notification and sets the main buttons as active again
    public void DestroyNewsNotification()
    {
        // Focus only goes back to Start Button when a joystick is connected and the game is not
        // running on a mobile platform.
        if( Input.GetJoystickNames().Length != 0 &&
            !Application.isMobilePlatform) { GameObject.Find("Start Button").GetComponent<Button>().Select(); }
        newsParent.SetActive(false);
    }
}
