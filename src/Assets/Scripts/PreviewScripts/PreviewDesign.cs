/*
 * Previews a chosen level. Because of ExecuteInEditMode, Update also runs in edit mode, and while
 * main.enablePreview is set it reapplies level main.lvlForPreview every frame. Applying a level
 * paints the two colors onto the 12 ground pieces of each color, lays those pieces out in runs
 * along the play field, colors each color's three falling-object pools with the level's chicken
 * type and swaps the background sprite. The ground layout is the only step that computes
 * positions; the other steps pass level data on to other components.
 */
using UnityEngine;


[ExecuteInEditMode]
public class PreviewDesign : MonoBehaviour
{
    public MainController main;
    private LevelConfiguration levelConf;

    private float leftSideX;
    private float rightSideX;

    private float ofsetWidth;

    public Transform[] color1DownObjects;
    public Transform[] color2DownObjects;

    [Header("UpperStuffSetup")]
    public DropObjectsPool size1Color1Pool;
    public DropObjectsPool size2Color1Pool;
    public DropObjectsPool size3Color1Pool;
    public DropObjectsPool size1Color2Pool;
    public DropObjectsPool size2Color2Pool;
    public DropObjectsPool size3Color2Pool;



    public SpriteRenderer backMaterial;

    [Header("DownStuffSetup")]
    public float widthOfPlayField = 4.83f;

    /// <summary>
    /// Color used for the first run; later runs alternate from it.
    /// </summary>
    bool isFirstColor = true;

    void Start()
    {
        // Start shows the first level until a preview level is chosen.
        levelConf = main.levels[0];
    }


    void Update()
    {
        if (main.enablePreview)
        {
            // lvlForPreview is 1-based, so preview level 1 maps to levels[0].
            levelConf = main.levels[main.lvlForPreview - 1];
            SetLevel();
        }
    }

    void SetLevel()
    {

        // color1DownObjects and color2DownObjects each need at least 12 entries, and each entry
        // needs a ColorFieldPainting component.
        for (int i = 0; i < 12; i++)
        {
            color1DownObjects[i].GetComponent<ColorFieldPainting>().PaintFields(levelConf.firstColor);
            color2DownObjects[i].GetComponent<ColorFieldPainting>().PaintFields(levelConf.secondColor);
        }

        SetDownTheme(levelConf.levelConfig, isFirstColor, 0);
        SetUpperTheme1(levelConf.firstColor, levelConf.firstChicken);
        SetUpperTheme2(levelConf.secondColor, levelConf.secondChicken);
        SetBackground(levelConf.background);
    }

    void SetBackground(TypeOfBackground back)
    {
        // Each background maps to a fixed sprite under Resources/Pozadine, and any unlisted value
        // keeps the current sprite. Unused assets are unloaded after each swap.
        if (back == TypeOfBackground.Joyland)
        {
            backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz0");
            Resources.UnloadUnusedAssets();
        }
        else if (back == TypeOfBackground.Garden)
        {
            backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz1");
            Resources.UnloadUnusedAssets();
        }
        else if (back == TypeOfBackground.Swamp)
        {
            backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz2");
            Resources.UnloadUnusedAssets();
        }
        else if (back == TypeOfBackground.Undredwater)
        {
            backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz3");
            Resources.UnloadUnusedAssets();
        }
        else if (back == TypeOfBackground.Mars)
        {
            backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz4");
            Resources.UnloadUnusedAssets();
        }
        else if (back == TypeOfBackground.Jungle)
        {
            backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz5");
            Resources.UnloadUnusedAssets();
        }
        else if (back == TypeOfBackground.IceAge)
        {
            backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz6");
            Resources.UnloadUnusedAssets();
        }
        else if (back == TypeOfBackground.SpookyCastle)
        {
            backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz7");
			Resources.UnloadUnusedAssets();
        }
        else if (back == TypeOfBackground.EndlessTheme)
        {
            backMaterial.sprite = Resources.Load<Sprite>("Pozadine/poz8");
            Resources.UnloadUnusedAssets();
        }

    }

    private void SetUpperTheme1(Color color, TypeOfChicken type)
    {

        size1Color1Pool.SetColorOfChildren(color, type);
        size2Color1Pool.SetColorOfChildren(color, type);
        size3Color1Pool.SetColorOfChildren(color, type);
    }

