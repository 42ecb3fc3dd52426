/*
 * Lets the user move, scale and rotate, close or confirm the sticker this script sits on, by
 * raycasting from rtCamera, which Start replaces with the camera tagged MainCamera. A press on the
 * sticker starts a move and shows comandButtons, while a press on the scale handle (child 1/1)
 * starts a combined scale and rotate. Held frames apply the active mode. Release clears the mode
 * and, when press and release hit the same name, handles the scale handle, close (child 1/0) or OK
 * (child 1/3). Child 1 must have at least four children.
 */
using UnityEngine;

public class StikerControlManikir : MonoBehaviour {
	public Camera rtCamera;
    public Camera mainCamera;

    public GameObject comandButtons;
    public Transform whiteLine;

    private string rez2dKamera = string.Empty;
    private string rez3dKamera = string.Empty;
    private string name = string.Empty;
    private string nameClose = string.Empty;
    private string nameScale = string.Empty;
    private string nameOK = string.Empty;

	private Vector3 MousePos;

	private bool moveSticker = false;
	private float StartScale;
	private Vector3 startObjectPos;
    private Vector3 MouseStartPos;
    private Vector3 MouseEndPos;

	private bool scaleSticker = false;
	private float PocetniScale = 2;

    private Vector3 PozicijaPrviTouch;
    private Vector3 PozicijaDrugiTouch;
    private Vector3 PocetnaPozicijaAvatara;
    private float PocetnoRastojanje;
    private float pocetnaDuzina;
    private float pocetnaVisina;
    private float PocetnaRotacija;
    private float PocetniUgao;
    private float pocPozZ;


    private bool JedanDole;
    private bool DvaDole;
    private bool poceoVucenje;
    private bool poceoScaleRotate;

    void OnEnable(){
        
    }

    /// <summary>
    /// Hides the command buttons whenever the sticker is disabled.
    /// </summary>
    void OnDisable(){
        comandButtons.SetActive (false);
    }

    // Use this for initialization
    void Start () {

        rtCamera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera>();
        pocPozZ = gameObject.transform.localPosition.z;
	}

    /// <summary>
    /// Depth along world z from the camera to the sticker. It is passed as the z of
    /// ScreenToWorldPoint so the pointer is projected to the sticker's depth.
    /// </summary>
    float RazlikaUDaljini(){

        Vector3 bPos = gameObject.transform.position;
        float zRas = bPos.z - rtCamera.transform.position.z;

        return zRas;
    }

    /// <summary>
    /// Same depth, measured to the scale handle, so the scale gesture is projected at the handle's
    /// depth.
    /// </summary>
    float RazlikaUDaljiniScale(){
        Vector3 bPos = gameObject.transform.GetChild (1).GetChild (1).position;
        float zRas = bPos.z - rtCamera.transform.position.z;

        return zRas;
    }

