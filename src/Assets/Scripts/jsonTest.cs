/*
 * Downloads a JSON list of games, finds the entry whose gamename matches the gameName field,
 * stores that game's localized names, type, key and link in PlayerPrefs, and then downloads its
 * icons to persistent storage. UcitajJson runs the steps in order: the download, then
 * FindIndexForCross to set indexForCross, then ProcessjsonCross to read the versions and fill
 * itemsCross, and finally SavePicturesCross to write the icons. The stored version is raised only
 * when every icon downloads, so a failed run is repeated on the next start. UcitajMiniIgre forces
 * a reload even when the version is unchanged.
 */
using UnityEngine;
using System.Collections;
using System.IO;                     //We will have to manipulate the file system to use this script
using System.Collections.Generic;    //We need generic collections for our use
using UnityEngine.UI;

/// <summary>
/// Plain holder for one JSON entry; versionAndroid and nameLocalized are not filled here.
/// </summary>
public class parseJSON
{
    public string versionAndroid;
    public string gameName;
    public string iconlink;
    public string type;
    public string key;
    public string link;
    public string[] nameLocalized;
}

public class jsonTest : MonoBehaviour
{
    public string gameName;
    //This is a list of the items that we will use
    private List<parseJSON> itemsCross;
    /// <summary>
    /// Set by UcitajMiniIgre so the next ProcessjsonCross reloads icons without a newer version; it
    /// is cleared once the reload starts.
    /// </summary>
    private bool reloadCrossImages;
    /// <summary>
    /// indexForCross stays 0 when no entry matches, so processing then starts at the first entry.
    /// </summary>
    private int indexForCross,versionNum,verUpdate;

    void Start()
    {
        StartCoroutine("UcitajJson");
    }
    public void UcitajMiniIgre()
    {
        reloadCrossImages = true;
        StartCoroutine("UcitajJson");
    }
    IEnumerator UcitajJson() {
        yield return new WaitForSeconds(0.1f);
        itemsCross = new List<parseJSON>();
        string _url = "https://cdn.example/minigames/list.json";
        WWW www = new WWW(_url);
        yield return www;
        if (www.error == null)
        {
            // Waits for the index search to finish so ProcessjsonCross reads the right entry.
            yield return StartCoroutine("FindIndexForCross", www.data);
            Debug.Log(" ************************************* IndexForCros: " + indexForCross);
            ProcessjsonCross(www.data);
        }
        else {
            Debug.Log("************************************* ERROR: " + www.error);

        }
    }
    IEnumerator FindIndexForCross(string jsonString)
    {
        yield return new WaitForSeconds(0.01f);
        var jsonElements = LitJson.JsonMapper.ToObject(jsonString);
        for (int iterator = 0; iterator < jsonElements.Count; iterator++)
        {
            parseJSON book = new parseJSON();
            book.gameName = jsonElements[iterator]["gamename"].ToString();
            if (book.gameName == gameName)
            {
                indexForCross = iterator;
                break;
            }
        }
    }
    void ProcessjsonCross(string jsonString)
    {
        var jsonElements = LitJson.JsonMapper.ToObject(jsonString);
        parseJSON book;
        string pomString = jsonElements[indexForCross]["versionAndroid"].ToString();
        versionNum = int.Parse(pomString);
        string pomStr2 = jsonElements[indexForCross]["verAndoridUpdate"].ToString();
        verUpdate = int.Parse(pomStr2);
        // With no stored value the default of 3 applies, so a JSON value of 4 stores 4 and sets
        // Komunikacija.updateDostupan, while a value of 3 does nothing.
        if (verUpdate > PlayerPrefs.GetInt("dostupanUpdate", 3)) {
            PlayerPrefs.SetInt("dostupanUpdate", verUpdate);
            Komunikacija.updateDostupan = true;
        }
        if (versionNum > PlayerPrefs.GetInt("versionMiniGames", 0) || reloadCrossImages)//ako nema verzije od pre - 0 je tu da bi znao da je prvi put
        {
            reloadCrossImages = false;
            // The old icon folder is deleted first so that icons of entries no longer listed do
            // not remain.
            string path = Application.persistentDataPath + "/IconMiniGames";
            DirectoryInfo dir = new DirectoryInfo(path);
            if (Directory.Exists(path))
            {
                dir.Delete(true);  //Delete any files and folders in 'Directory'		
            }
            Debug.Log("TrenutnaVerzija Jsona " + versionNum + " jsonElements.Count: " + jsonElements.Count);
            int numOfGames = 0;

            int indexPomTmp = 0;
            string pomStr = string.Empty;
            // Scans from the matched index to the end but keeps only entries with the same game
            // name and a non-empty icon link. indexPomTmp numbers the kept entries from 0, and
            // that number names their PlayerPrefs keys and icon files.
            for (int iterator = indexForCross; iterator < jsonElements.Count; iterator++)
            {
                book = new parseJSON();
                book.gameName = jsonElements[iterator]["gamename"].ToString();
                book.iconlink = jsonElements[iterator]["iconlink"].ToString();
                book.type = jsonElements[iterator]["type"].ToString();
                book.key = jsonElements[iterator]["key"].ToString();
                book.link = jsonElements[iterator]["link"].ToString();
                if (!string.IsNullOrEmpty(book.iconlink) && book.gameName == gameName)
                {
                    // Copies 26 localized names, jez0 to jez25. A non-empty key stores them under
                    // GameNames and an empty key under GameNamesExt, so the first kept entry's
                    // name 5 goes to "GameNames05".
                    for (int stringIterator = 0; stringIterator < 26; stringIterator++)
                    {
                        if (!string.IsNullOrEmpty(book.key))
                        {
                            PlayerPrefs.SetString("GameNames" + indexPomTmp.ToString() + stringIterator.ToString(), jsonElements[iterator]["jez" + stringIterator].ToString());
                        }
                        else
                        {
                            PlayerPrefs.SetString("GameNamesExt" + indexPomTmp.ToString() + stringIterator.ToString(), jsonElements[iterator]["jez" + stringIterator].ToString());
                        }
                    }

                    PlayerPrefs.SetString("GamesType" + indexPomTmp.ToString(), book.type);
                    PlayerPrefs.SetString("GamesKey" + indexPomTmp.ToString(), book.key);
                    PlayerPrefs.SetString("GamesLink" + indexPomTmp.ToString(), book.link);
                    LoadElementsCross(book);
                    numOfGames++;
                    indexPomTmp++;
                }
            }
            // NumOfGames keeps its old value when nothing matched.
            if (numOfGames > 0)
            {
                PlayerPrefs.SetInt("NumOfGames", numOfGames);
            }

            StartCoroutine("SavePicturesCross");
        }


    }    

