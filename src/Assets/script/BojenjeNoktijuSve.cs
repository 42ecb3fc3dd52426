/*
 * Keeps three nail textures and the sticker layout saved across sessions, and copies what the
 * render textures show into those textures. Awake rebuilds the stickers stored in PlayerPrefs and
 * shows them for polishing. On the first run it then writes the starting textures as PNG
 * "Original" copies; on later runs it reloads the last saved PNGs instead. OnDisable writes the
 * textures and the sticker layout back. The capture coroutines switch sticker visibility, wait for
 * the frame to finish, and copy a 512x512 block from rt or rtMask into the textures. That yields
 * the painted result with stickers, without stickers, and as a glitter mask.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class BojenjeNoktijuSve : MonoBehaviour
{
    public Transform stickerHolder;
    /// <summary>
    /// Sticker records read at load, where x and y are the world position and z is the sprite's
    /// name read as a number.
    /// </summary>
    Vector3[] stickerArray2;
    /// <summary>
    /// Saved child names, matched by index with stickerArray2, where the first character of each
    /// name is the finger digit.
    /// </summary>
    string[] sacuvanaImena;
    /// <summary>
    /// Counts up over every loaded sticker so each one gets unique button names and a depth step.
    /// </summary>
    int counterName = 0;

    /// <summary>
    /// Buffers filled by SacuvajSveStikere just before they are written to PlayerPrefs.
    /// </summary>
    Vector3[] stickerArray;
    string[] imenaZaCuvanje;

    public Camera rtCamera;

    /// <summary>
    /// Source for the colour captures; rtMask is the source for the glitter mask capture.
    /// </summary>
    public RenderTexture rt;
    public RenderTexture rtMask;
    /// <summary>
    /// Nail texture with stickers baked in, while tekturaZaNoktiBezStikera holds the same paint
    /// without them.
    /// </summary>
    public Texture2D tekturaZaNokti;
    public Texture2D tekturaZaNoktiBezStikera;
    public Texture2D tekturaMaskaZaGlitter;
    public SkinnedMeshRenderer noktiSkin;
    public Material noktiDokBojiMat;
    public Material noktiNormalanMat;
    /// <summary>
    /// Static flag shared with KontrolaLakiranja, which sets it on enable from the lacquer index
    /// and flips it with the G key.
    /// </summary>
    public static bool glitterUkljucen = true;

    public Transform holderDecals;
    public Transform holderMaskDecals;

    /// <summary>
    /// Hides every sticker, which lets a capture record the paint without stickers.
    /// </summary>
    void UgasiSveStikere()
    {
        Debug.Log("UgasiSveStikere");
        for (int i = 0; i < stickerHolder.childCount; i++)
        {
            stickerHolder.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows only the stickers whose name begins with the digit poljePrsta and hides the rest; a
    /// child named "2..." belongs to finger 2. A name that does not start with a digit makes
    /// int.Parse throw.
    /// </summary>
    void UpaliStikere(int poljePrsta)
    {
        Debug.Log("UpaliStikere");
        for (int i = 0; i < stickerHolder.childCount; i++)
        {
            string ime = stickerHolder.transform.GetChild(i).name.Substring(0, 1);
            int polje = int.Parse(ime);

            if (polje == poljePrsta)
                stickerHolder.transform.GetChild(i).gameObject.SetActive(true);
            else
                stickerHolder.transform.GetChild(i).gameObject.SetActive(false);


            // The collider is enabled on every sticker, shown or hidden.
            stickerHolder.transform.GetChild(i).GetComponent<BoxCollider>().enabled = true;
        }
    }
    void UpaliSveStikere()
    {
        for (int i = 0; i < stickerHolder.childCount; i++)
        {
            stickerHolder.transform.GetChild(i).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Shows every sticker with its BoxCollider disabled, so stickers stay visible and in the
    /// captures while physics raycasts no longer hit them. A name without a leading digit still
    /// makes int.Parse throw.
    /// </summary>
    void UpaliStikereZaLakiranje(int poljePrsta)
    {
        Debug.Log("UpaliStikereZaLakiranje");
        for (int i = 0; i < stickerHolder.childCount; i++)
        {
            string ime = stickerHolder.transform.GetChild(i).name.Substring(0, 1);
            int polje = int.Parse(ime);
            stickerHolder.transform.GetChild(i).gameObject.SetActive(true);
            stickerHolder.transform.GetChild(i).GetComponent<BoxCollider>().enabled = false;
        }
    }

    void Awake()
    {
        // Stickers are loaded before UpalioLakiranje so the reloaded ones are also shown; each one
        // is created inactive.
        UcitajSveStikere();
        UpalioLakiranje();
        // All PNGs below live in this folder under persistentDataPath, so it must exist before any
        // write.
        if (!Directory.Exists(Application.persistentDataPath + "/EmmaPhotos"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/EmmaPhotos");

        }
        // The key is set once the originals are written, so the starting textures are saved only
        // on the first run and later runs load the last saved state.
        if (!PlayerPrefs.HasKey("SacuvaoOriginale"))
        {
            SacuvajOriginalSliku();
        }
        else {
            UcitajTrenutneSlike();
        }
    }
    void OnDisable()
    {
        // Writing here keeps the painted textures and sticker layout for the next Awake.
        SacuvajTrenutneSlike();
        SacuvajSveStikere();
    }

    /// <summary>
    /// Rebuilds each saved sticker: it instantiates the prefab, sets the sprite from the stored
    /// number, and passes the finger from the name's first digit to ProracunajSvojuPoziciju. It
    /// also hides the button child, places the sticker and parents it under stickerHolder.
    /// </summary>
    public void UcitajSveStikere()
    {
        stickerArray2 = PlayerPrefsX.GetVector3Array("StikeriManikirSvi");
        sacuvanaImena = PlayerPrefsX.GetStringArray("StikeriManikirSviImena");


        for (int i = 0; i < stickerArray2.Length; i++)
        {

            counterName++;
            GameObject go;
            float x = stickerArray2[i].x;
            float y = stickerArray2[i].y;
            float ugao = stickerArray2[i].z;

            // In the prefab, child 0/0 holds the sprite and ProracunajSvojuPoziciju, and child 1
            // holds the close and rotate/scale buttons.
            go = (GameObject)Instantiate(Resources.Load("ResourcesManikir/Stickers/StickerManikirZaPrst"));
            // The sprite is found by the stored z as text, so a saved 7 loads
            // ResourcesManikir/Stickers/7.
            go.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("ResourcesManikir/Stickers/" + ugao.ToString());

            // The names array must be at least as long as the positions array, since the same
            // index reads both.
            int kojiPrst = int.Parse(sacuvanaImena[i].Substring(0, 1));
            go.transform.GetChild(0).GetChild(0).GetComponent<ProracunajSvojuPoziciju>().PodesiPrst(kojiPrst);
            go.transform.GetChild(1).gameObject.SetActive(false);
            // Integer division: counters 1 to 9 give 0 and 10 to 19 give 1, so each group of ten
            // stickers sits one unit lower in z.
            float offsetRaster = counterName / 10;
            go.transform.position = new Vector3(x, y, go.transform.position.z - offsetRaster); ;

            go.transform.parent = stickerHolder;
            go.name = sacuvanaImena[i];

            // Appending the counter makes the button names unique for each sticker.
            go.transform.GetChild(1).GetChild(0).gameObject.name = "CloseButton" + counterName.ToString();
            go.transform.GetChild(1).GetChild(1).gameObject.name = "RotScaleButton" + counterName.ToString();

            go.SetActive(false);

        }
        Debug.Log("Ucitao stikere: " + stickerArray2.Length);
    }
    /// <summary>
    /// Stores every child of stickerHolder as position plus sprite number, with names kept in a
    /// parallel array. When there are no stickers, both keys are deleted so the next load creates
    /// none.
    /// </summary>
    void SacuvajSveStikere()
    {

        if (stickerHolder.transform.childCount > 0)
        {

            imenaZaCuvanje = new string[stickerHolder.transform.childCount];
            stickerArray = new Vector3[stickerHolder.transform.childCount];
            for (int i = 0; i < stickerHolder.transform.childCount; i++)
            {

                float ugaoManijaca = stickerHolder.transform.GetChild(i).transform.position.x;
                float duzinaManijaca = stickerHolder.transform.GetChild(i).transform.position.y;
                // The sprite's name must be numeric or float.Parse throws; this is the number
                // UcitajSveStikere uses to find the sprite again.
                float ugao = float.Parse(stickerHolder.transform.GetChild(i).transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite.name);

                imenaZaCuvanje[i] = stickerHolder.transform.GetChild(i).name;

                stickerArray[i] = new Vector3(ugaoManijaca, duzinaManijaca, ugao);
            }
            PlayerPrefs.DeleteKey("StikeriManikirSviImena");
            PlayerPrefsX.SetStringArray("StikeriManikirSviImena", imenaZaCuvanje);
            PlayerPrefs.DeleteKey("StikeriManikirSvi");
            PlayerPrefsX.SetVector3Array("StikeriManikirSvi", stickerArray);
            Debug.Log("Cuva stikere: " + stickerHolder.transform.childCount);
        }
        else
        {
            PlayerPrefs.DeleteKey("StikeriManikirSvi");
            PlayerPrefs.DeleteKey("StikeriManikirSviImena");
        }
    }

    /// <summary>
    /// Writes the three textures as "...Original.png", the baseline that ResetujCeluSliku restores.
    /// </summary>
    void SacuvajOriginalSliku()
    {
        byte[] texelData = tekturaZaNokti.EncodeToPNG();

        string path = Application.persistentDataPath + "/EmmaPhotos/tekturaZaNoktiOriginal.png";
        Debug.Log(path);
        File.WriteAllBytes(path, texelData);

        byte[] texelData2 = tekturaZaNoktiBezStikera.EncodeToPNG();
        string path2 = Application.persistentDataPath + "/EmmaPhotos/tekturaZaNoktiBezStikeraOriginal.png";
        File.WriteAllBytes(path2, texelData2);

        byte[] texelData3 = tekturaMaskaZaGlitter.EncodeToPNG();
        string path3 = Application.persistentDataPath + "/EmmaPhotos/tekturaMaskaZaGlitterOriginal.png";
        File.WriteAllBytes(path3, texelData3);

        // Only the key's presence is checked, not its value.
        PlayerPrefs.SetString("SacuvaoOriginale", "aaa");
    }

    /// <summary>
    /// Destroys every sticker and reloads each original PNG that exists; if a file is missing, that
    /// texture is left as it is.
    /// </summary>
    public void ResetujCeluSliku()
    {
        PlayerPrefs.DeleteKey("StikeriManikirSvi");
        for (int i = 0; i < stickerHolder.transform.childCount; i++)
        {

            // Destroy takes effect at the end of the frame, so childCount and the indices stay
            // valid for the whole loop.
            Destroy(stickerHolder.transform.GetChild(i).gameObject);

        }
        string path = Application.persistentDataPath + "/EmmaPhotos/tekturaZaNoktiOriginal.png";
        if (File.Exists(path))
        {
            byte[] texelData = File.ReadAllBytes(path);
            // LoadImage replaces the texture's pixels and size with the decoded PNG.
            tekturaZaNokti.LoadImage(texelData);
        }

        string path2 = Application.persistentDataPath + "/EmmaPhotos/tekturaZaNoktiBezStikeraOriginal.png";
        if (File.Exists(path2))
        {
            byte[] texelData2 = File.ReadAllBytes(path2);
            tekturaZaNoktiBezStikera.LoadImage(texelData2);
        }

        string path3 = Application.persistentDataPath + "/EmmaPhotos/tekturaMaskaZaGlitterOriginal.png";
        if (File.Exists(path3))
        {
            byte[] texelData3 = File.ReadAllBytes(path3);
            tekturaMaskaZaGlitter.LoadImage(texelData3);
        }
    }

    /// <summary>
    /// Saves the current textures under names without "Original", which UcitajTrenutneSlike reads
    /// on a later Awake. It also sets the key so the originals are not rewritten.
    /// </summary>
    void SacuvajTrenutneSlike()
    {
        byte[] texelData = tekturaZaNokti.EncodeToPNG();

        string path = Application.persistentDataPath + "/EmmaPhotos/tekturaZaNokti.png";

        File.WriteAllBytes(path, texelData);

        byte[] texelData2 = tekturaZaNoktiBezStikera.EncodeToPNG();
        string path2 = Application.persistentDataPath + "/EmmaPhotos/tekturaZaNoktiBezStikera.png";
        File.WriteAllBytes(path2, texelData2);

        byte[] texelData3 = tekturaMaskaZaGlitter.EncodeToPNG();
        string path3 = Application.persistentDataPath + "/EmmaPhotos/tekturaMaskaZaGlitter.png";
        File.WriteAllBytes(path3, texelData3);
        PlayerPrefs.SetString("SacuvaoOriginale", "aaa");
    }


    /// <summary>
    /// Each file is optional, and a missing one leaves its texture unchanged.
    /// </summary>
    void UcitajTrenutneSlike()
    {
        string path = Application.persistentDataPath + "/EmmaPhotos/tekturaZaNokti.png";
        if (File.Exists(path))
        {
            byte[] texelData = File.ReadAllBytes(path);
            tekturaZaNokti.LoadImage(texelData);
        }
        string path2 = Application.persistentDataPath + "/EmmaPhotos/tekturaZaNoktiBezStikera.png";
        if (File.Exists(path2))
        {
            byte[] texelData2 = File.ReadAllBytes(path2);
            tekturaZaNoktiBezStikera.LoadImage(texelData2);
        }
        string path3 = Application.persistentDataPath + "/EmmaPhotos/tekturaMaskaZaGlitter.png";
        if (File.Exists(path3))
        {
            byte[] texelData3 = File.ReadAllBytes(path3);
            tekturaMaskaZaGlitter.LoadImage(texelData3);
        }
    }


    public void SacuvajSlikuZaStikere()
    {

        StartCoroutine("SacuvajSlikuStikeri");
    }
    public void SacuvajSlikuZaStikereBezMat()
    {

        StartCoroutine("SacuvajSlikuStikeriINeMenjajMat");
    }

    public void UpalioStikere()
    {
        Debug.Log("UpalioStikere");
        noktiSkin.material = noktiDokBojiMat;
    }
    /// <summary>
    /// Enters painting mode with stickers shown, their colliders off and the painting material on;
    /// Awake calls it, and KontrolaLakiranja.OnEnable reaches it by SendMessage.
    /// </summary>
    public void UpalioLakiranje()
    {
        Debug.Log("UpalioLakiranje");
        UpaliStikereZaLakiranje(KontrolaLakiranja.kojiPrst);
        noktiSkin.material = noktiDokBojiMat;
    }
    /// <summary>
    /// Leaves painting mode by hiding stickers and restoring the normal material;
    /// KontrolaLakiranja.OnDisable sends this.
    /// </summary>
    public void UgasioLakiranjeEkran()
    {
        Debug.Log("UgasioLakiranjeEkran");
        UgasiSveStikere();
        noktiSkin.material = noktiNormalanMat;
    }

    /// <summary>
    /// Copies the children of both holders into arrays first, then destroys them.
    /// </summary>
    private void ClearDecals()
    {
        int holderDecalsChild = holderDecals.childCount;
        int holderMaskDecalsChild = holderMaskDecals.childCount;
        GameObject[] decals = new GameObject[holderDecalsChild];
        GameObject[] maskdecals = new GameObject[holderMaskDecalsChild];
        for (int i = 0; i < holderDecalsChild; i++)
        {
            decals[i] = holderDecals.GetChild(i).gameObject;
        }
        for (int i = 0; i < holderMaskDecalsChild; i++)
        {
            maskdecals[i] = holderMaskDecals.GetChild(i).gameObject;
        }
        for (int i = 0; i < holderDecalsChild; i++)
        {
            Destroy(decals[i]);
        }
        for (int i = 0; i < holderMaskDecalsChild; i++)
        {
            Destroy(maskdecals[i]);
        }
    }

    /// <summary>
    /// Shows the stickers, waits until the frame has rendered into rt, and copies it into
    /// tekturaZaNokti. It then hides the stickers, waits again and copies into
    /// tekturaZaNoktiBezStikera. Last, it restores the normal material and hides child 0.
    /// </summary>
    IEnumerator SacuvajSlikuStikeri()
    {
        Debug.Log("SacuvajSlikuStikeri");
        UpaliSveStikere();
        // Waiting for the end of the frame lets rt render with the new sticker visibility before
        // it is read.
        yield return new WaitForEndOfFrame();
        RenderTexture.active = rt;
        tekturaZaNokti.filterMode = FilterMode.Point;
        tekturaZaNokti.wrapMode = TextureWrapMode.Clamp;
        // ReadPixels copies from RenderTexture.active, so the texture must be at least 512x512;
        // Apply(false) uploads the pixels without rebuilding mipmaps.
        tekturaZaNokti.ReadPixels(new Rect(0, 0, 512, 512), 0, 0);
        tekturaZaNokti.Apply(false);
        // Clearing the active target keeps later reads from picking up rt by accident.
        RenderTexture.active = null;
        yield return new WaitForEndOfFrame();
        UgasiSveStikere();
        yield return new WaitForEndOfFrame();
        RenderTexture.active = rt;
        tekturaZaNoktiBezStikera.filterMode = FilterMode.Point;
        tekturaZaNoktiBezStikera.wrapMode = TextureWrapMode.Clamp;
        tekturaZaNoktiBezStikera.ReadPixels(new Rect(0, 0, 512, 512), 0, 0);
        tekturaZaNoktiBezStikera.Apply(false);
        RenderTexture.active = null;
        yield return new WaitForEndOfFrame();
        Debug.Log("SacuvajSlikuStikeri");
        noktiSkin.material = noktiNormalanMat;

        transform.GetChild(0).gameObject.SetActive(false);

    }

    /// <summary>
    /// Same two captures as SacuvajSlikuStikeri, but it keeps the painting material and ends with
    /// stickers shown for polishing.
    /// </summary>
    IEnumerator SacuvajSlikuStikeriINeMenjajMat()
    {
        Debug.Log("SacuvajSlikuStikeri");
        UpaliSveStikere();
        yield return new WaitForEndOfFrame();
        RenderTexture.active = rt;
        tekturaZaNokti.filterMode = FilterMode.Point;
        tekturaZaNokti.wrapMode = TextureWrapMode.Clamp;
        tekturaZaNokti.ReadPixels(new Rect(0, 0, 512, 512), 0, 0);
        tekturaZaNokti.Apply(false);
        RenderTexture.active = null;
        yield return new WaitForEndOfFrame();
        UgasiSveStikere();
        yield return new WaitForEndOfFrame();
        RenderTexture.active = rt;
        tekturaZaNoktiBezStikera.filterMode = FilterMode.Point;
        tekturaZaNoktiBezStikera.wrapMode = TextureWrapMode.Clamp;
        tekturaZaNoktiBezStikera.ReadPixels(new Rect(0, 0, 512, 512), 0, 0);
        tekturaZaNoktiBezStikera.Apply(false);
        RenderTexture.active = null;
        yield return new WaitForEndOfFrame();
        Debug.Log("SacuvajSlikuStikeri");
        transform.GetChild(0).gameObject.SetActive(false);
        UpaliStikereZaLakiranje(KontrolaLakiranja.kojiPrst);

    }

    public void SamoSacuvajSlikuLak()
    {
        StartCoroutine("SacuvajSlikuLakiranje");


    }

    /// <summary>
    /// Runs after each brush stroke. It captures rt with stickers, hides them, and captures rtMask
    /// into the glitter mask and rt into the sticker-free texture. It then removes the stroke's
    /// decals and shows the stickers again.
    /// </summary>
    IEnumerator SacuvajSlikuLakiranje()
    {
        UpaliSveStikere();
        Debug.Log("SacuvajSlikuLakiranje");
        yield return new WaitForEndOfFrame();


        RenderTexture.active = rt;
        tekturaZaNokti.filterMode = FilterMode.Point;
        tekturaZaNokti.wrapMode = TextureWrapMode.Clamp;
        tekturaZaNokti.ReadPixels(new Rect(0, 0, 512, 512), 0, 0);
        tekturaZaNokti.Apply(false);
        RenderTexture.active = null;
        // From here on the stickers are hidden, so both later reads happen a frame after they
        // disappear.
        UgasiSveStikere();
        yield return new WaitForEndOfFrame();
        //glitter
        RenderTexture.active = rtMask;
        tekturaMaskaZaGlitter.filterMode = FilterMode.Point;
        tekturaMaskaZaGlitter.wrapMode = TextureWrapMode.Clamp;
        tekturaMaskaZaGlitter.ReadPixels(new Rect(0, 0, 512, 512), 0, 0);
        tekturaMaskaZaGlitter.Apply(false);
        RenderTexture.active = null;
        yield return new WaitForEndOfFrame();

        RenderTexture.active = rt;
        tekturaZaNoktiBezStikera.filterMode = FilterMode.Point;
        tekturaZaNoktiBezStikera.wrapMode = TextureWrapMode.Clamp;
        tekturaZaNoktiBezStikera.ReadPixels(new Rect(0, 0, 512, 512), 0, 0);
        tekturaZaNoktiBezStikera.Apply(false);
        RenderTexture.active = null;
        yield return new WaitForEndOfFrame();
        // Decals are removed only after all three captures, so the stroke now lives only in the
        // textures and does not pile up as sprites.
        ClearDecals();
        UpaliStikereZaLakiranje(KontrolaLakiranja.kojiPrst);
        // SendMessage needs a SacuvaoSliku receiver on child 1; without one, Unity logs an error.
        transform.GetChild(1).SendMessage("SacuvaoSliku");
    }
}