    private void SetUpperTheme2(Color color, TypeOfChicken type)
    {

        size1Color2Pool.SetColorOfChildren(color, type);
        size2Color2Pool.SetColorOfChildren(color, type);
        size3Color2Pool.SetColorOfChildren(color, type);
    }


    /// <summary>
    /// Each levelConfig entry is the length of a run of adjacent ground cells. Runs alternate
    /// color, each run takes its height from the matching levelConfigYpositions entry, and all
    /// cells share one left-to-right slot counter. With the default width of 4.83, the field spans
    /// -2.415 to 2.415 in 12 slots of 0.4025 each.
    /// </summary>
    void SetDownTheme(int[] levelConfig, bool firstColor, int level)
    {

        leftSideX = -widthOfPlayField / 2f;
        rightSideX = -leftSideX;

        ofsetWidth = widthOfPlayField / 12f;

        int br1FieldsOn = 0;
        int br2FieldsOn = 0;
        int positionRightOne = 0;


        // If the run lengths add up to more than 12 cells, the extra cells land past the right
        // edge. More than 12 cells of one color would run past that color's array.
        for (int i = 0; i < levelConfig.Length; i++)
        {
            for (int j = 0; j < levelConfig[i]; j++)
            {

                if (firstColor)
                {


                    // A run of length 1 gets only the left edge shape, because j == 0 is tested
                    // first.
                    if (j == 0) // LEFT EDGE
                    {
                        color1DownObjects[br1FieldsOn].GetComponent<ColorFieldPainting>().SetTheCube("leftEdge");
                    }
                    else if (j == levelConfig[i] - 1) // RIGHT EDGE
                    {

                        color1DownObjects[br1FieldsOn].GetComponent<ColorFieldPainting>().SetTheCube("rightEdge");
                    }
                    else // MIDDLE OF THE CUBE
                    {

                        color1DownObjects[br1FieldsOn].GetComponent<ColorFieldPainting>().SetTheCube("middle");
                    }



                    // Places each cell at its slot centre. For example, config {3, 2} puts the
                    // first color in slots 0 to 2 (x = -2.21375, -1.81125, -1.40875; shaped left,
                    // middle, right) and the second color in slots 3 and 4 (x = -1.00625,
                    // -0.60375; left, right).
                    color1DownObjects[br1FieldsOn].position = new Vector3(leftSideX + ofsetWidth / 2f + ofsetWidth * positionRightOne, levelConf.levelConfigYpositions[i], 0);

                    positionRightOne++;


                    br1FieldsOn++;

                }
                else
                {

                    if (j == 0) // LEFT EDGE
                    {
                        color2DownObjects[br2FieldsOn].GetComponent<ColorFieldPainting>().SetTheCube("leftEdge");
                    }
                    else if (j == levelConfig[i] - 1) // RIGHT EDGE
                    {

                        color2DownObjects[br2FieldsOn].GetComponent<ColorFieldPainting>().SetTheCube("rightEdge");
                    }
                    else // MIDDLE OF THE CUBE
                    {

                        color2DownObjects[br2FieldsOn].GetComponent<ColorFieldPainting>().SetTheCube("middle");
                    }


                    color2DownObjects[br2FieldsOn].position = new Vector3(leftSideX + ofsetWidth / 2f + ofsetWidth * positionRightOne, levelConf.levelConfigYpositions[i], 0);


                    positionRightOne++;


                    br2FieldsOn++;
                }
            }

            // The color flips once per run, so even an empty run of length 0 switches the color of
            // the next run.
            firstColor = !firstColor;
        }



        // Pieces past each color's count are hidden. In the {3, 2} example, pieces 3 to 11 of the
        // first color and 2 to 11 of the second are disabled.
        for (int i = 0; i < 12; i++)
        {

            if (i >= br1FieldsOn)
            {
                color1DownObjects[i].gameObject.SetActive(false);
            }
            else
            {
                color1DownObjects[i].gameObject.SetActive(true);

            }


            if (i >= br2FieldsOn)
            {
                color2DownObjects[i].gameObject.SetActive(false);
            }
            else
            {
                color2DownObjects[i].gameObject.SetActive(true);

            }
        }




    }
}
