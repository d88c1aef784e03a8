/*
 * One button in the level grid. SetupLevelButton stores the button's world and level and compares
 * them with the unlocked world and level in GameSettings. From that it decides whether the level
 * is locked, current or open, and sets the sprite, interactivity and up to three star icons. A
 * click finds the MainMenu in the scene and passes the world and level to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour {

    public Sprite CurrentSprite;
    public Sprite OpenSprite;
    public Sprite LockedSprite;

    public GameObject FirstStar;
    public GameObject SecondStar;
    public GameObject ThirdStar;

    Image image;
    Button button;

    int level;
    int world;

    /// <summary>
    /// The components are fetched here, so SetupLevelButton must only run after this object has
    /// woken.
    /// </summary>
    void Awake()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(onButtonClick);
        image = GetComponent<Image>();
    }

    void onButtonClick()
    {
        // MainMenu is looked up on each click; if none exists, the click does nothing.
        MainMenu mainMenu = FindObjectOfType<MainMenu>();

        if(mainMenu != null)
        {
            mainMenu.OnLevelButton(world, level);
        }
    }

    public void SetupLevelButton(int world, int level)
    {
        this.world = world;
        this.level = level;

        // All stars are hidden first, so locked and current levels show none when a button is set
        // up again.
        FirstStar.SetActive(false);
        SecondStar.SetActive(false);
        ThirdStar.SetActive(false);

        LevelButtonState levelState = GetLevelButtonState();

        if (levelState == LevelButtonState.Locked)
        {
            button.interactable = false;
            image.sprite = LockedSprite;
        }
        else if (levelState == LevelButtonState.Current)
        {
            button.interactable = true;
            image.sprite = CurrentSprite;
        }
        else if (levelState == LevelButtonState.Open)
        {
            int starsCount = GameSettings.GetStarsForLevel(this.world, this.level);
            button.interactable = true;
            image.sprite = OpenSprite;            

            // Open levels always show at least one star, even with 0 saved. A count of 2 shows two
            // stars and 3 shows three; a count above 3 shows two.
            FirstStar.SetActive(true);
            if (starsCount >= 2)
            {
                SecondStar.SetActive(true);
            }

            if (starsCount == 3)
            {
                ThirdStar.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Example with OpenWorlds 2 and OpenLevels 5: every level in world 1 is Open; in world 2,
    /// level 3 is Open, level 5 is Current and level 6 is Locked; world 3 is Locked.
    /// </summary>
    LevelButtonState GetLevelButtonState()
    {
        if(world < GameSettings.OpenWorlds)
        {
            return LevelButtonState.Open;
        }
        else if(world > GameSettings.OpenWorlds)
        {
            return LevelButtonState.Locked;
        }
        else
        {
            if(level < GameSettings.OpenLevels)
            {
                return LevelButtonState.Open;
            }
            else if(level == GameSettings.OpenLevels)
            {
                return LevelButtonState.Current;
            }
            else
            {
                return LevelButtonState.Locked;
            }
        }
    }
}
