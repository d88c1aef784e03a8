/*
 * Level-selection panel for one world. The level buttons sit in a holder that pans horizontally
 * across three pages, moveDistance apart. The left and right buttons start a coroutine that slides
 * the holder one page, and the page pointers and arrow buttons are updated to match currentPage.
 * Opening the panel sets up every button for the chosen world and jumps, without animation, to the
 * page with the last played level or the newest open level. isPagesMoving blocks new slides while
 * one is running, until the slide ends or the panel closes.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChooseLevel : MonoBehaviour
{
    /// <summary>
    /// Button i is set up as level i + 1, so the list order in the inspector decides the level
    /// numbers.
    /// </summary>
    public List<LevelButton> LevelButtons;

    public Text TextLevelName;

    public Button ButtonLeft;
    public Button ButtonRight;

    public Image PagePointer1;
    public Image PagePointer2;
    public Image PagePointer3;
    public GameObject LevelsHolder;

    /// <summary>
    /// Pages run from 1 to 3; page n puts the holder at the start x minus (n - 1) * moveDistance.
    /// </summary>
    int currentPage = 1;
    bool isPagesMoving = false;

    float defaultPointerScale = 0.75f;
    float currentPointerScale = 1f;

    float movingTime = 0.5f;
    /// <summary>
    /// Stored reciprocal of movingTime, so the per-frame step is a multiply; with movingTime 0.5 it
    /// is 2.
    /// </summary>
    float inversMovingTime;

    float moveDistance = 2000;

    Vector3 StartLevelHolderPos;

    public void Awake()
    {
        inversMovingTime = 1f / movingTime;
        // Taken once as the page-1 position, and every jump is measured from it, so the holder
        // must be on page 1 when this component wakes.
        StartLevelHolderPos = LevelsHolder.transform.localPosition;
    }
    
    public void OpenChooseLevelPanel(int world)
    {        
        gameObject.SetActive(true);

        string worldString = Localisation.GetString("World");
        TextLevelName.text = worldString + " " + world.ToString();

        for (int i = 0; i < LevelButtons.Count; i++)
        {
            int level = i + 1;
            LevelButtons[i].SetupLevelButton(world, level);
        }

        // ----------- set pointer to current world page ------
        if (GameSettings.cameFromLevel)
        {
            // After returning from a level, the page follows the last played level: 1–10 gives
            // page 1, 11–20 page 2, 21–31 page 3. For example, level 14 puts the holder at start x
            // - 2000. A level above 31 leaves the holder and currentPage as they were.
            if (GameSettings.lastPlayedLevel <= 10)
            {
                LevelsHolder.transform.localPosition = new Vector3(StartLevelHolderPos.x, StartLevelHolderPos.y, StartLevelHolderPos.z);
                currentPage = 1;
                SetCurrentPointer(currentPage);
            }
            else if (GameSettings.lastPlayedLevel <= 20)
            {
                LevelsHolder.transform.localPosition = new Vector3(StartLevelHolderPos.x - moveDistance, StartLevelHolderPos.y, StartLevelHolderPos.z);
                currentPage = 2;
                SetCurrentPointer(currentPage);
            }
            else if (GameSettings.lastPlayedLevel <= GameMainController.LEVELS_IN_WORLD)
            {
                LevelsHolder.transform.localPosition = new Vector3(StartLevelHolderPos.x - moveDistance * 2, StartLevelHolderPos.y, StartLevelHolderPos.z);
                currentPage = 3;
                SetCurrentPointer(currentPage);
            }
        }
        else
        {
            // Only the newest unlocked world opens on the page of its current level; earlier
            // worlds always start on page 1.
            if (world == GameSettings.OpenWorlds)
            {
                if (GameSettings.OpenLevels <= 10)
                {
                    LevelsHolder.transform.localPosition = new Vector3(StartLevelHolderPos.x, StartLevelHolderPos.y, StartLevelHolderPos.z);
                    currentPage = 1;
                    SetCurrentPointer(currentPage);
                }
                else if (GameSettings.OpenLevels <= 20)
                {
                    LevelsHolder.transform.localPosition = new Vector3(StartLevelHolderPos.x - moveDistance, StartLevelHolderPos.y, StartLevelHolderPos.z);
                    currentPage = 2;
                    SetCurrentPointer(currentPage);
                }
                else if (GameSettings.OpenLevels <= GameMainController.LEVELS_IN_WORLD)
                {
                    LevelsHolder.transform.localPosition = new Vector3(StartLevelHolderPos.x - moveDistance * 2, StartLevelHolderPos.y, StartLevelHolderPos.z);
                    currentPage = 3;
                    SetCurrentPointer(currentPage);
                }
            }
            else
            {
                LevelsHolder.transform.localPosition = new Vector3(StartLevelHolderPos.x, StartLevelHolderPos.y, StartLevelHolderPos.z);
                currentPage = 1;
                SetCurrentPointer(currentPage);
            }
        }
    }
    
    public void OnLeftButton()
    {
        // Taps during a slide are ignored, so currentPage and the holder position stay in step.
        if (isPagesMoving)
        {
            return;
        }

        MovePagesLeft();        
    }

    public void OnRigthButton()
    {
        if (isPagesMoving)
        { 
            return;
        }

        MovePagesRigth();        
    }


    /// <summary>
    /// Going left moves the holder toward +x to show lower levels. currentPage and the pointers
    /// change at once, before the slide ends.
    /// </summary>
    void MovePagesLeft()
    {
        if (currentPage == 1)
        {
            return;
        }

        StartCoroutine(SmoothMove(moveDistance));
        currentPage--;

        SetCurrentPointer(currentPage);
    }

    /// <summary>
    /// Going right moves the holder toward -x to show higher levels; page 3 is the last page.
    /// </summary>
    void MovePagesRigth()
    {
        if (currentPage == 3)
        {
            return;
        }

        StartCoroutine(SmoothMove(-moveDistance));
        currentPage++;

        SetCurrentPointer(currentPage);
    }

    IEnumerator SmoothMove(float xDelta)
    {
        isPagesMoving = true;

        // The target is taken from the holder's position when the slide starts, plus xDelta.
        Vector3 endPoint = new Vector3(LevelsHolder.transform.localPosition.x + xDelta
                                      , LevelsHolder.transform.localPosition.y
                                      , LevelsHolder.transform.localPosition.z);

        // The loop ends once the squared distance is at most float.Epsilon. MoveTowards never
        // overshoots, so the holder ends exactly on endPoint.
        float sqrRemainingDistance = (LevelsHolder.transform.localPosition - endPoint).sqrMagnitude;

        while (sqrRemainingDistance > float.Epsilon)
        {
            // The step is moveDistance / movingTime * deltaTime, which is 4000 units per second,
            // so a 2000-unit page slide takes about 0.5 s at any frame rate.
            Vector3 newPosition = Vector3.MoveTowards(LevelsHolder.transform.localPosition, endPoint, moveDistance * Time.deltaTime * inversMovingTime);
            LevelsHolder.transform.localPosition = newPosition;
            sqrRemainingDistance = (LevelsHolder.transform.localPosition - endPoint).sqrMagnitude;
            yield return null;
        }

        isPagesMoving = false;
    }

    // Closing the panel stops a running slide, so its block is lifted here; opening the panel
    // puts the holder back on a whole page.
    void OnDisable()
    {
        isPagesMoving = false;
    }

    /// <summary>
    /// The active page's pointer is drawn at full scale and the others at 0.75. The arrow that
    /// would go past page 1 or 3 is disabled. Values outside 1 to 3 change nothing.
    /// </summary>
    void SetCurrentPointer(int currentPointer)
    {
        switch (currentPointer)
        {
            case 1: PagePointer1.transform.localScale = new Vector3(1, 1, 1) * currentPointerScale;
                PagePointer2.transform.localScale = new Vector3(1, 1, 1) * defaultPointerScale;
                PagePointer3.transform.localScale = new Vector3(1, 1, 1) * defaultPointerScale;

                ButtonLeft.interactable = false;
                ButtonRight.interactable = true;
                break;

            case 2: PagePointer1.transform.localScale = new Vector3(1, 1, 1) * defaultPointerScale;
                PagePointer2.transform.localScale = new Vector3(1, 1, 1) * currentPointerScale;
                PagePointer3.transform.localScale = new Vector3(1, 1, 1) * defaultPointerScale;

                ButtonLeft.interactable = true;
                ButtonRight.interactable = true;
                break;

            case 3: PagePointer1.transform.localScale = new Vector3(1, 1, 1) * defaultPointerScale;
                PagePointer2.transform.localScale = new Vector3(1, 1, 1) * defaultPointerScale;
                PagePointer3.transform.localScale = new Vector3(1, 1, 1) * currentPointerScale;

                ButtonLeft.interactable = true;
                ButtonRight.interactable = false;
                break;
        }
    }
}
