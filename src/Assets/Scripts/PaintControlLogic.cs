/*
 * Drives a coloring-page screen. SetUpPaintPlane loads the page texture, either from a saved
 * progress PNG or from Resources. SetUpImage then keeps a copy of the page pixels, with dark
 * pixels forced to black, in originalColors, and the flood fill uses that copy as its border mask.
 * Update turns mouse or touch input into bucket, erase or pattern fills through
 * AddPixelsAreaToList, into brush or watercolor sprite stamps under brushContainer, or into
 * two-finger pan and zoom of plane and rtCamera. After each fill or stroke, SaveTexture reads back
 * rt or rtSmall into new textures for both planes, and AddToUndoF writes the painted texture as
 * Undo/Photo{korak}.png. Save, share and reset methods write PNG files and PlayerPrefs keys named
 * after ScreensControl.textureNum.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
public class PaintControlLogic : MonoBehaviour {
	/// <summary>
	/// Name of the collider hit when the press began. On release it is compared with the name hit
	/// at that moment to decide whether a press counts as a tap.
	/// </summary>
	private string rez2dKamera = string.Empty;
	public Camera mainCam;
	public Transform plane;
	public GameObject brushContainer;
	/// <summary>
	/// Texture of paintPlane. It is fetched from the material again before most uses, because
	/// SaveTexture and UndoCor replace the material's texture.
	/// </summary>
	private Texture2D hitTex;
	private Texture2D hitTex2;
	public Material PaintMat;
	public Material PaintMat2;
	/// <summary>
	/// Color used for fills and for brush stamps. eraseFunction sets it to whiteColor, so erasing
	/// is a fill in white.
	/// </summary>
	public Color32 fill_color;
	public Color32 whiteColor;
	public Color32 blackColor;
	/// <summary>
	/// Index of the current undo step. Undo/Photo{korak}.png holds the latest painted state and
	/// lower numbers hold earlier states.
	/// </summary>
	private int korak;
	private Vector3 PozicijaPrviTouch;
	private Vector3 PozicijaDrugiTouch;
	/// <summary>
	/// Negated plane position captured when a pan starts. Move adds the finger delta to it.
	/// </summary>
	private Vector3 PocetnaPozicijaAvatar;
	/// <summary>
	/// Distance between the two fingers when the pinch began, paired with PocetniScale to turn
	/// later distances into an orthographic size.
	/// </summary>
	private float PocetnoRastojanje;
	private float PocetniScale;
	/// <summary>
	/// Lower clamp for rtCamera.orthographicSize, while 5 is the upper clamp. A smaller size means
	/// a closer zoom.
	/// </summary>
	private float MaxZoom;
	/// <summary>
	/// Time.time of the press. A release counts as a tap only within 0.1 s for the mouse or 0.15 s
	/// for touch.
	/// </summary>
	private float vremeKlika;
	/// <summary>
	/// Only one of the mode flags below is set at a time by the *Function methods, with brush mode
	/// on at start.
	/// </summary>
	private bool BrushMode = true;
	public bool FloodFillMode;
	public bool SaveMode;
	private bool JedanDole;
	private bool DvaDole;
	private bool pressAndhold;
	private bool BucketMode;
	private bool WaterColorMode;
	private bool PatternMode;
	private bool StickerMode;
	private bool scaleImage;
	public PaintScreen paintScreen;
	private SoundControl soundCtrl;
	private bool canClick;
	public DialogsControl dialogCon;
	/// <summary>
	/// Page pixels with every pixel whose RGB average is under the threshold forced to black. Fills
	/// read their borders from here, never from the current paint, so painted colors never block a
	/// fill.
	/// </summary>
	private Color[] originalColors;
	/// <summary>
	/// When true, brush moves spawn stamp sprites. When false, the move only computes the pixel
	/// under the pointer.
	/// </summary>
	public bool SaInstanciranje = true;
	private Vector3 oldPos;
	/// <summary>
	/// Set only when the current press started on PaintPlaneCol. Release handling is skipped
	/// otherwise, so a press that starts off the page does nothing on release.
	/// </summary>
	private bool MouseUp;
	private bool fastMove;
	/// <summary>
	/// Smoothed pointer speed. It picks the stamp size and whether the brush sound loop plays.
	/// </summary>
	private float currnetSpeed;
	private float currnetScale;
	private GameObject brushObj;
	private float pocVreme;
	/// <summary>
	/// Side length in pixels of the square paint textures: 1024, or 512 on small screens.
	/// </summary>
	private int imageSize = 1024;
	public Camera rtCamera;
	public RenderTexture rt;
	public RenderTexture rtSmall;
	public GameObject paintPlane;
	public GameObject paintPlane2;
	private List<Vector2> AreaList = new List<Vector2>();
	/// <summary>
	/// Static lists shared with PlayerData. SetUpPaintPlane clears them each time a page opens.
	/// </summary>
	public static List<List<Vector2>> AllAreaList = new List<List<Vector2>>();
	public static List<Vector2> BlackLineList = new List<Vector2>();
	/// <summary>
	/// Colors matched by index to BlackLineList. RefreshBlackLine needs at least as many entries as
	/// the list has points.
	/// </summary>
	private List<Color32> colorsForRefreshLines = new List<Color32>();
	private bool canUndo = true;
	/// <summary>
	/// Set while UndoCor runs and cleared at the end of SaveTexture, so an undo cannot start before
	/// the previous one has finished.
	/// </summary>
	private bool doUndo;
	public GameObject StickerContainer;
	/// <summary>
	/// Per sticker: world x and y, with the sprite name parsed as a number in z.
	/// </summary>
	private Vector3[] stickerArray;
	private Vector3[] stickerArray2;
	public GameObject FinishEffect;
	public GameObject watermark;
	/// <summary>
	/// Count of near-white pixels found so far by CountWhitePixels.
	/// </summary>
	private int indexPixels;
	public GameObject patternObject;
	public GameObject bucketObject;
	private bool eraseMode;
	/// <summary>
	/// Palette filled by AddColorsToList and searched by CheckColorIsInList.
	/// </summary>
	private List<Color32> listOfColors = new List<Color32>();
	private float lerpSpeed = 4f;
	public Transform colTop;
	public Transform colBottom;
	private PlayerData loaded_data = new PlayerData ();
	/// <summary>
	/// Pixel coordinate kept as two shorts. The int constructor narrows to short, which holds any
	/// coordinate of a 1024 texture.
	/// </summary>
	public struct Point {
		public short x;
		public short y;
		public Point(short aX, short aY) { x = aX; y = aY;}
		public Point(int aX, int aY):this((short)aX, (short)aY) {}
	}
	[System.Serializable]
	public class PlayerData {
		public int numOFAreas;
		public float[][] xPos;
		public float[][] yPos;
		/// <summary>
		/// Both arrays are sized from BlackLineList.Count when the object is built, so
		/// SetDataForSave needs the list to keep that count until it runs.
		/// </summary>
		public float[] xLinePos = new float[PaintControlLogic.BlackLineList.Count];
		public float[] yLinePos = new float[PaintControlLogic.BlackLineList.Count];
		/// <summary>
		/// Copies each BlackLineList point into the two parallel arrays at the same index.
		/// </summary>
		public void SetDataForSave()
		{
			for(int i = 0; i < PaintControlLogic.BlackLineList.Count; i++) {
				xLinePos[i] = PaintControlLogic.BlackLineList[i].x;
				yLinePos[i] = PaintControlLogic.BlackLineList[i].y;
			}

		}
		/// <summary>
		/// Appends the stored points to BlackLineList. On small screens each coordinate is halved
		/// and floored, so (701, 300) becomes (350, 150), mapping 1024-pixel positions onto a 512
		/// texture.
		/// </summary>
		public void SaveInLIst()
		{
			if (!CommunicationColoringPages.smallScreen) {
				for (int i = 0; i < xLinePos.Length; i++) {
					Vector2 temp = new Vector2 (xLinePos [i], yLinePos [i]);
					PaintControlLogic.BlackLineList.Add (temp);
				}
			} else {
				for (int i = 0; i < xLinePos.Length; i++) {
					Vector2 temp = new Vector2 (Mathf.FloorToInt(xLinePos [i]/2), Mathf.FloorToInt(yLinePos [i]/2));
					PaintControlLogic.BlackLineList.Add (temp);
				}
			}
		}
	}

	/// <summary>
	/// soundCtrl stays null when no "Sounds" object exists, and every later use checks for null
	/// first.
	/// </summary>
	private void OnEnable()
	{
		if (GameObject.Find ("Sounds") != null) {
			soundCtrl = GameObject.Find ("Sounds").GetComponent<SoundControl> ();
		}
	}

	/// <summary>
	/// Prepares a page in this order: clear the line lists, pick imageSize, reset zoom and pan,
	/// load the page texture, put a blank texture on paintPlane2, derive originalColors, clear old
	/// undo files, add stickers, then snapshot. canClick stays false until AddTextureToMat
	/// finishes, which blocks input while the page is half set up.
	/// </summary>
	public void SetUpPaintPlane(string arg)
	{
		Debug.Log ("Otvara sliku " + ScreensControl.textureNum);
		if (GameObject.Find("CommunicationColoringPages") != null) {
			GameObject.Find("CommunicationColoringPages").GetComponent<CommunicationColoringPages> ().LogFlurryEvent ("OtvaraBojanku: " + ScreensControl.textureNum.ToString ());
		}
		BlackLineList.Clear ();
		AllAreaList.Clear ();
		AreaList.Clear ();
		SaveMode = false;
		if (!CommunicationColoringPages.smallScreen) {
			imageSize = 1024;
		} else {
			imageSize = 512;
		}

		canClick = false;
		rtCamera.orthographicSize = 5;
		MaxZoom = 1;
		plane.localPosition = Vector3.zero;
		plane.localScale = new Vector3(1f,1f,1f);
		hitTex = paintPlane.GetComponent<MeshRenderer>().material.mainTexture as Texture2D;
		hitTex2 = paintPlane2.GetComponent<MeshRenderer>().material.mainTexture as Texture2D;
		// The progress PNG is used only when the "progres" key exists and the file is present.
		// Otherwise the page falls back to the Resources image.
		if (PlayerPrefs.HasKey ("progres" + ScreensControl.textureNum.ToString ())) {
			Debug.Log ("Palim profres " + ScreensControl.textureNum.ToString());
			if (!CommunicationColoringPages.smallScreen) {
				string put = Application.persistentDataPath + "/Progress/Photo" + ScreensControl.textureNum.ToString () + ".png";
				if (System.IO.File.Exists (put)) {
					byte[] fileData = System.IO.File.ReadAllBytes (put);
					hitTex.LoadImage (fileData);
				} else {
					Debug.Log ("Palim original " + ScreensControl.textureNum.ToString());
					hitTex = Resources.Load ("ResourcesColoring/Images/" + ScreensControl.textureNum.ToString ()) as Texture2D;
				}

			} else {
				string put = Application.persistentDataPath + "/Progress/Photo" + ScreensControl.textureNum.ToString () + ".png";
				if (System.IO.File.Exists (put)) {
					byte[] fileData = System.IO.File.ReadAllBytes (put);
					hitTex.LoadImage (fileData);
				} else {
					Debug.Log ("Palim original " + ScreensControl.textureNum.ToString());
					hitTex = Resources.Load ("ResourcesColoring/Images/" + ScreensControl.textureNum.ToString ()) as Texture2D;
				}
			}
		} else {
			Debug.Log ("Palim original " + ScreensControl.textureNum.ToString());
			if (!CommunicationColoringPages.smallScreen) {
				hitTex = Resources.Load ("ResourcesColoring/Images/" + ScreensControl.textureNum.ToString ()) as Texture2D;
			} else {
				hitTex = Resources.Load ("ResourcesColoring/Images/" + ScreensControl.textureNum.ToString ()) as Texture2D;
			}
		}
		// paintPlane2 always starts from a blank texture, sized to match the screen.
		if (!CommunicationColoringPages.smallScreen) {
			hitTex2 = Resources.Load ("ResourcesColoring/testPrazna") as Texture2D;
		} else {
			hitTex2 = Resources.Load ("ResourcesColoring/testPraznaSmall") as Texture2D;
		}

		paintPlane.GetComponent<MeshRenderer>().material.SetTexture("_MainTex",hitTex);
		paintPlane2.GetComponent<MeshRenderer>().material.SetTexture("_MainTex",hitTex2);
		StartCoroutine ("SetUpImage");
		FinishEffect.SetActive(false);
		watermark.SetActive (false);
		korak = 0;
		// Removes the previous page's snapshots, so step numbering restarts at 0 for this page.
		DeleteUndoImages ();
		// Stickers are added only for "library". "myworks" calls an empty method, and any other
		// argument adds none.
		if (arg == "library") {
			AddSavedStickers ();
		} else if (arg == "myworks") {
			AddSavedStickersMyWorks ();
		}
		StartCoroutine ("AddTextureToMat");

	}
	/// <summary>
	/// Waits 0.2 s and one end of frame so the newly assigned textures have been drawn before the
	/// first read-back. SaveTexture and AddToUndoF then record the starting state as step korak,
	/// which is 0 after setup. Input is enabled at that point.
	/// </summary>
	private IEnumerator AddTextureToMat()
	{
		yield return new WaitForSeconds (0.2f);
		yield return new WaitForEndOfFrame ();
		StartCoroutine ("SaveTexture");
		StartCoroutine ("AddToUndoF");
		canClick = true;
		yield return new WaitForEndOfFrame ();
		Resources.UnloadUnusedAssets ();
	}

	/// <summary>
	/// On the first open of a page (no "SavedOriginal" key), every pixel with an RGB average at or
	/// below 0.85 on small screens, or 0.4 otherwise, turns black. For example, gray (0.5, 0.5,
	/// 0.5) becomes black only on small screens. The result goes back into the texture and is
	/// written out by SaveOriginalImage. Later opens load originalColors from that file instead.
	/// </summary>
	private IEnumerator SetUpImage()
	{
		if (!PlayerPrefs.HasKey ("SavedOriginal" + ScreensControl.textureNum.ToString ())) {
			hitTex = paintPlane.GetComponent<MeshRenderer>().material.mainTexture as Texture2D;
			originalColors =  hitTex.GetPixels();
			yield return new WaitForEndOfFrame ();
			if (CommunicationColoringPages.smallScreen) {
				for (int i = 0; i < originalColors.Length; i++) {
					if (CheckColor1(originalColors[i], 0.85f)) {
						originalColors [i] = Color.black;
					}
				}
				hitTex.SetPixels (originalColors);
				hitTex.Apply ();
			} else {
				for (int i = 0; i < originalColors.Length; i++) {
					if (CheckColor1(originalColors[i], 0.4f)) {
						originalColors [i] = Color.black;
					}
				}
				hitTex.SetPixels (originalColors);
				hitTex.Apply ();
			}
			yield return new WaitForEndOfFrame ();
			PlayerPrefs.SetString ("SavedOriginal" + ScreensControl.textureNum.ToString (), "sss");
			SaveOriginalImage();
		}else {
			
			string put = Application.persistentDataPath + "/Original/Photo" + ScreensControl.textureNum.ToString () + ".png";
			if (System.IO.File.Exists (put)) {
				byte[] fileData = System.IO.File.ReadAllBytes (put);
				// LoadImage resizes the texture to the PNG, so the pixel count comes from the
				// file.
				Texture2D pomTexture = new Texture2D (imageSize, imageSize, TextureFormat.ARGB32, false);
				pomTexture.LoadImage (fileData);
				originalColors =  pomTexture.GetPixels();
				yield return new WaitForEndOfFrame ();
				// Only the pixel array is kept, so the temporary texture is destroyed.
				Destroy (pomTexture);
			}

		}
		Debug.Log ("Kraj " + Time.realtimeSinceStartup);

	}

	/// <summary>
	/// Writes colorsForRefreshLines[i] at each line point, indexing by x + y * imageSize. The
	/// texture width must equal imageSize, or the rows land in the wrong place.
	/// </summary>
	public void RefreshBlackLine()
	{
		hitTex = paintPlane.GetComponent<MeshRenderer> ().material.mainTexture as Texture2D;
		Color[] data = hitTex.GetPixels ();
		for (int i = 0; i < BlackLineList.Count; i++) {
			Vector2 p = BlackLineList [i];
			int x = (int)p.x;
			int y = (int)p.y;
			data [x + y * imageSize] = colorsForRefreshLines [i];
		}
		hitTex.SetPixels(data);
		hitTex.Apply ();
	}
	/// <summary>
	/// Puts every line point back to its originalColors value, undoing any paint on the lines.
	/// </summary>
	public void RefreshBlackLine1()
	{
		hitTex = paintPlane.GetComponent<MeshRenderer> ().material.mainTexture as Texture2D;
		Color32[] data = hitTex.GetPixels32 ();
		for (int i = 0; i < BlackLineList.Count; i++) {
			Vector2 p = BlackLineList [i];
			int x = (int)p.x;
			int y = (int)p.y;
			data [x + y * imageSize] = (Color32)originalColors[x + y * imageSize];
		}
		hitTex.SetPixels32(data);
		hitTex.Apply ();
	}

	/// <summary>
	/// The mouse branch runs in the editor or when no finger is down. It returns early whenever
	/// input is allowed, so the touch branch only handles real touches, or clears flags while input
	/// is blocked.
	/// </summary>
	void Update()
	{
		if (CommunicationColoringPages.Editor || Input.touchCount == 0) {
			if (canClick && !DialogsControl.dialogActive) {
				// A press arms panning in the fill and sticker modes. In brush modes it records
				// oldPos and applies an immediate fill from the press point, without an undo
				// snapshot.
				if (Input.GetMouseButtonDown (0)) {
					rez2dKamera = RaycastFunctCamera (Input.mousePosition);
					vremeKlika = Time.time;
					MouseUp = false;
					if (rez2dKamera == "PaintPlaneCol") {
						MouseUp = true;
						PozicijaPrviTouch = mainCam.ScreenToWorldPoint  (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -20));
						PocetnaPozicijaAvatar = -plane.localPosition;
						if (BucketMode || PatternMode || eraseMode || StickerMode) {
							pressAndhold = true;
						} else if (BrushMode || WaterColorMode) {
							oldPos = rtCamera.ScreenToWorldPoint  (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -20));
							ClickOnPlaneFloodFill (Input.mousePosition);
						}
					}

				} else if (Input.GetMouseButtonUp (0)) {
					string rez2dMis = RaycastFunctCamera (Input.mousePosition);
					if (MouseUp) {
						MouseUp = false;
						if (BucketMode || PatternMode || eraseMode) {
							if (rez2dKamera == rez2dMis && Time.time - vremeKlika < 0.1f) {
								if (BucketMode || eraseMode || PatternMode) {
									ClickOnPlaneFloodFill (Input.mousePosition);
								} 
							}
						} else if(BrushMode || WaterColorMode){
							EndBrushPaint ();
							currnetSpeed = 0;
						}
					}
				}
				// While held on the page, fill and sticker modes pan the plane, and brush modes
				// lay stamps.
				if (Input.GetMouseButton (0)) {
					string rez2dMis = RaycastFunctCamera (Input.mousePosition);
					if (rez2dMis == "PaintPlaneCol") {
						if (BucketMode || PatternMode || eraseMode || StickerMode) {
							PozicijaDrugiTouch = mainCam.ScreenToWorldPoint  (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -20));
							Move (PozicijaDrugiTouch);
						}
						if (BrushMode || WaterColorMode) {
							if (SaInstanciranje) {
								Vector3 newPos = rtCamera.ScreenToWorldPoint  (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -20));
								// Speed is 0.05 × world distance ÷ frame time, eased toward that
								// value by deltaTime × 3. Moving 0.5 units in a 0.02 s frame gives
								// 1.25, and from a speed of 0 the eased value becomes 0.075.
								float dir = 0.05f * Vector3.Distance (oldPos, newPos) / Time.deltaTime;
								currnetSpeed = Mathf.Lerp (currnetSpeed, dir, Time.deltaTime * 3);
								// fastMove is set when the smoothed speed reaches 0.8.
								if (Mathf.Abs (currnetSpeed) < 0.8f) {
									fastMove = false;
								} else {
									fastMove = true;
								}
								// A stamp is added only if the pointer moved, so holding still
								// spawns nothing.
								if (oldPos != newPos) {
									Vector3 lerpPos = new Vector3 (newPos.x, newPos.y, 1);
									if (BrushMode) {
										brushObj = (GameObject)Instantiate (Resources.Load ("ResourcesColoring/Brushes/Krug"));
										brushObj.transform.GetChild (0).GetComponent<SpriteRenderer> ().color = fill_color;
										// Stamp size grows with speed: under 0.4 gives 0.3, under
										// 0.7 gives 0.7, and anything faster gives 1.4.
										if (Mathf.Abs (currnetSpeed) < 0.4f) {
											brushObj.transform.localScale = new Vector3 (0.3f, 0.3f, 0.3f);
										} else if (Mathf.Abs (currnetSpeed) < 0.7f) {
											brushObj.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
										} else {
											brushObj.transform.localScale = new Vector3 (1.4f, 1.4f, 1.4f);
										}
										brushObj.transform.parent = brushContainer.transform;
										brushObj.transform.localPosition = new Vector3 (lerpPos.x, lerpPos.y, 0);
										// Sound loop 9 plays while the speed is above 0.1 and
										// stops otherwise.
										if (currnetSpeed > 0.1f) {
											if (soundCtrl != null) {
												soundCtrl.PustiLoop (9);
											}
										} else {
											if (soundCtrl != null) {
												soundCtrl.ZaustaviLoop (9);
											}
										}
									} else if (WaterColorMode) {
										// Watercolor stamps tint their first two child sprites.
										// Below a speed of 0.7 they scale to 0.75, otherwise to 2.
										brushObj = (GameObject)Instantiate (Resources.Load ("ResourcesColoring/Brushes/Krug1"));
										brushObj.transform.GetChild (0).GetComponent<SpriteRenderer> ().color = fill_color;
										brushObj.transform.GetChild (1).GetComponent<SpriteRenderer> ().color = fill_color;
										if (Mathf.Abs (currnetSpeed) < 0.7f) {
											brushObj.transform.localScale = new Vector3 (0.75f, 0.75f, 0.75f);
										} else {
											brushObj.transform.localScale = new Vector3 (2f, 2f, 2f);
										}
										brushObj.transform.parent = brushContainer.transform;
										brushObj.transform.localPosition = new Vector3 (lerpPos.x, lerpPos.y, 0);
										if (currnetSpeed > 0.1f) {
											if (soundCtrl != null) {
												soundCtrl.PustiLoop (10);
											}
										} else {
											if (soundCtrl != null) {
												soundCtrl.ZaustaviLoop (10);
											}
										}
									}
									// oldPos advances only after a stamp, so the next frame's
									// speed is measured from the last stamped point.
									oldPos = rtCamera.ScreenToWorldPoint  (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -20));
								}
							}else{
								Vector2 lerpVec2 = ReturnClickCordinate(Input.mousePosition);
							}
						}
					}
				}
				return;
			}
		}
		if (!CommunicationColoringPages.Editor && canClick && !DialogsControl.dialogActive) {
			if (Input.touchCount == 1) {
				Touch touch = Input.GetTouch (0);
				// The press time and tap state are recorded only when the touch starts on
				// PaintPlaneCol. Brush modes fill immediately from that point, as the mouse path
				// does.
				if (touch.phase == TouchPhase.Began) {
					MouseUp = false;
					rez2dKamera = RaycastFunctCamera (Input.mousePosition);
					if (rez2dKamera == "PaintPlaneCol") {
						MouseUp = true;
						vremeKlika = Time.time;
						JedanDole = true;
						DvaDole = false;
						if (!BucketMode && !PatternMode && !eraseMode && !StickerMode) {
							if(BrushMode || WaterColorMode){
								oldPos = rtCamera.ScreenToWorldPoint  (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -20));
								ClickOnPlaneFloodFill (Input.GetTouch (0).position );
							}
						} 
					}
				} else if (touch.phase == TouchPhase.Moved) {
					if (MouseUp) {
						if (BucketMode || PatternMode || eraseMode || StickerMode) {
							pressAndhold = false;
						} else if(BrushMode || WaterColorMode){
							pressAndhold = false;
							if (SaInstanciranje) {
								Vector3 newPos = rtCamera.ScreenToWorldPoint  (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -20));
								Vector3 lerpPos = new Vector3 (newPos.x, newPos.y, 1);
								float dir = 0.05f*Vector3.Distance (oldPos, newPos)/ Time.deltaTime;
								currnetSpeed = Mathf.Lerp (currnetSpeed, dir, Time.deltaTime * 3);
								if (Mathf.Abs (currnetSpeed) < 0.8f) {
									fastMove = false;
								} else {
									fastMove = true;
								}
								if (BrushMode) {
									brushObj = (GameObject)Instantiate (Resources.Load ("ResourcesColoring/Brushes/Krug"));
									brushObj.transform.GetChild (0).GetComponent<SpriteRenderer> ().color = fill_color;
									if (Mathf.Abs (currnetSpeed) < 0.4f) {
										brushObj.transform.localScale = new Vector3 (0.3f, 0.3f, 0.3f);
									} else if (Mathf.Abs (currnetSpeed) < 0.7f) {
										brushObj.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
									} else {
										brushObj.transform.localScale = new Vector3 (1.4f, 1.4f, 1.4f);
									}
									//ako je brzi pokret pustam zvuk
									if (currnetSpeed > 0.1f) {
										if (soundCtrl != null) {
											soundCtrl.PustiLoop (9);
										}
									} else {
										if (soundCtrl != null) {
											soundCtrl.ZaustaviLoop (9);
										}
									}
								} else if (WaterColorMode) {
									brushObj = (GameObject)Instantiate (Resources.Load ("ResourcesColoring/Brushes/Krug1"));
									int count = brushObj.transform.childCount;
									for (int i = 0; i < count; i++) {
										brushObj.transform.GetChild (i).GetComponent<SpriteRenderer> ().color = fill_color;
									}
									if (Mathf.Abs (currnetSpeed) < 0.7f) {
										brushObj.transform.localScale = new Vector3 (0.75f, 0.75f, 0.75f);
									} else {
										brushObj.transform.localScale = new Vector3 (2f, 2f, 2f);
									}
									//ako je brzi pokret pustam zvuk
									if (currnetSpeed > 0.15f) {
										if (soundCtrl != null) {
											soundCtrl.PustiLoop (10);
										}
									} else {
										if (soundCtrl != null) {
											soundCtrl.ZaustaviLoop (10);
										}
									}
								}
								brushObj.transform.parent = brushContainer.transform;
								brushObj.transform.localPosition = new Vector3 (lerpPos.x, lerpPos.y, 0);
								oldPos = rtCamera.ScreenToWorldPoint  (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, -20));
							} else {
								Vector2 lerpVec2 = ReturnClickCordinate(Input.mousePosition);
							}
						}
					}

					//odignut prst
				} else if (touch.phase == TouchPhase.Ended) {
					{
						JedanDole = false;
						DvaDole = false;
						pressAndhold = false;
						string rez2dMis = RaycastFunctCamera (Input.GetTouch (0).position);
						if (MouseUp) {
							MouseUp = false;
							if (BucketMode || PatternMode || eraseMode) {
								// The tap window on touch is 0.15 s.
								if (rez2dKamera == rez2dMis && Time.time - vremeKlika < 0.15f) {
									if (BucketMode || eraseMode || PatternMode) {
										ClickOnPlaneFloodFill (Input.GetTouch (0).position);
									} 
								}
							} else if(BrushMode || WaterColorMode){
								currnetSpeed = 0;
								EndBrushPaint ();
							}

						}
						SetUpCameraBlockColiders ();
					}

				}
			} 

			// When the second finger goes down, the plane offset, both finger positions, their
			// distance and the current orthographic size are stored as the pinch baseline.
			if (Input.touchCount == 2) {
				Touch touch = Input.GetTouch (1);

				if (touch.phase == TouchPhase.Began) {
					rez2dKamera = RaycastFunctCamera (Input.mousePosition);
					if (rez2dKamera == "PaintPlaneCol") {
						if (BrushMode || WaterColorMode || BucketMode || PatternMode || eraseMode || StickerMode) {
							pressAndhold = true;
							PocetnaPozicijaAvatar = -plane.localPosition;
							PozicijaPrviTouch = mainCam.ScreenToWorldPoint  (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, - 20));
							PozicijaDrugiTouch = mainCam.ScreenToWorldPoint  (new Vector3 (Input.GetTouch (1).position.x, Input.GetTouch (1).position.y, - 20));
							PocetnoRastojanje = Vector3.Distance (PozicijaPrviTouch, PozicijaDrugiTouch);
							PocetniScale = rtCamera.orthographicSize;
							currnetScale = PocetniScale;
							JedanDole = false;
							DvaDole = true;
						}
					}
				} else if (touch.phase == TouchPhase.Ended) {
					{
						JedanDole = false;
						DvaDole = false;
						pressAndhold = false;
						scaleImage = true;
						SetUpCameraBlockColiders ();

					}
				}

			}

			// Clears the pinch state when fingers are lifted between frames without an Ended phase
			// being seen.
			if (Input.touchCount == 0) {
				JedanDole = false;
				DvaDole = false;
				pressAndhold = false;

			} else if (Input.touchCount == 1) {
				DvaDole = false;
			}

			// The pinch pans by the first finger, then sets size = start distance × start size ÷
			// current distance. A start of 2 units at size 5, spread to 4 units, targets 2.5,
			// eased at deltaTime × 5 and clamped to [MaxZoom, 5].
			if (DvaDole && !JedanDole && pressAndhold) {
				Move (Camera.main.ScreenToWorldPoint  (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, - 20)));
				float rastojanje = Vector3.Distance (Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, 1.771251f)), Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (1).position.x, Input.GetTouch (1).position.y, 1.771251f)));
				float dir = PocetnoRastojanje * PocetniScale / rastojanje;
				currnetScale = Mathf.Lerp (currnetScale, dir, Time.deltaTime * 5);
				rtCamera.orthographicSize = currnetScale;
				rtCamera.orthographicSize = Mathf.Clamp(rtCamera.orthographicSize, MaxZoom, 5.00f);

	

			} else if(scaleImage && rtCamera.orthographicSize > 4.9f){
				if (Mathf.Abs (rtCamera.orthographicSize) < 0.01f) {
					scaleImage = false;
					plane.localPosition = Vector3.zero;
				} else {
					scaleImage = true;
					plane.localPosition = Vector3.Lerp (plane.localPosition, Vector3.zero, Time.deltaTime * lerpSpeed);


				}
			}
		}
	
	}
	/// <summary>
	/// Pans only while pressAndhold is set and the view is zoomed in. The allowed offset shrinks
	/// linearly with size: at size 1, x is clamped to ±3.92 and y to ±4. At size 5 both limits are
	/// about 0, so no pan is possible.
	/// </summary>
	private void Move(Vector3 Pozicija)
	{
		float scale = rtCamera.orthographicSize;
		float xMaxClamp = (0.97972614f) * (scale)-4.8986306f;
		float  yMaxClamp = -((-1.000001f) * (scale)+ 5.000005f);
		if (pressAndhold) {
			if (scale < 5) {
				// The new offset is the start offset plus how far the finger moved since the
				// press, negated when applied to plane.
				float x = (PocetnaPozicijaAvatar.x + Pozicija.x - PozicijaPrviTouch.x);
				float y = (PocetnaPozicijaAvatar.y + Pozicija.y - PozicijaPrviTouch.y);
				plane.localPosition = new Vector3 (Mathf.Clamp (-x, xMaxClamp, -xMaxClamp), Mathf.Clamp (-y, yMaxClamp, -yMaxClamp), 0f);
			} 
		}
	}

	/// <summary>
	/// Turns a screen point into a pixel by scaling the hit UV by the texture size. UV (0.25, 0.5)
	/// on a 1024 texture gives pixel (256, 512), and a miss gives UV zero and pixel (0, 0). Fill
	/// modes then snapshot through EndSeedFill, while brush modes only upload the pixels.
	/// </summary>
	private void ClickOnPlaneFloodFill(Vector3 arg)
	{
		if (BucketMode || PatternMode) {
			if (soundCtrl != null) {
				soundCtrl.PustiZvuk (1);
			}
		} else if (eraseMode) {
			if (soundCtrl != null) {
				soundCtrl.PustiZvuk (3);
			}
		} 
		pocVreme = Time.realtimeSinceStartup;
		Vector2 cord2 = RaycastFunctCameraCord (arg);
		cord2 = new Vector2 (cord2.x * hitTex.width, cord2.y * hitTex.height);
		int x = Mathf.FloorToInt (cord2.x);
		int y = Mathf.FloorToInt (cord2.y);
		hitTex = paintPlane.GetComponent<MeshRenderer> ().material.mainTexture as Texture2D;
		Color c;
		// Brush modes pass black with alpha 0 as the fill color.
		if (BucketMode || eraseMode || PatternMode) {
			c = fill_color;
		} else {
			c.r = blackColor.r;
			c.g = blackColor.g;
			c.b = blackColor.b;
			c.a = 0;
		}

		AddPixelsAreaToList (hitTex, x, y, c);

		if (BucketMode || eraseMode || PatternMode) {
			EndSeedFill ();
		} else {
			hitTex.Apply (false);
		}
	}
	/// <summary>
	/// Uploads the filled pixels before the read-back coroutine starts, so the next render shows
	/// the fill.
	/// </summary>
	void EndSeedFill ()
	{
		hitTex.Apply (false);
		StartCoroutine ("EndSeedFillCor");

	}

	/// <summary>
	/// Waits one physics step, then refreshes both planes from the render texture. If canUndo is
	/// set, it also increments korak before the snapshot, so the fill is stored as a new step file.
	/// </summary>
	IEnumerator EndSeedFillCor()
	{
		yield return new WaitForFixedUpdate ();
		StartCoroutine ("SaveTexture");
		if (canUndo) {
			korak++;
			StartCoroutine ("AddToUndoF");
		}
		Debug.Log ("Vreme " + (Time.realtimeSinceStartup - pocVreme));
	}

	/// <summary>
	/// Ends a stroke by stopping both brush sound loops and reading back the stamped image. korak
	/// is always incremented for a stroke, so every stroke becomes its own undo step.
	/// </summary>
	private void EndBrushPaint()
	{
		if (soundCtrl != null) {
			soundCtrl.ZaustaviLoop (10);
			soundCtrl.ZaustaviLoop (9);
		}
		StartCoroutine ("SaveTexture");
		korak++;
		StartCoroutine ("AddToUndoF");
		Debug.Log ("Vreme " + (Time.realtimeSinceStartup - pocVreme));
	}
	/// <summary>
	/// Copies the whole active render texture, rtSmall on small screens, into two new
	/// point-filtered textures, one per plane. The copies are assigned after the end of the frame.
	/// Only then are the stamps under brushContainer destroyed and the completion check run, and
	/// doUndo is released last.
	/// </summary>
	private IEnumerator SaveTexture()
	{
		if (!CommunicationColoringPages.smallScreen) {
			RenderTexture.active = rt;
		} else {
			RenderTexture.active = rtSmall;
		}
		Texture2D temphitTex = new Texture2D (imageSize, imageSize, TextureFormat.ARGB32, false);

		temphitTex.filterMode = FilterMode.Point;
		temphitTex.wrapMode = TextureWrapMode.Clamp;
		temphitTex.ReadPixels (new Rect (0, 0, imageSize, imageSize), 0, 0);
		temphitTex.Apply (false);
		Texture2D temphit2Tex = new Texture2D (imageSize, imageSize, TextureFormat.ARGB32, false);
		temphit2Tex.filterMode = FilterMode.Point;
		temphit2Tex.wrapMode = TextureWrapMode.Clamp;
		temphit2Tex.ReadPixels (new Rect (0, 0, imageSize, imageSize), 0, 0);
		temphit2Tex.Apply (false);
		RenderTexture.active = null;
		yield return new WaitForEndOfFrame ();
		paintPlane.GetComponent<MeshRenderer> ().material.SetTexture ("_MainTex", temphitTex);
		paintPlane2.GetComponent<MeshRenderer> ().material.SetTexture ("_MainTex", temphit2Tex);
		// patternObject is hidden whenever pattern mode is off.
		if (!PatternMode) {
			patternObject.SetActive (false);
		}else if(!BucketMode || !eraseMode) {
			bucketObject.SetActive (false);
		}
		foreach(Transform child in brushContainer.transform) {
			Destroy (child.gameObject);
		}
		CheckIfImageIsColored ();
		Resources.UnloadUnusedAssets ();
		yield return new WaitForEndOfFrame ();
		doUndo = false;
	}

	/// <summary>
	/// Scanline flood fill from (aX, aY). Each queued point scans right and then left along its
	/// row, stopping at an already processed pixel or at a line pixel (RGB average of 0.30 or less
	/// in originalColors). Each filled pixel is marked, and its unprocessed neighbors above and
	/// below are queued. Colors start from the current texture, so pixels outside the region keep
	/// their paint.
	/// </summary>
	void AddPixelsAreaToList (Texture2D aTex, int aX, int aY, Color aFillColor)
	{
		canUndo = true;
		int colorTolerantion = 120;
		float colorTolerantionF = 0.1f;
		if (BucketMode || eraseMode) {
			colorTolerantion = 75;
			colorTolerantionF = 0.30f;
		} else {
			colorTolerantion = 75;
			colorTolerantionF = 0.30f;
		}
		int w = aTex.width;
		int h = aTex.height;
		Color[] colors = aTex.GetPixels ();
		Color borderColor;
		// The start index uses the texture width, so originalColors must hold the same pixel count
		// as aTex.
		Color oldColor = originalColors [aX + aY * w];
		byte[] alreadyProcessed = new byte[colors.Length];

		Queue<Point> newPoints = new Queue<Point>();
		newPoints.Enqueue(new Point(aX, aY));
		if (BucketMode || PatternMode) {
			if (soundCtrl != null) {
				soundCtrl.PustiZvuk (1);
			}
		} else if (eraseMode) {
			if (soundCtrl != null) {
				soundCtrl.PustiZvuk (3);
			}
		}


		while (newPoints.Count > 0) {
			// A point can be queued more than once. A repeat stops on its first already processed
			// pixel, so it adds nothing.
			Point point = newPoints.Dequeue();
			//right
			for (int x = point.x; x < w; x++)
			{
				int index = x + point.y * w;
				if (alreadyProcessed[index] > 0)
				{
					break;
				}
				int index1 = x + point.y * w;

				bool conti = CheckColor1 (originalColors [index1], colorTolerantionF);

				if (conti) {
					break;
				}
				// Bucket, erase and watercolor multiply the original pixel by the fill color, so
				// soft gray edges shade the fill: 0.8 gray × red (1, 0, 0) gives (0.8, 0, 0).
				// Other modes keep the original color with alpha 1 − average, so white becomes
				// fully transparent and 0.6 gray gets alpha 0.4.
				if(BucketMode || eraseMode || WaterColorMode) {
					borderColor = originalColors [x + point.y * w]*aFillColor;
				} else {
					
					Color originalC = originalColors [x + point.y * w];
					float lum = (originalC.r + originalC.g + originalC.b) / 3f;
					originalC.a = 1 - lum;
					borderColor = originalC;
				}
				colors[x + point.y * w] = borderColor;
				alreadyProcessed[x + point.y * w] = 1;
				if (point.y + 1 < h && alreadyProcessed[(x + point.y * w) + w] == 0) // top
				{
					newPoints.Enqueue(new Point(x, point.y + 1));
				}
				if (point.y - 1 >= 0 && alreadyProcessed[(x + point.y * w) - w] == 0) // bottom
				{
					newPoints.Enqueue(new Point(x, point.y - 1));
				}
			}

			//left
			for (int x = point.x - 1; x >= 0; x--)
			{
				int index2 = x + point.y * w;
				if (alreadyProcessed[index2] > 0)
				{
					break;
				}
				int index3 = x + point.y * w;
				bool conti = CheckColor1 (originalColors [index3], colorTolerantionF);
				if (conti) {
					break;
				}
				if(BucketMode || eraseMode || WaterColorMode) {
					borderColor = originalColors [x + point.y * w]*aFillColor;
				} else {
					
					Color originalC = originalColors [x + point.y * w];
					float lum = (originalC.r + originalC.g + originalC.b) / 3f;
					originalC.a = 1 - lum;
					borderColor = originalC;
				}
				colors[x + point.y * w] = borderColor;
				alreadyProcessed[x + point.y * w] = 1;
				if (point.y + 1 < h && alreadyProcessed[(x + point.y * w) + w] == 0) // top
				{
					newPoints.Enqueue(new Point(x, point.y + 1));
				}
				if (point.y - 1 >= 0 && alreadyProcessed[(x + point.y * w) - w] == 0) // bottom
				{
					newPoints.Enqueue(new Point(x, point.y - 1));
				}
			}
		}
		// Callers pass hitTex, so this writes the result into the same texture. Apply is left to
		// the caller.
		hitTex.SetPixels (colors);
	}
	/// <summary>
	/// Restores the saved black-forced original page, or the Resources image when that file is
	/// missing. It also removes stickers and clears the finish and sticker keys. The
	/// AddTextureToMat snapshot runs 0.2 s later, after resetFunction has cleared Undo and set
	/// korak to 0, so it becomes the new Photo0.
	/// </summary>
	private void ResetSavedTexture()
	{
		string path = Application.persistentDataPath + "/Original/Photo" + ScreensControl.textureNum.ToString () + ".png";
		if (System.IO.File.Exists (path)) {
			byte[]	fileData = System.IO.File.ReadAllBytes (path);
			hitTex.LoadImage (fileData);
			paintPlane.GetComponent<MeshRenderer> ().material.mainTexture = hitTex;
		} else {
			Debug.Log ("Palim original " + ScreensControl.textureNum.ToString());
			if (!CommunicationColoringPages.smallScreen) {
				hitTex = Resources.Load ("ResourcesColoring/Images/" + ScreensControl.textureNum.ToString ()) as Texture2D;
			} else {
				hitTex = Resources.Load ("ResourcesColoring/Images/" + ScreensControl.textureNum.ToString ()) as Texture2D;
			}
			paintPlane.GetComponent<MeshRenderer> ().material.mainTexture = hitTex;
		}
		for (int i = 0; i < StickerContainer.transform.childCount; i++) {
			Destroy (StickerContainer.transform.GetChild (i).gameObject);
		}
		PlayerPrefs.DeleteKey ("CheckFinish" + ScreensControl.textureNum.ToString ());
		PlayerPrefs.DeleteKey (ScreensControl.textureNum.ToString ());
		FinishEffect.SetActive (false);
		StartCoroutine ("AddTextureToMat");
	}

	IEnumerator AddToUndoF()
	{
		yield return new WaitForEndOfFrame ();
		AddTextureToUndoFolder();
	}

	/// <summary>
	/// Writes the current paintPlane texture as Undo/Photo{korak}.png, overwriting any file with
	/// that step number.
	/// </summary>
	private void AddTextureToUndoFolder()
	{
		if (!Directory.Exists(Application.persistentDataPath + "/Undo")) 
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/Undo");
		}

		hitTex = paintPlane.GetComponent<MeshRenderer> ().material.mainTexture as Texture2D;
		byte[] bytes = hitTex.EncodeToPNG();
		string path = Application.persistentDataPath + "/Undo/Photo" + korak.ToString()+ ".png";
		File.WriteAllBytes (path,bytes );
	}

	/// <summary>
	/// Ignored while a previous undo is still running.
	/// </summary>
	private void UndoFunction()
	{
		if (!doUndo) {
			StartCoroutine ("UndoCor");
		}
	}

	/// <summary>
	/// Loads the previous step and deletes the current one: at korak 3 it loads Photo2, deletes
	/// Photo3 and sets korak to 2. If the earlier file is missing nothing changes, and at 0 there
	/// is nothing to load. The read-back at the end syncs both planes and clears doUndo.
	/// </summary>
	IEnumerator UndoCor()
	{
		doUndo = true;
		yield return new WaitForEndOfFrame ();
		if (korak - 1 >= 0) {
			string path = Application.persistentDataPath + "/Undo/Photo" + (korak - 1).ToString () + ".png";
			if (System.IO.File.Exists (path)) {
				byte[] fileData = System.IO.File.ReadAllBytes (path);
				hitTex.LoadImage (fileData);
				paintPlane.GetComponent<MeshRenderer> ().material.mainTexture = hitTex;
				string pathDelete = Application.persistentDataPath + "/Undo/Photo" + korak.ToString () + ".png";
				System.IO.File.Delete (pathDelete);
				korak--;
			}
		} else {
			Debug.Log ("Nije Nasao taj korak " + (korak - 1));
			korak = 0;
		}
		yield return new WaitForSeconds (0.2f);
		yield return new WaitForEndOfFrame ();
		StartCoroutine ("SaveTexture");
	}

	/// <summary>
	/// Sticker sprites are moved to layer 0 for the capture and back to layer 9 afterwards. The
	/// capture is scaled to 512 with TextureScale.Bilinear and saved as
	/// ProgressSticker/Photo{textureNum}.png. The stickers are then destroyed and the screen moves
	/// on to the library.
	/// </summary>
	IEnumerator SaveProgressWithSticker()
	{
		if (StickerContainer.transform.childCount > 0) {
			for (int i = 0; i < StickerContainer.transform.childCount; i++) {
				StickerContainer.transform.GetChild (i).GetChild (0).gameObject.layer = 0;
			}
		}

		yield return new WaitForSeconds (0.2f);
		if (!Directory.Exists(Application.persistentDataPath + "/ProgressSticker")) 
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/ProgressSticker");
		}
		if (!CommunicationColoringPages.smallScreen) {
			RenderTexture.active = rt;
		} else {
			RenderTexture.active = rtSmall;
		}

		Texture2D tempS = new Texture2D (imageSize, imageSize, TextureFormat.RGB24, false);
		tempS.ReadPixels (new Rect (0, 0, imageSize, imageSize), 0, 0);
		TextureScale.Bilinear (tempS, 512, 512);
		tempS.Apply (false);
		RenderTexture.active = null;
		yield return new WaitForEndOfFrame ();
		byte[] fileData = tempS.EncodeToPNG();
		string path = Application.persistentDataPath + "/ProgressSticker/Photo" + ScreensControl.textureNum.ToString() + ".png";
		File.WriteAllBytes (path,fileData);
		if (StickerContainer.transform.childCount > 0) {
			for (int i = 0; i < StickerContainer.transform.childCount; i++) {
				StickerContainer.transform.GetChild (i).GetChild (0).gameObject.layer = 9;
			}
		}
		yield return new WaitForSeconds (0.2f);
		Destroy (tempS);
		for (int i = 0; i < StickerContainer.transform.childCount; i++) {
			Destroy (StickerContainer.transform.GetChild (i).gameObject);
		}
		paintScreen.ContinueToLibraryScren ();
	}
	/// <summary>
	/// Makes three images. The first is a full-size capture with the watermark, saved under the
	/// first free Finished number: if Photo0 and Photo1 exist it becomes Photo2, and that number is
	/// stored in "ImageNumForShare". After the watermark is hidden, a second capture gives a 512
	/// ProgressSticker copy and a 512 copy with faded edges, whose path is stored in
	/// "PutanjaSlikeZaKonzolu".
	/// </summary>
	IEnumerator SaveSharedImageCor()
	{
		if (StickerContainer.transform.childCount > 0) {
			for (int i = 0; i < StickerContainer.transform.childCount; i++) {
				StickerContainer.transform.GetChild (i).GetChild (0).gameObject.layer = 0;
			}
		}
		watermark.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		if (!Directory.Exists(Application.persistentDataPath + "/Finished")) 
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/Finished");
		}
		if (!Directory.Exists(Application.persistentDataPath + "/ProgressSticker")) 
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/ProgressSticker");
		}
		if (!Directory.Exists(Application.persistentDataPath + "/ImageForConsole")) 
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/ImageForConsole");
		}
		if (!CommunicationColoringPages.smallScreen) {
			RenderTexture.active = rt;
		} else {
			RenderTexture.active = rtSmall;
		}
		Texture2D tempS = new Texture2D (imageSize, imageSize, TextureFormat.RGB24, false);
		tempS.ReadPixels (new Rect (0, 0, imageSize, imageSize), 0, 0);
		tempS.Apply (false);
		RenderTexture.active = null;
		byte[] fileData = tempS.EncodeToPNG();
		int PomNum = 0;
		while (System.IO.File.Exists(Application.persistentDataPath + "/Finished/Photo" + PomNum.ToString() + ".png"))
		{
			PomNum++; 
		}
		PlayerPrefs.SetInt ("ImageNumForShare",PomNum);
		string path = Application.persistentDataPath + "/Finished/Photo" + PomNum.ToString() + ".png";
		File.WriteAllBytes (path,fileData);
		watermark.SetActive (false);
		yield return new WaitForEndOfFrame ();
		if (!CommunicationColoringPages.smallScreen) {
			RenderTexture.active = rt;
		} else {
			RenderTexture.active = rtSmall;
		}
		Texture2D tempS1 = new Texture2D (imageSize, imageSize, TextureFormat.RGB24, false);
		tempS1.ReadPixels (new Rect (0, 0, imageSize, imageSize), 0, 0);
		TextureScale.Bilinear (tempS1, 512, 512);
		tempS1.Apply (false);
		Texture2D tempKonzola = new Texture2D (imageSize, imageSize, TextureFormat.ARGB32, false);
		tempKonzola.ReadPixels (new Rect (0, 0, imageSize, imageSize), 0, 0);
		TextureScale.Bilinear (tempKonzola, 512, 512);
		tempKonzola.Apply (false);
		RenderTexture.active = null;
		// Fades a 22-pixel border: alpha rises linearly from 0 at the edge to 1 at 22 pixels in,
		// so column 11 of the left band gets 0.5. Corners use the smaller of their two edge
		// distances. The 512 bounds assume the Bilinear resize above.
		for (int i = 0; i < tempKonzola.width; i++) {
			for (int j = 0; j < tempKonzola.height; j++) {
				if (i <= 22 && j >= 22 && j <= 512 - 22) {
					Color temp = tempKonzola.GetPixel (i, j);
					temp.a = ((float)i) / 22;
					tempKonzola.SetPixel (i, j, temp);
				}else if (i >= 512 - 22 && j >= 22 && j <= 512 - 22) {
					Color temp = tempKonzola.GetPixel (i, j);
					temp.a = ((float) (512 - i)) / 22.0f;
					tempKonzola.SetPixel (i, j, temp);
				} else if (j <= 22 && i >= 22 && i <= 512 - 22) {
					Color temp = tempKonzola.GetPixel (i, j);
					temp.a = ((float)j) / 22.0f;
					tempKonzola.SetPixel (i, j, temp);
				} else if (j >= 512 - 22 && i >= 22 && i <= 512 - 22) {
					Color temp = tempKonzola.GetPixel (i, j);
					temp.a = ((float) (512 - j)) / 22.0f;
					tempKonzola.SetPixel (i, j, temp);
				} else if(i > 512 - 22 && j < 22){
					Color temp = tempKonzola.GetPixel (i, j);
					int min = Mathf.Min (512-i, j);
					temp.a = ((float) min) / 22.0f;
					tempKonzola.SetPixel (i, j, temp);
				}else if(i < 22 && j < 22){
					Color temp = tempKonzola.GetPixel (i, j);
					int min = Mathf.Min (i, j);
					temp.a = ((float) min) / 22.0f;
					tempKonzola.SetPixel (i, j, temp);
				} else if(i < 22 && j > 512 - 22){
					Color temp = tempKonzola.GetPixel (i, j);
					int min = Mathf.Min (i, 512 - j);
					temp.a = ((float) min) / 22.0f;
					tempKonzola.SetPixel (i, j, temp);
				}else if(i > 512 - 22 && j > 512 - 22){
					Color temp = tempKonzola.GetPixel (i, j);
					int min = Mathf.Min (512 - i, 512 - j);
					temp.a = ((float) min) / 22.0f;
					tempKonzola.SetPixel (i, j, temp);
				}
			}
		}
		tempKonzola.Apply ();
		byte[] fileDataKonzola = tempKonzola.EncodeToPNG();
		string pathKonzola = Application.persistentDataPath + "/ImageForConsole/Photo" + ScreensControl.textureNum.ToString() + ".png";
		File.WriteAllBytes (pathKonzola,fileDataKonzola);
		PlayerPrefs.SetString ("PutanjaSlikeZaKonzolu", pathKonzola);
		byte[] fileData1 = tempS1.EncodeToPNG();
		string path1 = Application.persistentDataPath + "/ProgressSticker/Photo" + ScreensControl.textureNum.ToString() + ".png";
		File.WriteAllBytes (path1,fileData1);
		if (StickerContainer.transform.childCount > 0) {
			for (int i = 0; i < StickerContainer.transform.childCount; i++) {
				StickerContainer.transform.GetChild (i).GetChild (0).gameObject.layer = 9;
			}
		}

		// Marks this page as finished and shared.
		PlayerPrefs.SetString ("finishedTex" + ScreensControl.textureNum.ToString (), "sss");
		yield return new WaitForSeconds (0.2f);
		watermark.SetActive (false);
		Destroy (tempS);
		Destroy (tempKonzola);
		paintScreen.ContinueToShareScren ();
	}
	/// <summary>
	/// Stores each sticker's world x, y and numeric sprite name under the key textureNum. Sprite
	/// names must parse as numbers, or float.Parse throws. With no stickers the key is deleted.
	/// </summary>
	private void SaveStickerPosition()
	{
		if (StickerContainer.transform.childCount > 0) {

			stickerArray = new Vector3[StickerContainer.transform.childCount];
			for (int i = 0; i < StickerContainer.transform.childCount; i++) {
				float x = StickerContainer.transform.GetChild (i).position.x;
				float y = StickerContainer.transform.GetChild (i).position.y;
				string fl = StickerContainer.transform.GetChild (i).GetChild (0).GetComponent<SpriteRenderer> ().sprite.name.ToString ();
				float StickerNum = float.Parse (fl);
				stickerArray [i] = new Vector3 (x, y, StickerNum);
			}
			PlayerPrefs.DeleteKey (ScreensControl.textureNum.ToString ());
			PlayerPrefsX.SetVector3Array (ScreensControl.textureNum.ToString(), stickerArray);
		} else {
			PlayerPrefs.DeleteKey (ScreensControl.textureNum.ToString ());
		}
	}
	/// <summary>
	/// Same as SaveStickerPosition, but under textureNum plus "Share", so shared sticker layouts
	/// are kept apart from progress layouts.
	/// </summary>
	private void SaveStickerPositionForShare()
	{
		if (StickerContainer.transform.childCount > 0) {

			stickerArray2 = new Vector3[StickerContainer.transform.childCount];
			for (int i = 0; i < StickerContainer.transform.childCount; i++) {
				float x = StickerContainer.transform.GetChild (i).position.x;
				float y = StickerContainer.transform.GetChild (i).position.y;
				string fl = StickerContainer.transform.GetChild (i).GetChild (0).GetComponent<SpriteRenderer> ().sprite.name.ToString ();
				float StickerNum = float.Parse (fl);
				stickerArray2 [i] = new Vector3 (x, y, StickerNum);
			}
			PlayerPrefs.DeleteKey (ScreensControl.textureNum.ToString () + "Share");
			PlayerPrefsX.SetVector3Array (ScreensControl.textureNum.ToString() + "Share", stickerArray2);
		} else {
			PlayerPrefs.DeleteKey (ScreensControl.textureNum.ToString () + "Share");
		}
	}
	private void AddSavedStickers()
	{
		paintScreen.AddSavedStickers ();
	}
	private void AddSavedStickersMyWorks()
	{
	}

	/// <summary>
	/// Saves the black-forced page as Original/Photo{textureNum}.png, which later opens and resets
	/// read back. paintPlane2's texture goes to the single file Test/Photo.png, overwritten every
	/// time.
	/// </summary>
	private void SaveOriginalImage()
	{
		if (!Directory.Exists(Application.persistentDataPath + "/Original")) 
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/Original");
		}
		if (!Directory.Exists(Application.persistentDataPath + "/Test")) 
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/Test");
		}
		hitTex = paintPlane.GetComponent<MeshRenderer> ().material.mainTexture as Texture2D;
		hitTex2 = paintPlane2.GetComponent<MeshRenderer> ().material.mainTexture as Texture2D;
		byte[] bytes = hitTex.EncodeToPNG();
		byte[] bytes1 = hitTex2.EncodeToPNG();
		string path = Application.persistentDataPath + "/Original/Photo" + ScreensControl.textureNum.ToString()+ ".png";
		File.WriteAllBytes (path,bytes );
		string path1 = Application.persistentDataPath + "/Test/Photo.png";
		File.WriteAllBytes (path1,bytes1 );
	}

	/// <summary>
	/// Saves sticker positions, then the painted texture without stickers, and finally starts the
	/// capture that includes stickers and leaves the screen.
	/// </summary>
	public void SaveCurrentProgress()
	{
		SaveStickerPosition();
		CurrentProgressSaveWithoutSticker ();
		StartCoroutine ("SaveProgressWithSticker");
	}
	/// <summary>
	/// Writes the painted texture and sets the "progres" key that SetUpPaintPlane checks before
	/// reloading this file.
	/// </summary>
	private void CurrentProgressSaveWithoutSticker()
	{
		if (!Directory.Exists(Application.persistentDataPath + "/Progress")) 
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/Progress");
		}
		hitTex = paintPlane.GetComponent<MeshRenderer> ().material.mainTexture as Texture2D;
		byte[] bytes = hitTex.EncodeToPNG();
		string path = Application.persistentDataPath + "/Progress/Photo" + ScreensControl.textureNum.ToString()+ ".png";
		File.WriteAllBytes (path,bytes );
		PlayerPrefs.SetString ("progres" + ScreensControl.textureNum.ToString (), "sss");
	}
	/// <summary>
	/// Deletes the Undo folder with all its files, if it exists.
	/// </summary>
	private void DeleteUndoImages()
	{
		DirectoryInfo undoDir;
		string path = Application.persistentDataPath + "/Undo";
		undoDir = new DirectoryInfo (path);
		if (Directory.Exists (path)) {
			undoDir.Delete (true);
		}
	}
	/// <summary>
	/// Shows the finish effect only once per page, the first time the page counts as fully colored.
	/// It also resets zoom and pan and swaps sound loop 4 for loop 8.
	/// </summary>
	private void CheckIfImageIsColored()
	{
		if (CountWhitePixels () &&  !PlayerPrefs.HasKey ("CheckFinish" + ScreensControl.textureNum.ToString ())) {
			rtCamera.orthographicSize = 5.0f;
			plane.localPosition = Vector3.zero;
			FinishEffect.SetActive (true);
			PlayerPrefs.SetString ("CheckFinish" + ScreensControl.textureNum.ToString(), "sss");
			if (soundCtrl != null) {
				soundCtrl.ZaustaviLoop (4);
				soundCtrl.PustiLoop (8);
			}
		}
	}

	/// <summary>
	/// Returns false as soon as more than 20 pixels have an RGB average above 250, so true means at
	/// most 20 near-white pixels remain. (255, 255, 252) counts as white, while (250, 250, 250)
	/// does not.
	/// </summary>
	private bool CountWhitePixels()
	{
		indexPixels = 0;
		hitTex = paintPlane.GetComponent<MeshRenderer> ().material.mainTexture as Texture2D;
		Color32[] nizBojaTeksture = hitTex.GetPixels32();
		for (int i = 0; i < nizBojaTeksture.Length; i++) {
			if (!CheckColor (nizBojaTeksture [i], 250)) {
				indexPixels++;
				if (indexPixels > 20) {
					return false;
				}
			}
		}
		return true;
	}
	/// <summary>
	/// True when the float RGB average is at or below tol: (0.2, 0.3, 0.4) averages 0.3, so it
	/// passes a tolerance of 0.3.
	/// </summary>
	private bool CheckColor1(Color c, float tol)
	{
		float r = c.r;
		float g = c.g;
		float b = c.b;
		float av = (r + g + b) / 3;
		if (av <= tol) {
			return true;
		} else {
			return false;
		}
	}
	/// <summary>
	/// Integer average with truncation: (251, 250, 250) gives 751 / 3 = 250, which passes a
	/// tolerance of 250.
	/// </summary>
	private bool CheckColor(Color32 c, int tol)
	{
		int r = c.r;
		int g = c.g;
		int b = c.b;
		int av = (r + g + b) / 3;
		if (av <= tol) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Exact Color32 match against the palette, with no tolerance.
	/// </summary>
	private bool CheckColorIsInList(Color32 c)
	{
		if (!listOfColors.Contains(c)) { 
			return false;
		} else {
			return true;
		}

	}

	/// <summary>
	/// Appends all 100 palette colors on every call, so repeated calls add duplicates.
	/// </summary>
	public void AddColorsToList()
	{
		for (int i = 0; i < 100; i++) {
			listOfColors.Add (paintScreen.ReturnColor (i));
		}
	}

	/// <summary>
	/// Reads the JSON whose path is stored under "filePath" plus the number, and appends its points
	/// to BlackLineList. A missing file only logs.
	/// </summary>
	private	void LoadFile(int brojka)
	{
		var path = string.Empty;
		path = PlayerPrefs.GetString ("filePath" + brojka.ToString()); 
		if (System.IO.File.Exists (path)) {
			string json = System.IO.File.ReadAllText (path);
			loaded_data = JsonUtility.FromJson<PlayerData> (json);
			Save ();
		} else {
			Debug.Log ("Nije Ucitan Fajl");
		}
	}
	private void Save()
	{
		loaded_data.SaveInLIst ();
		Debug.Log ("Ucitan Fajl");
	}

	/// <summary>
	/// Writes only in SaveMode or FloodFillMode. The new PlayerData takes its array sizes from
	/// BlackLineList and then copies the points into them.
	/// </summary>
	public void SaveFile(int brojka) {
		if (SaveMode || FloodFillMode) {
			string destination = Application.persistentDataPath + "/playerinfo" + brojka.ToString() + ".dat";
			PlayerData data = new PlayerData ();
			data.SetDataForSave ();
			System.IO.File.WriteAllText (destination, JsonUtility.ToJson (data));
			Debug.Log ("sacuvao u fajl");
		}
	}

	/// <summary>
	/// Tints the bucket indicator with the new color. eraseMode is cleared, and no other mode flag
	/// is changed.
	/// </summary>
	public void SetColor(Color32 col)
	{
		fill_color = col;
		bucketObject.GetComponent<SpriteRenderer> ().color = fill_color;
		eraseMode = false;
		FinishEffect.SetActive (false);
	}

	public void undoFunction()
	{
		UndoFunction ();
	}
	/// <summary>
	/// Resets zoom and pan before the texture reset, then clears undo history and restarts step
	/// counting at 0.
	/// </summary>
	public void resetFunction()
	{
		rtCamera.orthographicSize = 5.0f;
		plane.localPosition = Vector3.zero;
		ResetSavedTexture ();
		DeleteUndoImages ();
		korak = 0;
	}

	/// <summary>
	/// Each mode method sets its own flag and clears the others. The bucket indicator appears at
	/// the end of the frame, tinted with fill_color.
	/// </summary>
	public void bucketFunction()
	{
		eraseMode = false;
		BucketMode = true;
		BrushMode = false;
		WaterColorMode = false;
		PatternMode = false;
		StickerMode = false;
		patternObject.SetActive (false);
		StartCoroutine ("EnableBucketObject");
	}
	public void brushFunction()
	{
		eraseMode = false;
		BucketMode = false;
		BrushMode = true;
		WaterColorMode = false;
		PatternMode = false;
		StickerMode = false;
		patternObject.SetActive (false);
		bucketObject.SetActive (false);
	}
	/// <summary>
	/// Erasing is a bucket fill with whiteColor. The previous fill_color is not kept, so a new
	/// color must be chosen after erasing.
	/// </summary>
	public void eraseFunction()
	{
		eraseMode = true;
		BucketMode = false;
		BrushMode = false;
		WaterColorMode = false;
		PatternMode = false;
		StickerMode = false;
		fill_color = whiteColor;
		patternObject.SetActive (false);
		StartCoroutine ("EnableBucketObject");
	}
	/// <summary>
	/// Saves progress and both sticker layouts before starting the share capture coroutine.
	/// </summary>
	public void shareFunction()
	{
		CurrentProgressSaveWithoutSticker ();
		SaveStickerPosition ();
		SaveStickerPositionForShare ();
		StartCoroutine ("SaveSharedImageCor");
	}

	public void WaterFunction()
	{
		eraseMode = false;
		BucketMode = false;
		BrushMode = false;
		WaterColorMode = true;
		PatternMode = false;
		StickerMode = false;
		patternObject.SetActive (false);
		bucketObject.SetActive (false);
	}
	public void PatternFunction()
	{
		eraseMode = false;
		BucketMode = false;
		BrushMode = false;
		WaterColorMode = false;
		StickerMode = false;
		PatternMode = true;
		StartCoroutine ("EnablePatternObject");
	}
	private IEnumerator EnablePatternObject()
	{
		yield return new WaitForEndOfFrame ();
		patternObject.SetActive (true);
	}
	private IEnumerator EnableBucketObject()
	{
		yield return new WaitForEndOfFrame ();
		bucketObject.SetActive (true);
		bucketObject.GetComponent<SpriteRenderer> ().color = fill_color;
	}
	public void StickerFunction()
	{
		eraseMode = false;
		BucketMode = false;
		BrushMode = false;
		WaterColorMode = false;
		PatternMode = false;
		StickerMode = true;
		patternObject.SetActive (false);
		bucketObject.SetActive (false);
	}
	/// <summary>
	/// Places the top and bottom colliders at ±(1.0267 × size + 3.667): 8.8 at size 5 and about
	/// 4.69 at size 1.
	/// </summary>
	private void SetUpCameraBlockColiders()
	{
		float visina = 1.0266666f * rtCamera.orthographicSize + 3.6666667f;
		colTop.localPosition = new Vector3 (0,visina,5);
		colBottom.localPosition = new Vector3 (0,-visina,5);
	}
	/// <summary>
	/// Casts from rtCamera through the screen point for up to 50 units and returns the name of the
	/// hit object, or an empty string when nothing is hit.
	/// </summary>
	private string RaycastFunctCamera(Vector3 tach)
	{
		RaycastHit udarac;
		string col_name;
		Ray ray = rtCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out udarac, 50f)) {
			col_name = udarac.transform.name;
			return col_name;
		} else {
			return string.Empty;
		}

	}
	/// <summary>
	/// Converts the hit UV into a whole pixel of hitTex when SaInstanciranje is set, otherwise of
	/// hitTex2.
	/// </summary>
	private Vector2 ReturnClickCordinate (Vector3 arg)
	{
		Vector2 cord2 = RaycastFunctCameraCord (arg);
		if (SaInstanciranje) {
			cord2 = new Vector2 (cord2.x * hitTex.width, cord2.y * hitTex.height);
		} else {
			cord2 = new Vector2 (cord2.x * hitTex2.width, cord2.y * hitTex2.height);
		}
		int x = Mathf.FloorToInt (cord2.x);
		int y = Mathf.FloorToInt (cord2.y);
		Vector2 returnVec = new Vector2 (x, y);
		return returnVec;
	}
	/// <summary>
	/// Returns the hit UV. Unity fills textureCoord only for MeshCollider hits, and a miss returns
	/// (0, 0).
	/// </summary>
	private Vector2 RaycastFunctCameraCord(Vector3 tach)
	{
		RaycastHit udarac;
		Ray ray = rtCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out udarac, 50f)) {
			var col_name = new Vector2 (udarac.textureCoord.x, udarac.textureCoord.y);
			return col_name;
		} else {
			return Vector2.zero;
		}
	}
	/// <summary>
	/// Returns the world x and y of the hit point, or (0, 0) on a miss.
	/// </summary>
	private Vector2 RaycastMouseCordinate(Vector3 tach)
	{
		RaycastHit udarac;
		Ray ray = rtCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out udarac, 50f)) {
			var col_name = new Vector2 (udarac.point.x, udarac.point.y);
			return col_name;
		} else {
			return Vector2.zero;
		}
	}
}