	// Update is called once per frame
	void Update (){
        // Clicks are matched by object name, so these names are read again each frame before being
        // compared.
        name = gameObject.name;
        nameClose = gameObject.transform.GetChild (1).GetChild (0).gameObject.name;
        nameScale = gameObject.transform.GetChild (1).GetChild (1).gameObject.name;
        nameOK = gameObject.transform.GetChild (1).GetChild (3).gameObject.name;

        if (Input.GetMouseButtonDown (0)) {

            name = gameObject.name;
            nameClose = gameObject.transform.GetChild (1).GetChild (0).gameObject.name;
            nameScale = gameObject.transform.GetChild (1).GetChild (1).gameObject.name;
            nameOK = gameObject.transform.GetChild (1).GetChild (3).gameObject.name;


            rez2dKamera = RaycastFunctCamera (Input.mousePosition);

            // Start point for a move. When the press is on the scale handle, it is replaced by the
            // point at the handle's depth.
            MouseStartPos = rtCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, RazlikaUDaljini ()));
            if (rez2dKamera == name) {
                comandButtons.SetActive (true);
                moveSticker = true;
                startObjectPos = gameObject.transform.localPosition;
            } else if (rez2dKamera == nameScale) {
                MouseStartPos = rtCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, RazlikaUDaljiniScale ()));
                scaleSticker = true;
                StartScale = gameObject.transform.localScale.x;
                // Distance in the xy plane from the press point to the sticker's centre. Later,
                // the scale is multiplied by the current distance divided by this one.
                PocetnoRastojanje = Vector2.Distance ((Vector2)MouseStartPos, gameObject.transform.position);
            } else if (rez2dKamera != name && !rez2dKamera.Contains("CloseButton") && rez2dKamera != nameOK) {
                comandButtons.SetActive (false);
            }
        } else if (Input.GetMouseButton (0)) {

            if (scaleSticker) {

                MouseEndPos = rtCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, RazlikaUDaljiniScale ()));

                Debug.DrawLine (MouseStartPos, gameObject.transform.position,Color.red);
                Debug.DrawLine (MouseEndPos, gameObject.transform.position,Color.yellow);
                Debug.DrawLine (MouseStartPos, MouseEndPos, Color.blue);

                float rasG = Vector2.Distance ((Vector2)MouseEndPos, gameObject.transform.position);

                // Scale follows the ratio of pointer distances. For example, StartScale 1, start
                // distance 2 and current distance 3 give 1.5. The result is clamped to 0.8..3.
                float s = rasG * StartScale / PocetnoRastojanje;
                s = Mathf.Clamp (s, 0.8f, 3f);
                gameObject.transform.localScale = new Vector3 (s, s, 1);

                Vector3 v3New = gameObject.transform.localScale;
                float xnew = v3New.x;

                // Counter-scales the command buttons so they shrink as the sticker grows: sticker
                // scale 1 gives 1.0, and scale 3 gives 0.6.
                float dugme = -0.2f*xnew+1.2f;

                comandButtons.transform.GetChild (0).localScale = new Vector3 (dugme, dugme, 1);
                comandButtons.transform.GetChild (1).localScale = new Vector3 (dugme, dugme, 1);
                comandButtons.transform.GetChild (3).localScale = new Vector3 (dugme, dugme, 1);

                // Linear values for the x and y scales of child 2's four children, with z kept. At
                // sticker scale 2 they give presek ≈ 1.330, prvaDuz ≈ 41.125 and drugaDuz ≈
                // 39.984.
                float presek= -0.365248f*xnew+2.060992f;
                float prvaDuz = -0.13229f*xnew+41.38916f;
                float drugaDuz = -0.24181667f*xnew+40.467266f;

                comandButtons.transform.GetChild (2).GetChild(0).localScale = new Vector3 (presek, prvaDuz, comandButtons.transform.GetChild (2).GetChild(0).localScale.z);
                comandButtons.transform.GetChild (2).GetChild(1).localScale = new Vector3 (presek, prvaDuz, comandButtons.transform.GetChild (2).GetChild(1).localScale.z);
                comandButtons.transform.GetChild (2).GetChild(2).localScale = new Vector3 (presek, drugaDuz, comandButtons.transform.GetChild (2).GetChild(2).localScale.z);
                comandButtons.transform.GetChild (2).GetChild(3).localScale = new Vector3 (presek, drugaDuz, comandButtons.transform.GetChild (2).GetChild(3).localScale.z);


                float ugao = 0;


                // Angle of the pointer around the sticker centre in degrees. A pointer directly to
                // the right gives 0 and a z rotation of 45. Rotation is set from this absolute
                // angle, not added to the starting rotation.
                ugao = (180 / Mathf.PI) * Mathf.Atan2 (MouseEndPos.y - gameObject.transform.position.y, MouseEndPos.x - gameObject.transform.position.x);

                gameObject.transform.eulerAngles = new Vector3 (0, 0, ugao + 45);

            } else if (moveSticker) {

                MousePos = rtCamera.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, RazlikaUDaljini ()));

                // The world-space pointer offset since the press is added to the starting
                // localPosition, and z is kept.
                float difX = MousePos.x - MouseStartPos.x;
                float difY = MousePos.y - MouseStartPos.y;

				gameObject.transform.localPosition = new Vector3(startObjectPos.x + difX, startObjectPos.y + difY, gameObject.transform.localPosition.z);

            }
		} else if (Input.GetMouseButtonUp (0)) {
            string rez2dKameraUp = RaycastFunctCamera (Input.mousePosition);

            // Only one mode is set per press, so clearing either one ends the gesture.
            if (moveSticker) {
                moveSticker = false;
            } else if (scaleSticker) {
                scaleSticker = false;
            }

            if (rez2dKamera == rez2dKameraUp) {
                Debug.Log ("klik na: " + rez2dKamera);

                // Release on the scale handle shows the buttons again. Close destroys the sticker
                // and calls AndroidModel.AdShowFailed. OK ends editing.
                if (rez2dKamera == nameScale) {
                    comandButtons.SetActive (true);
                } else if (rez2dKamera == nameClose) {
                    Destroy (gameObject);
                    AndroidModel.AdShowFailed ();
                } else if (rez2dKamera == nameOK) {
                    ZavrshiEditovanje ();
                }

            }
				
		}
	}


    void ZavrshiEditovanje(){
        comandButtons.SetActive (false);
        Debug.Log ("ZavrshiEditovanje");
    }

	/// <summary>
	/// Ray length is 50. Unlike the posing screen, this raycast has no Komunikacija.Chartboost
	/// check.
	/// </summary>
	private string RaycastFunctCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = rtCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);

		if (Physics.Raycast (ray, out hit, 50)) {
			return hit.transform.name;
		}
		return string.Empty;
	}

    private string RaycastFunctMainCamera(Vector3 tach){
        RaycastHit hit;
        Ray ray = mainCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);

        if (Physics.Raycast (ray, out hit, 50)) {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