    //Then, we will load elements into this function
    void LoadElementsCross(parseJSON book)
    {
        //We will use the add function to add a new element to our list of elements
        itemsCross.Add(book);
    }
    /// <summary>
    /// Recreates the folder deleted above and waits for Caching.ready before downloading.
    /// </summary>
    IEnumerator SavePicturesCross()
    {

        if(!Directory.Exists(Application.persistentDataPath + "/IconMiniGames")){
            Directory.CreateDirectory(Application.persistentDataPath + "/IconMiniGames");
        }
        
        while (!Caching.ready)
        {
            yield return null;
        }
        int error=0;
        for (int i = 0; i < itemsCross.Count; i++)
        {
            WWW www = new WWW(itemsCross[i].iconlink.ToString());
            yield return www;
            if (www.error == null)
            {
                // Each icon is loaded into a texture and re-encoded as a PNG named by its list
                // position (Photo0.png, Photo1.png and so on), matching the PlayerPrefs index.
                Texture2D temp = new Texture2D(128, 128, TextureFormat.RGB24, false);
                www.LoadImageIntoTexture(temp);

                byte[] fileData = temp.EncodeToPNG();
                var path = Application.persistentDataPath + "/IconMiniGames/Photo" + (i) + ".png";
                File.WriteAllBytes(path, fileData);
            }
            else
            {

                error++;
            }
        }
        yield return new WaitForSeconds(1f);
        Resources.UnloadUnusedAssets();
        // Any failed download leaves versionMiniGames at its old value, so the next
        // ProcessjsonCross sees a newer version and tries again.
        if (error == 0)
        {
            PlayerPrefs.SetInt("versionMiniGames", versionNum);
        }
    }

}
