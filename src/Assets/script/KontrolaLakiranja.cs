/*
 * Paints lacquer as sprite decals. A press on the object named "DeteKolajder" starts a stroke,
 * subject to tutorial steps. While the button is held, it raycasts for the mesh UV under the
 * cursor and maps it to a local position. There it spawns a coloured decal in holderDecals and a
 * mask decal in holderDecalsMask, limited by time and distance. On release it asks the parent to
 * bake the stroke into the nail textures.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

[RequireComponent(typeof(LineRenderer))]
public class KontrolaLakiranja : MonoBehaviour
{

    public KontrolaZvuka sounds;
    private LineRenderer lineRenderer;
    /// <summary>
    /// threshold is the smallest move between decals, and PodesiCetkicu overwrites it at each
    /// stroke start.
    /// </summary>
    public float startWidth = 1.0f, endWidth = 1.0f, threshold = 0.001f;
    private List<Vector3> linePoints = new List<Vector3>();
    /// <summary>
    /// Starting far away makes the first distance check of a stroke always pass.
    /// </summary>
    private Vector3 lastPos = Vector3.one * float.MaxValue;
    private Camera thisCamera;
    private int lineCount = 0;
    /// <summary>
    /// True from a press on DeteKolajder until the mouse button is released.
    /// </summary>
    private bool poceoLakiranje = false;
    public GameObject deteKolajder;

    public Camera canvasCam;

    public Camera MainCamera;



    /// <summary>
    /// Expects eight hex digits RRGGBBAA after removing "0x" or "#": "FF006EFF" gives r 255, g 0, b
    /// 110, a 255. Fewer digits make Substring throw.
    /// </summary>
    public static Color hexToColor(string hex)
    {
        hex = hex.Replace("0x", string.Empty);
        hex = hex.Replace("#", string.Empty);
        byte r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
        byte a = byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber);
        return new Color32(r, g, b, a);
    }
    public GameObject[] maskeIspredZaNokte;

    void PodesiMaskeZaNokte()
    {
        for (int i = 0; i < maskeIspredZaNokte.Length; i++)
        {
            maskeIspredZaNokte[i].SetActive(false);
        }
    }

    void Awake()
    {
        thisCamera = canvasCam;
    }

    public Transform holderDecals;
    public Transform holderDecalsMask;

    private float vremeInstanciranja;


    void OnEnable()
    {

        // The saved colour is read on each enable, so a colour change takes effect the next time
        // painting opens.
        bojaDecal = hexToColor(PlayerPrefs.GetString("TrenutnoSelektovanaBojaLaka", "FF006EFF"));
        int tekIndex = PlayerPrefs.GetInt("TrenutnoSelektovanIndexLaka", 0);
        // Glitter is on for even indices and for any index above 23: index 4 turns it on, 5 turns
        // it off, and 25 turns it on.
        if (tekIndex > 23 || (tekIndex % 2 == 0))
        {
            BojenjeNoktijuSve.glitterUkljucen = true;
        }
        else
        {
            BojenjeNoktijuSve.glitterUkljucen = false;
        }
        // The parent must handle UpalioLakiranje, since this SendMessage requires a receiver.
        transform.parent.SendMessage("UpalioLakiranje");

        PodesiMaskeZaNokte();

        deteKolajder.SetActive(true);
        transform.GetChild(0).gameObject.SetActive(true);

        // Child 0 stays visible for one second after enable.
        Invoke("UgasiDete", 1);

    }

    void UgasiDete()
    {
        transform.GetChild(0).gameObject.SetActive(false);
    }

    void OnDisable()
    {
        // The parent check avoids calling into a missing parent during teardown.
        if (transform.parent != null)
        {
            transform.parent.SendMessage("UgasioLakiranjeEkran", SendMessageOptions.DontRequireReceiver);
            deteKolajder.SetActive(false);

            transform.GetChild(0).gameObject.SetActive(false);

        }
    }

    void Start() { }

    public GameObject brushDecal;
    private Color bojaDecal;
    /// <summary>
    /// Static finger index passed to the parent's sticker methods.
    /// </summary>
    public static int kojiPrst = 1;

    public void SacuvaoSliku()
    {
        UpdateLine();
    }

    /// <summary>
    /// Brush type, where 0, 1, 2 and 3 set decal size and spacing.
    /// </summary>
    public static int tipCetkice = 0;
    Vector3 scaleDecal = new Vector3(1.2f, 1.2f, 1.2f);
    float vremeDeltaInstanciranje = 0.05f;
    /// <summary>
    /// Sets decal scale and spacing for tipCetkice: 0 is large, 1 medium, 2 small with very fine
    /// spacing, and 3 medium with threshold 1, so decals appear only after moving more than one
    /// unit. Other values keep the previous settings.
    /// </summary>
    void PodesiCetkicu()
    {
        vremeDeltaInstanciranje = 0.05f;
        if (tipCetkice == 0)
        {
            scaleDecal = new Vector3(1.2f, 1.2f, 1.2f);
            threshold = 0.001f;
        }
        if (tipCetkice == 1)
        {
            scaleDecal = new Vector3(0.6f, 0.6f, 0.6f);
            threshold = 0.001f;
        }
        if (tipCetkice == 2)
        {
            scaleDecal = new Vector3(0.3f, 0.3f, 0.3f);
            threshold = 0.00001f;
        }
        if (tipCetkice == 3)
        {
            scaleDecal = new Vector3(0.6f, 0.6f, 0.6f);
            threshold = 1;
        }
    }
    void PustiZvuk()
    {
    }



    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            if (rez3dKamera == "DeteKolajder")
            {
                // Outside the tutorial any press paints; during it, only steps 3 and 6 accept a
                // stroke.
                if (!MainMenuManikir.tutorijalManikirAktivan || (MainMenuManikir.tutorijalManikirAktivan && (MainMenuManikir.stanjeTutorijalaManikir == 3 || MainMenuManikir.stanjeTutorijalaManikir == 6)))
                {
                    if (MainMenuManikir.tutorijalManikirAktivan && MainMenuManikir.stanjeTutorijalaManikir == 3)
                        menuManikir.BojioPrviPrstTutorijal();
                    if (MainMenuManikir.tutorijalManikirAktivan && MainMenuManikir.stanjeTutorijalaManikir == 6)
                        menuManikir.BojioDrugiPrstTutorijal();

                    poceoLakiranje = true;
                    sounds.PustiLoop(2);
                    Vector3 hitPointInText = Vector3.zero;
                    bool hitCanvas = HitTestUVPosition(ref hitPointInText);
                    if (hitCanvas)
                    {
                        // Each stroke restarts distance tracking and reapplies the brush settings.
                        lastPos = Vector3.one * float.MaxValue;
                        lineCount = 0;
                        PodesiCetkicu();
                        crtaj = true;

                    }
                }

            }
        }
        if (Input.GetKeyUp(KeyCode.G))
        {
            BojenjeNoktijuSve.glitterUkljucen = !BojenjeNoktijuSve.glitterUkljucen;
        }
        // Releasing ends the stroke and sends SamoSacuvajSlikuLak so the parent bakes the new
        // decals.
        if (Input.GetMouseButtonUp(0))
        {
            if (poceoLakiranje)
            {
                sounds.ZaustaviJedanZvuk(2);
                crtaj = false;
                linePoints.Clear();

                poceoLakiranje = false;
                transform.parent.SendMessage("SamoSacuvajSlikuLak");
            }
        }
        if (poceoLakiranje)
        {
            Vector3 hitPointInText = Vector3.zero;
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

            if (rez3dKamera == "DeteKolajder")
            {

                bool hitCanvas = HitTestUVPosition(ref hitPointInText);

                // Spawns at most one decal pair every 0.05 seconds, about twenty per second.
                if (hitCanvas && crtaj && vremeInstanciranja + vremeDeltaInstanciranje < Time.time)
                {
                    Vector3 uvWorld = hitPointInText;

                    float distance = Vector3.Distance(lastPos, uvWorld);
                    // Too small a move ends this Update without spawning.
                    if (distance <= threshold)
                        return;
                    lastPos = uvWorld;

                    vremeInstanciranja = Time.time;
                    GameObject decal = Instantiate(brushDecal, Vector3.zero, Quaternion.identity) as GameObject;
                    decal.transform.parent = holderDecals;
                    decal.transform.localPosition = hitPointInText;
                    decal.transform.localScale = scaleDecal;
                    decal.GetComponent<SpriteRenderer>().color = bojaDecal;

                    // The mask decal is coloured when glitter is on and white when it is off.
                    if (BojenjeNoktijuSve.glitterUkljucen)
                    {

                        GameObject decalMask = Instantiate(brushDecal, Vector3.zero, Quaternion.identity) as GameObject;
                        decalMask.transform.parent = holderDecalsMask;
                        decalMask.transform.localPosition = hitPointInText;
                        decalMask.transform.localScale = scaleDecal;
                        decalMask.GetComponent<SpriteRenderer>().color = bojaDecal;
                    }
                    else
                    {

                        GameObject decalMask = Instantiate(brushDecal, Vector3.zero, Quaternion.identity) as GameObject;
                        decalMask.transform.parent = holderDecalsMask;
                        decalMask.transform.localPosition = hitPointInText;
                        decalMask.transform.localScale = scaleDecal;
                        decalMask.GetComponent<SpriteRenderer>().color = Color.white;

                    }

                }
            }
        }

    }

    void UpdateLine() { }


    /// <summary>
    /// Raycasts from MainCamera under the cursor and turns the hit's texture UV into a decal
    /// position.
    /// </summary>
    private bool HitTestUVPosition(ref Vector3 uvWorldPosition)
    {

        RaycastHit hit;
        Vector3 cursorPos = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));


        int NeKolajduj = 1 << 8;
        NeKolajduj = ~NeKolajduj;

        Vector3 rayPos = Input.mousePosition;
        Ray ray = MainCamera.ScreenPointToRay(rayPos + Vector3.forward * 4.71f);
        Debug.DrawRay(ray.origin, ray.direction, Color.red);

        if (Physics.Raycast(ray.origin, ray.direction, out hit))
        {
            MeshCollider meshCollider = hit.collider as MeshCollider;
            // textureCoord needs a MeshCollider with a mesh, so any other hit counts as a miss.
            if (meshCollider == null || meshCollider.sharedMesh == null)
                return false;
            Vector2 pixelUV = new Vector2(hit.textureCoord.x, hit.textureCoord.y);


            Debug.Log(hit.textureCoord.x + " i " + hit.textureCoord.y);
            // UV times 10 minus the orthographic size: with size 5, UV (0.5, 0.25) maps to (0,
            // -2.5).
            uvWorldPosition.x = (pixelUV.x * 10) - canvasCam.orthographicSize;
            uvWorldPosition.y = (pixelUV.y * 10) - canvasCam.orthographicSize;
            uvWorldPosition.z = 0.0f;
            return true;
        }
        else
        {
            return false;
        }
    }

    private string rez3dKamera = string.Empty;

    /// <summary>
    /// Returns the name of the object hit within 30 units, or an empty string.
    /// </summary>
    private string RaycastFunct3DCamera(Vector3 tach)
    {
        RaycastHit hit;

        Vector3 rayPos = tach;
        Ray ray = MainCamera.ScreenPointToRay(rayPos + Vector3.forward * 4.71f);
        // A hit also counts only while the static flag on Komunikacija is false.
        if (Physics.Raycast(ray, out hit, 30.0f) && Komunikacija.Chartboost == false)
        {

            return hit.transform.name;

        }

        return string.Empty;
    }

    public Transform pomTrans;


    public MainMenuManikir menuManikir;
    bool crtaj = false;
}
