/*
 * Drives a level-selection menu with three categories of ten levels each. On Start it either seeds
 * PlayerPrefs from the StaticVariables arrays on a first run or loads the stored arrays back into
 * StaticVariables, then tints, enables and re-sprites category buttons and level tiles from them.
 * StaticVariables.LevelSelectBtnPress and CatergorySelect are shared state: they decide whether
 * the level screen or the category panel pops up, and the back handlers read them later. Popups
 * move by adding a TweenPosition, waiting its duration and destroying it, with chained coroutine
 * delays giving the ordering. Starting a level applies a star gate for levels 3, 5 and 8, then
 * shows the loading screen and loads the GamePlay scene asynchronously.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SelectionScript : MonoBehaviour
{
    /// <summary>
    /// Level tiles per category, indexed 0 to 9; every loop here indexes exactly ten, so each array
    /// needs at least ten entries. Each tile needs at least four children: children 0 to n-1 light
    /// up for n stars and child 3 holds the score label.
    /// </summary>
    public GameObject[] LevelsC1, LevelsC2, LevelsC3;

    /// <summary>
    /// Category two and three buttons, enabled in Start only when PlayerPrefs SecondCategory or
    /// ThirdCategory equals 1.
    /// </summary>
    public GameObject Catergory2, Catergory3;
    public GameObject FAdeObj;
    /// <summary>
    /// Each of these carries an AudioSource; every play in this class is gated on PlayerPrefs
    /// "Sound" being 0, which is also the value GetInt returns when the key was never set.
    /// </summary>
    public GameObject category1Sound, category2Sound, category3Sound, BackBtn, PopupSound, TapSound;
    public Sprite ToyUnlockSprite, CleaningUnlockSprite;

    public GameObject GroceryBtn, ToysBtn, CleaningBtn;

    /// <summary>
    /// Indexed by level index in Start, so it needs ten sprites; LevelsClear replaces it on any
    /// tile whose score is positive, because the score pass runs after the unlock pass.
    /// </summary>
    public Sprite[] LevelsUnlock;
    public Sprite LevelsClear;

    public GameObject categoryObj;
    /// <summary>
    /// Particles is moved per category in CategorySelection, and LevelScreenPar per level in
    /// setParticlePosition, before each is played.
    /// </summary>
    public GameObject LevelScreen, Particles;
    public GameObject LevelScreenPar;

    public GameObject Category1, Category2, Category3;

    public GameObject LoadingScreen;

    /// <summary>
    /// Frame counter for loadingAnim2; it starts at 0 and the first tick makes it 1.
    /// </summary>
    private int loadingAnimNo2;
    public GameObject loadingChar2;

    /// <summary>
    /// Frame counter for loadingAnim, stepped the same way as loadingAnimNo2 but over a longer
    /// range.
    /// </summary>
    private int loadingAnimNo;
    public GameObject loadingChar;

    /// <summary>
    /// StarsText shows how many more stars a gated level needs.
    /// </summary>
    public GameObject NotEnoughtStarsPopup, StarsText;

    //Level Scroller

    private bool PlayForward2 = true;

    /// <summary>
    /// x is the page offset of Scroller1, kept between 0 and 3 by hiding the next and back buttons
    /// at the ends; x2 and x3 do the same for the other scrollers.
    /// </summary>
    public GameObject Scroller1, NextButton1, BackButton1;
    private int x;

    public GameObject Scroller2, NextButton2, BackButton2;
    private int x2;

    public GameObject Scroller3, NextButton3, BackButton3;
    private int x3;

    /// <summary>
    /// Direction flags for the two ping-pong loading animations; true means the frame number is
    /// counting up.
    /// </summary>
    private bool PlayForward = true;
    /// <summary>
    /// Runs once when the scene starts: restores or seeds progress, paints the tiles, then pops up
    /// either the level screen or the category panel.
    /// </summary>
    void Start()
    {

        // Starts the fade object's open/close tween before anything else is shown.
        FAdeObj.GetComponent<EasyTween>().OpenCloseObjectAnimation();
        FlurryAnalyticsCheck.StartFlurry("SelectionNew");

        // GetInt returns 0 for a missing key, so a fresh install takes this branch once. Either
        // way StaticVariables ends up holding the arrays all later code reads. The key strings are
        // used exactly as spelled, so renaming one would stop saved progress from being found.
        if (PlayerPrefs.GetInt("FirstTimeRun") == 0)
        {
            PlayerPrefs.SetInt("FirstTimeRun", 1);

            // Writes the default arrays held in StaticVariables so that the else branch finds them
            // on later runs.
            PlayerPrefsX.SetIntArray("Catergory1", StaticVariables.CategoryArray1);
            PlayerPrefsX.SetIntArray("Catergory2", StaticVariables.CategoryArray2);
            PlayerPrefsX.SetIntArray("Catergory3", StaticVariables.CategoryArray3);

            PlayerPrefsX.SetIntArray("Catergory1Unlock", StaticVariables.Category1Unlock);
            PlayerPrefsX.SetIntArray("Catergory2Unlock", StaticVariables.Category2Unlock);
            PlayerPrefsX.SetIntArray("Catergory3Unlock", StaticVariables.Category3Unlock);

            PlayerPrefsX.SetIntArray("ScoreCatergory1", StaticVariables.ScoreArrayCategory1);
            PlayerPrefsX.SetIntArray("ScoreCatergory2", StaticVariables.ScoreArrayCategory2);
            PlayerPrefsX.SetIntArray("ScoreCatergory3", StaticVariables.ScoreArrayCategory3);
        }
        else
        {
            // Replaces the in-memory defaults with the saved progress.
            StaticVariables.CategoryArray1 = PlayerPrefsX.GetIntArray("Catergory1");
            StaticVariables.CategoryArray2 = PlayerPrefsX.GetIntArray("Catergory2");
            StaticVariables.CategoryArray3 = PlayerPrefsX.GetIntArray("Catergory3");

            StaticVariables.Category1Unlock = PlayerPrefsX.GetIntArray("Catergory1Unlock");
            StaticVariables.Category2Unlock = PlayerPrefsX.GetIntArray("Catergory2Unlock");
            StaticVariables.Category3Unlock = PlayerPrefsX.GetIntArray("Catergory3Unlock");

            StaticVariables.ScoreArrayCategory1 = PlayerPrefsX.GetIntArray("ScoreCatergory1");
            StaticVariables.ScoreArrayCategory2 = PlayerPrefsX.GetIntArray("ScoreCatergory2");
            StaticVariables.ScoreArrayCategory3 = PlayerPrefsX.GetIntArray("ScoreCatergory3");

        }
        //Check Catergory Unlock
        if (PlayerPrefs.GetInt("SecondCategory") == 1)
        {
            // A fully opaque white tint shows the sprite in its own colours, replacing whatever
            // locked tint the scene gives the button.
            Catergory2.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            Catergory2.GetComponent<Button>().interactable = true;
            Catergory2.GetComponent<Image>().sprite = ToyUnlockSprite;
        }

        if (PlayerPrefs.GetInt("ThirdCategory") == 1)
        {
            Catergory3.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            Catergory3.GetComponent<Button>().interactable = true;
            Catergory3.GetComponent<Image>().sprite = CleaningUnlockSprite;
        }

        //Check Levels Unlock
        for (int x = 0; x < 10; x++)
        {
            // Only the value 1 counts as unlocked; any other value leaves the tile as the scene
            // sets it up.
            if (StaticVariables.Category1Unlock[x] == 1)
            {
                LevelsC1[x].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                LevelsC1[x].GetComponent<Button>().interactable = true;
                LevelsC1[x].GetComponent<Image>().sprite = LevelsUnlock[x];
            }
        }

        for (int x = 0; x < 10; x++)
        {
            if (StaticVariables.Category2Unlock[x] == 1)
            {
                LevelsC2[x].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                LevelsC2[x].GetComponent<Button>().interactable = true;
                LevelsC2[x].GetComponent<Image>().sprite = LevelsUnlock[x];
            }
        }

        for (int x = 0; x < 10; x++)
        {
            if (StaticVariables.Category3Unlock[x] == 1)
            {
                LevelsC3[x].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                LevelsC3[x].GetComponent<Button>().interactable = true;
                LevelsC3[x].GetComponent<Image>().sprite = LevelsUnlock[x];
            }
        }



        //Check Levels Scores

        for (int x = 0; x < 10; x++)
        {
            // Example: a stored score of 250 sets the clear sprite, activates child 3 and writes
            // "250" into its first child's Text. A score of 0 leaves the tile untouched.
            if (StaticVariables.ScoreArrayCategory1[x] > 0)
            {
                LevelsC1[x].GetComponent<Image>().sprite = LevelsClear;
                LevelsC1[x].transform.GetChild(3).gameObject.SetActive(true);
                LevelsC1[x].transform.GetChild(3).GetChild(0).GetComponent<Text>().text = StaticVariables.ScoreArrayCategory1[x].ToString();
            }

            if (StaticVariables.ScoreArrayCategory2[x] > 0)
            {
                LevelsC2[x].GetComponent<Image>().sprite = LevelsClear;
                LevelsC2[x].transform.GetChild(3).gameObject.SetActive(true);
                LevelsC2[x].transform.GetChild(3).GetChild(0).GetComponent<Text>().text = StaticVariables.ScoreArrayCategory2[x].ToString();
            }

            if (StaticVariables.ScoreArrayCategory3[x] > 0)
            {
                LevelsC3[x].GetComponent<Image>().sprite = LevelsClear;
                LevelsC3[x].transform.GetChild(3).gameObject.SetActive(true);
                LevelsC3[x].transform.GetChild(3).GetChild(0).GetComponent<Text>().text = StaticVariables.ScoreArrayCategory3[x].ToString();
            }

            // Example: CategoryArray1[2] = 2 activates children 0 and 1 of tile 2. Children are
            // only switched on here, never off, so unearned stars depend on starting inactive in
            // the scene.
            for (int y = 0; y < StaticVariables.CategoryArray1[x]; y++)
            {
                LevelsC1[x].transform.GetChild(y).gameObject.SetActive(true);
            }

            for (int y = 0; y < StaticVariables.CategoryArray2[x]; y++)
            {
                LevelsC2[x].transform.GetChild(y).gameObject.SetActive(true);
            }

            for (int y = 0; y < StaticVariables.CategoryArray3[x]; y++)
            {
                LevelsC3[x].transform.GetChild(y).gameObject.SetActive(true);
            }
        }


        // CategorySelection sets this flag, so when it is true the scene reopens straight onto
        // that category's level screen instead of the category panel.
        if (StaticVariables.LevelSelectBtnPress == true)
        {
            LevelScreen.SetActive(true);
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                PopupSound.GetComponent<AudioSource>().Play();
            }

            // PopupAnimation waits 0.5s before moving, so the sound plays ahead of the motion.
            StartCoroutine(PopupAnimation(LevelScreen));

            // A CatergorySelect outside 1 to 3 activates the level screen but no category
            // container and no tiles.
            if (StaticVariables.CatergorySelect == 1)
            {
                Category1.SetActive(true);

                for (int x = 0; x < 10; x++)
                {
                    LevelsC1[x].gameObject.SetActive(true);
                }
            }
            else if (StaticVariables.CatergorySelect == 2)
            {
                Category2.SetActive(true);

                for (int x = 0; x < 10; x++)
                {
                    LevelsC2[x].gameObject.SetActive(true);
                }
            }
            else if (StaticVariables.CatergorySelect == 3)
            {
                Category3.SetActive(true);

                for (int x = 0; x < 10; x++)
                {
                    LevelsC3[x].gameObject.SetActive(true);
                }
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                PopupSound.GetComponent<AudioSource>().Play();
            }

            StartCoroutine(PopupAnimation(categoryObj));
        }
    }

    /// <summary>
    /// After 1s it nudges the object up to y 20 over 0.1s, then drops it to y -800 over 0.4s, about
    /// 1.52s in total. BackButton and LevelBack time OpenCatergoryInActive (1.6s) to finish after
    /// this.
    /// </summary>
    IEnumerator PopupReverseAnimation(GameObject image)
    {

        yield return new WaitForSeconds(1f);

        image.AddComponent<TweenPosition>();
        // Reading the current local position makes the tween start from wherever the object sits,
        // even mid-move.
        image.GetComponent<TweenPosition>().from = image.transform.localPosition;
        image.GetComponent<TweenPosition>().to = new Vector3(0, 20, 0);
        image.GetComponent<TweenPosition>().duration = 0.1f;
        image.GetComponent<TweenPosition>().enabled = true;

        yield return new WaitForSeconds(0.1f);

        // Destroy takes effect at the end of the frame; the short wait that follows lets the old
        // tween go before a new one is added, so GetComponent returns the fresh component.
        Destroy(image.GetComponent<TweenPosition>());

        yield return new WaitForSeconds(0.02f);

        image.AddComponent<TweenPosition>();
        image.GetComponent<TweenPosition>().from = image.transform.localPosition;
        image.GetComponent<TweenPosition>().to = new Vector3(0, -800, 0);
        image.GetComponent<TweenPosition>().duration = 0.4f;
        image.GetComponent<TweenPosition>().enabled = true;

        yield return new WaitForSeconds(0.4f);

        Destroy(image.GetComponent<TweenPosition>());

    }

    /// <summary>
    /// After 0.5s it raises the object to y 20 over 0.3s, then settles it to y 0 over 0.1s, giving
    /// a small overshoot; about 0.92s in total.
    /// </summary>
    IEnumerator PopupAnimation(GameObject image)
    {
        yield return new WaitForSeconds(0.5f);

        image.AddComponent<TweenPosition>();
        image.GetComponent<TweenPosition>().from = image.transform.localPosition;
        image.GetComponent<TweenPosition>().to = new Vector3(0, 20, 0);
        image.GetComponent<TweenPosition>().duration = 0.3f;
        image.GetComponent<TweenPosition>().enabled = true;

        yield return new WaitForSeconds(0.3f);

        // Removed before the second tween is added so that only one TweenPosition exists and the
        // GetComponent calls below configure the new one.
        Destroy(image.GetComponent<TweenPosition>());

        yield return new WaitForSeconds(0.02f);

        image.AddComponent<TweenPosition>();
        image.GetComponent<TweenPosition>().from = image.transform.localPosition;
        image.GetComponent<TweenPosition>().to = new Vector3(0, 0, 0);
        image.GetComponent<TweenPosition>().duration = 0.1f;
        image.GetComponent<TweenPosition>().enabled = true;

        yield return new WaitForSeconds(0.1f);

        Destroy(image.GetComponent<TweenPosition>());


    }


    void Update()
    {

    }

    //Catergory Selection

    public void CategorySelection(int Category)
    {
        // Setting both statics here means that if this scene is loaded again, Start reopens this
        // category's level screen.
        StaticVariables.CatergorySelect = Category;
        StaticVariables.LevelSelectBtnPress = true;

        if (Category == 1)
        {
            // Particles sit at x -250, 0 or 250 for categories 1, 2 or 3, all at y -70.
            Particles.GetComponent<RectTransform>().anchoredPosition = new Vector2(-250f, -70f);
            // Disabled now and re-enabled by ClickEnable after 1s, which blocks repeated taps
            // while the panels animate.
            GroceryBtn.GetComponent<Button>().interactable = false;
            Category1.SetActive(true);
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                category1Sound.GetComponent<AudioSource>().Play();
            }

            // Runs once per category because the flag is stored. Category 1 also sets TotalCoins
            // to 50; each category sets its own Bags, Robot and Candy counts to 5, 1 and 1.
            if (PlayerPrefs.GetInt("FirstTimeCategory1") == 0)
            {
                PlayerPrefs.SetInt("FirstTimeCategory1", 1);
                PlayerPrefs.SetInt("TotalCoins", 50);
                PlayerPrefs.SetInt("Bags1", 5);
                PlayerPrefs.SetInt("Robot1", 1);
                PlayerPrefs.SetInt("Candy1", 1);
            }
            StartCoroutine(ClickEnable(GroceryBtn));
        }
        else if (Category == 2)
        {
            Particles.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -70f);
            ToysBtn.GetComponent<Button>().interactable = false;
            Category2.SetActive(true);
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                category2Sound.GetComponent<AudioSource>().Play();
            }
            if (PlayerPrefs.GetInt("FirstTimeCategory2") == 0)
            {
                PlayerPrefs.SetInt("FirstTimeCategory2", 1);
                PlayerPrefs.SetInt("Bags2", 5);
                PlayerPrefs.SetInt("Robot2", 1);
                PlayerPrefs.SetInt("Candy2", 1);
            }
            StartCoroutine(ClickEnable(ToysBtn));
        }
        else if (Category == 3)
        {
            Particles.GetComponent<RectTransform>().anchoredPosition = new Vector2(250f, -70f);
            CleaningBtn.GetComponent<Button>().interactable = false;
            Category3.SetActive(true);
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                category3Sound.GetComponent<AudioSource>().Play();
            }
            if (PlayerPrefs.GetInt("FirstTimeCategory3") == 0)
            {
                PlayerPrefs.SetInt("FirstTimeCategory3", 1);
                PlayerPrefs.SetInt("Bags3", 5);
                PlayerPrefs.SetInt("Robot3", 1);
                PlayerPrefs.SetInt("Candy3", 1);
            }
            StartCoroutine(ClickEnable(CleaningBtn));
        }
        // The burst plays even for a category value outside 1 to 3, where Particles keeps its
        // previous position.
        Particles.GetComponent<ParticleSystem>().Play();


        // Order matters: the level screen is activated first, the category panel starts its
        // 1s-delayed drop, and BackAnim raises the level screen after 1s plus PopupAnimation's
        // 0.5s delay.
        LevelScreen.SetActive(true);
        StartCoroutine(PopupReverseAnimation(categoryObj));
        StartCoroutine(BackAnim(LevelScreen));

        // With a category outside 1 to 3 no tiles are shown, but both statics are still set and
        // LevelScreen is still active.
        if (StaticVariables.CatergorySelect == 1)
        {
            for (int x = 0; x < 10; x++)
            {
                LevelsC1[x].gameObject.SetActive(true);
            }
        }
        else if (StaticVariables.CatergorySelect == 2)
        {
            for (int x = 0; x < 10; x++)
            {
                LevelsC2[x].gameObject.SetActive(true);
            }
        }
        else if (StaticVariables.CatergorySelect == 3)
        {
            for (int x = 0; x < 10; x++)
            {
                LevelsC3[x].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Re-enables the given button's Button component 1s after it was disabled.
    /// </summary>
    IEnumerator ClickEnable(GameObject obj)
    {
        yield return new WaitForSeconds(1f);
        obj.GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// After 1s it plays the popup sound and starts PopupAnimation on LevelScreen, so the level
    /// screen starts rising about 1.5s after the call.
    /// </summary>
    IEnumerator BackAnim(GameObject image)
    {
        yield return new WaitForSeconds(1f);

        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            PopupSound.GetComponent<AudioSource>().Play();
        }

        StartCoroutine(PopupAnimation(LevelScreen));
    }

    /// <summary>
    /// After 1s it pops up categoryObj. One second later it hides all three category containers, by
    /// which time the level screen's roughly 1.52s drop has finished.
    /// </summary>
    IEnumerator BackAnim2(GameObject image)
    {
        yield return new WaitForSeconds(1f);

        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            PopupSound.GetComponent<AudioSource>().Play();
        }

        StartCoroutine(PopupAnimation(categoryObj));

        yield return new WaitForSeconds(1f);

        Category1.SetActive(false);
        Category2.SetActive(false);
        Category3.SetActive(false);
    }

    /// <summary>
    /// Switches screens at once with no animation, hiding only the tiles of the current category.
    /// LevelSelectBtnPress is left unchanged.
    /// </summary>
    public void LevelScreenBack()
    {
        if (StaticVariables.CatergorySelect == 1)
        {
            for (int x = 0; x < 10; x++)
            {
                LevelsC1[x].gameObject.SetActive(false);
            }
        }
        else if (StaticVariables.CatergorySelect == 2)
        {
            for (int x = 0; x < 10; x++)
            {
                LevelsC2[x].gameObject.SetActive(false);
            }
        }
        else if (StaticVariables.CatergorySelect == 3)
        {
            for (int x = 0; x < 10; x++)
            {
                LevelsC3[x].gameObject.SetActive(false);
            }
        }

        LevelScreen.SetActive(false);
        categoryObj.SetActive(true);
    }

    /// <summary>
    /// Back has two levels: from the level screen it animates back to the categories; from the
    /// categories it leaves for the Splash scene.
    /// </summary>
    public void BackButton(GameObject obj)
    {
        //Disable Touch
        obj.GetComponent<Button>().interactable = false;
        StartCoroutine(ClickEnable(obj.gameObject));

        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            BackBtn.GetComponent<AudioSource>().Play();
        }

        // The flag is cleared first so that the next back tap takes the scene-exit branch.
        if (StaticVariables.LevelSelectBtnPress == true)
        {
            StaticVariables.LevelSelectBtnPress = false;
            StartCoroutine(PopupReverseAnimation(LevelScreen));
            // OpenCatergoryInActive hides the tiles at 1.6s, after the level screen's 1.52s drop,
            // so the tiles do not vanish mid-slide.
            StartCoroutine("OpenCatergoryInActive", categoryObj);
            StartCoroutine(BackAnim2(categoryObj));
        }
        else
        {
            // The loading screen is shown at once, while LoadSplashScene waits 1.5s before
            // loading.
            LoadingScreen.SetActive(true);
            StartCoroutine(LoadSplashScene());
            FlurryAnalyticsCheck.EndSessionFlurry();
        }
    }

    /// <summary>
    /// Leaves for Splash whatever the state of LevelSelectBtnPress, with no sound or tap lock.
    /// </summary>
    public void CategoryBack(GameObject obj)
    {
        LoadingScreen.SetActive(true);
        StartCoroutine(LoadSplashScene());
        FlurryAnalyticsCheck.EndSessionFlurry();
    }

    /// <summary>
    /// Same return path as BackButton's level-screen branch, without the click sound or the button
    /// lock.
    /// </summary>
    public void LevelBack(GameObject obj)
    {
        StaticVariables.LevelSelectBtnPress = false;
        StartCoroutine(PopupReverseAnimation(LevelScreen));
        StartCoroutine("OpenCatergoryInActive", categoryObj);
        StartCoroutine(BackAnim2(categoryObj));
    }

    /// <summary>
    /// Starts both loading animations ticking every 0.1s, waits 1.5s so the loading screen is seen,
    /// then loads Splash asynchronously. The loop keeps the coroutine alive until the load reports
    /// done.
    /// </summary>
    IEnumerator LoadSplashScene()
    {
        InvokeRepeating("loadingAnim", 0.1f, 0.1f);
        InvokeRepeating("loadingAnim2", 0.1f, 0.1f);

        yield return new WaitForSeconds(1.5f);

        FlurryAnalyticsCheck.EndSessionFlurry();

        AsyncOperation async = Application.LoadLevelAsync("Splash");

        while (!async.isDone)
        {
            yield return null;
        }
    }

    /// <summary>
    /// After 1s, calls FlurryAnalyticsCheck.EndSessionFlurry and loads Splash synchronously.
    /// </summary>
    IEnumerator SplashScreen()
    {
        yield return new WaitForSeconds(1f);
        FlurryAnalyticsCheck.EndSessionFlurry();

        Application.LoadLevel("Splash");
    }

    /// <summary>
    /// Hides the current category's tiles after 1.6s; it reads CatergorySelect only when the wait
    /// ends.
    /// </summary>
    IEnumerator OpenCatergoryInActive()
    {
        yield return new WaitForSeconds(1.6f);

        if (StaticVariables.CatergorySelect == 1)
        {
            for (int x = 0; x < 10; x++)
            {
                LevelsC1[x].gameObject.SetActive(false);
            }
        }
        else if (StaticVariables.CatergorySelect == 2)
        {
            for (int x = 0; x < 10; x++)
            {
                LevelsC2[x].gameObject.SetActive(false);
            }
        }
        else if (StaticVariables.CatergorySelect == 3)
        {
            for (int x = 0; x < 10; x++)
            {
                LevelsC3[x].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Plays the tap sound if sound is on and closes the not-enough-stars popup.
    /// </summary>
    public void CloseButton()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            TapSound.GetComponent<AudioSource>().Play();
        }
        NotEnoughtStarsPopup.SetActive(false);
    }

    //Play Game
    public void GamePlayStart(int Level)
    {
        // Level is 1-based: setParticlePosition maps 1 to 10 and checkStarsFunction sums indices
        // below it. Level 3 needs 4 stars, level 5 needs 9 and level 8 needs 15; every other level
        // loads directly.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            TapSound.GetComponent<AudioSource>().Play();
        }
        // Stored before the checks because checkStarsFunction and setParticlePosition both read
        // it.
        StaticVariables.CurrentLevel = Level;

        if (StaticVariables.CurrentLevel == 3)
        {
            checkStarsFunction(4);
        }
        else if (StaticVariables.CurrentLevel == 5)
        {
            checkStarsFunction(9);
        }
        else if (StaticVariables.CurrentLevel == 8)
        {
            checkStarsFunction(15);
        }
        else
        {
            setParticlePosition();
            StartCoroutine(LoadScene());
        }
    }

    /// <summary>
    /// Waits 0.2s, starts the two loading animations, waits 1.5s more, then loads GamePlay
    /// asynchronously and yields each frame until it is done.
    /// </summary>
    IEnumerator LoadNewScene()
    {

        yield return new WaitForSeconds(0.2f);

        InvokeRepeating("loadingAnim", 0.1f, 0.1f);
        InvokeRepeating("loadingAnim2", 0.1f, 0.1f);
        yield return new WaitForSeconds(1.5f);

        FlurryAnalyticsCheck.EndSessionFlurry();
        AsyncOperation async = Application.LoadLevelAsync("GamePlay");

        while (!async.isDone)
        {
            yield return null;
        }
    }
    /// <summary>
    /// Ping-pongs between frames 1 and 7: 1, 2, ..., 7, 6, ..., 1, 2, and so on. The direction
    /// flips after the sprite for the end frame is loaded.
    /// </summary>
    void loadingAnim2()
    {
        if (PlayForward2)
        {
            loadingAnimNo2++;
        }
        else
        {
            loadingAnimNo2--;
        }

        // Loads the sprite from Resources on every tick using the folder path plus the frame
        // number.
        loadingChar2.GetComponent<Image>().sprite = Resources.Load<Sprite>("loading/char2/" + loadingAnimNo2);

        if (loadingAnimNo2 == 7)
        {
            PlayForward2 = false;
        }
        else if (loadingAnimNo2 == 1)
        {
            PlayForward2 = true;
        }

    }
    /// <summary>
    /// Same ping-pong as loadingAnim2 but over frames 1 to 16, with a "char_" file prefix.
    /// </summary>
    void loadingAnim()
    {
        if (PlayForward)
        {
            loadingAnimNo++;
        }
        else
        {
            loadingAnimNo--;
        }

        loadingChar.GetComponent<Image>().sprite = Resources.Load<Sprite>("loading/char/char_" + loadingAnimNo);

        if (loadingAnimNo == 16)
        {
            PlayForward = false;
        }
        else if (loadingAnimNo == 1)
        {
            PlayForward = true;
        }

    }
    /// <summary>
    /// Three columns at y -15: levels 1, 4, 7 and 10 at x -200, levels 2, 5 and 8 at 0, levels 3, 6
    /// and 9 at 200, i.e. column (level - 1) mod 3. Any other level keeps the previous position but
    /// the burst still plays.
    /// </summary>
    void setParticlePosition()
    {
        if (StaticVariables.CurrentLevel == 1)
        {
            LevelScreenPar.GetComponent<RectTransform>().anchoredPosition = new Vector2(-200f, -15f);
        }
        else if (StaticVariables.CurrentLevel == 2)
        {
            LevelScreenPar.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -15f);
        }
        else if (StaticVariables.CurrentLevel == 3)
        {
            LevelScreenPar.GetComponent<RectTransform>().anchoredPosition = new Vector2(200f, -15f);
        }
        else if (StaticVariables.CurrentLevel == 4)
        {
            LevelScreenPar.GetComponent<RectTransform>().anchoredPosition = new Vector2(-200f, -15f);
        }
        else if (StaticVariables.CurrentLevel == 5)
        {
            LevelScreenPar.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -15f);
        }
        else if (StaticVariables.CurrentLevel == 6)
        {
            LevelScreenPar.GetComponent<RectTransform>().anchoredPosition = new Vector2(200f, -15f);
        }
        else if (StaticVariables.CurrentLevel == 7)
        {
            LevelScreenPar.GetComponent<RectTransform>().anchoredPosition = new Vector2(-200f, -15f);
        }
        else if (StaticVariables.CurrentLevel == 8)
        {
            LevelScreenPar.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -15f);
        }
        else if (StaticVariables.CurrentLevel == 9)
        {
            LevelScreenPar.GetComponent<RectTransform>().anchoredPosition = new Vector2(200f, -15f);
        }
        else if (StaticVariables.CurrentLevel == 10)
        {
            LevelScreenPar.GetComponent<RectTransform>().anchoredPosition = new Vector2(-200f, -15f);
        }

        LevelScreenPar.GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Sums the star counts of array indices 0 to CurrentLevel-1 in the selected category, so the
    /// requested level's own entry is included. Example: level 5 with stars 3, 2, 3, 0, 0 gives 8,
    /// below 9, so the popup shows 1. A category outside 1 to 3 does nothing at all.
    /// </summary>
    void checkStarsFunction(int StarsValue)
    {
        if (StaticVariables.CatergorySelect == 1)
        {
            int stars = 0;

            for (int x = 0; x < StaticVariables.CurrentLevel; x++)
            {
                stars = stars + StaticVariables.CategoryArray1[x];
            }
            if (stars < StarsValue)
            {
                NotEnoughtStarsPopup.SetActive(true);
                // The popup shows the shortfall, which is always positive in this branch.
                StarsText.GetComponent<Text>().text = (StarsValue - stars).ToString();
            }
            else
            {

                // Enough stars: same path as an ungated level.
                setParticlePosition();
                StartCoroutine(LoadScene());
            }


        }
        else if (StaticVariables.CatergorySelect == 2)
        {
            int stars = 0;

            for (int x = 0; x < StaticVariables.CurrentLevel; x++)
            {
                stars = stars + StaticVariables.CategoryArray2[x];
            }

            if (stars < StarsValue)
            {
                NotEnoughtStarsPopup.SetActive(true);
                StarsText.GetComponent<Text>().text = (StarsValue - stars).ToString();
            }
            else
            {

                setParticlePosition();
                StartCoroutine(LoadScene());
            }
        }
        else if (StaticVariables.CatergorySelect == 3)
        {
            int stars = 0;

            for (int x = 0; x < StaticVariables.CurrentLevel; x++)
            {
                stars = stars + StaticVariables.CategoryArray3[x];
            }

            if (stars < StarsValue)
            {
                NotEnoughtStarsPopup.SetActive(true);
                StarsText.GetComponent<Text>().text = (StarsValue - stars).ToString();
            }
            else
            {

                setParticlePosition();
                StartCoroutine(LoadScene());
            }
        }
    }

    //Levels Scene
    public void NextButtonCategory1(GameObject obj)
    {
        // Each tap moves the scroller 600 units left over 0.3s. The next button hides when x
        // reaches 3, and the back button shows once x is above 0. Example: three taps from 0 end
        // 1800 units left of the start.
        x++;

        if (x == 3)
        {
            obj.SetActive(false);
        }

        if (x > 0)
        {
            BackButton1.SetActive(true);
        }

        //Disable Touch
        obj.GetComponent<Button>().interactable = false;
        // ButtonEnable re-enables after 0.3s, the same as the tween time. Since the target is
        // computed from the current position, a tap during a move would leave the scroller offset
        // from its pages.
        StartCoroutine(ButtonEnable(obj.gameObject));

        // The target is relative: the scroller's current local x minus 600.
        iTween.MoveTo(Scroller1.gameObject, iTween.Hash("x", Scroller1.transform.localPosition.x - 600, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
    }

    public void BackButtonCategory1(GameObject obj)
    {
        // Mirrors the next handler: the back button hides at 0, the next button shows again below
        // 3, and the scroller moves 600 units right.
        x--;

        if (x == 0)
        {
            obj.SetActive(false);
        }

        if (x < 3)
        {
            NextButton1.SetActive(true);
        }

        //Disable Touch
        obj.GetComponent<Button>().interactable = false;
        StartCoroutine(ButtonEnable(obj.gameObject));

        iTween.MoveTo(Scroller1.gameObject, iTween.Hash("x", Scroller1.transform.localPosition.x + 600, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
    }

    /// <summary>
    /// Re-enables the button after 0.3s, the same duration as the scroller tweens.
    /// </summary>
    IEnumerator ButtonEnable(GameObject obj)
    {
        yield return new WaitForSeconds(0.3f);
        obj.GetComponent<Button>().interactable = true;
    }

    public void NextButtonCategory2(GameObject obj)
    {
        // Same paging rules as category 1, using x2, Scroller2 and the category 2 buttons.
        x2++;

        if (x2 == 3)
        {
            obj.SetActive(false);
        }

        if (x2 > 0)
        {
            BackButton2.SetActive(true);
        }

        //Disable Touch
        obj.GetComponent<Button>().interactable = false;
        StartCoroutine(ButtonEnable(obj.gameObject));

        iTween.MoveTo(Scroller2.gameObject, iTween.Hash("x", Scroller2.transform.localPosition.x - 600, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
    }

    public void BackButtonCategory2(GameObject obj)
    {
        // Mirror of NextButtonCategory2 for Scroller2.
        x2--;

        if (x2 == 0)
        {
            obj.SetActive(false);
        }

        if (x2 < 3)
        {
            NextButton2.SetActive(true);
        }

        //Disable Touch
        obj.GetComponent<Button>().interactable = false;
        StartCoroutine(ButtonEnable(obj.gameObject));

        iTween.MoveTo(Scroller2.gameObject, iTween.Hash("x", Scroller2.transform.localPosition.x + 600, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
    }

    public void NextButtonCategory3(GameObject obj)
    {
        // Same paging rules as category 1, using x3, Scroller3 and the category 3 buttons.
        x3++;

        if (x3 == 3)
        {
            obj.SetActive(false);
        }

        if (x3 > 0)
        {
            BackButton3.SetActive(true);
        }

        //Disable Touch
        obj.GetComponent<Button>().interactable = false;
        StartCoroutine(ButtonEnable(obj.gameObject));

        iTween.MoveTo(Scroller3.gameObject, iTween.Hash("x", Scroller3.transform.localPosition.x - 600, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
    }

    public void BackButtonCategory3(GameObject obj)
    {
        // Mirror of NextButtonCategory3 for Scroller3.
        x3--;

        if (x3 == 0)
        {
            obj.SetActive(false);
        }

        if (x3 < 3)
        {
            NextButton3.SetActive(true);
        }

        //Disable Touch
        obj.GetComponent<Button>().interactable = false;
        StartCoroutine(ButtonEnable(obj.gameObject));

        iTween.MoveTo(Scroller3.gameObject, iTween.Hash("x", Scroller3.transform.localPosition.x + 600, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));
    }

    /// <summary>
    /// Leaves 1s for the tap sound and particles, then shows the loading screen. LoadNewScene adds
    /// 0.2s plus 1.5s, so GamePlay starts loading about 2.7s after the tap.
    /// </summary>
    IEnumerator LoadScene()
    {
        yield return new WaitForSeconds(1f);

        LoadingScreen.SetActive(true);
        StartCoroutine(LoadNewScene());

        FlurryAnalyticsCheck.EndSessionFlurry();
    }
}
