/*
 * Shows three randomly picked game icons on buttons, opens a store page for whichever is pressed,
 * and reshuffles them on a repeating timer. ChangeRandomIcons picks three indices into icon and
 * rerolls them until they differ. It then builds the links, applies the sprites, starts the icon
 * animations and schedules itself again through ChangeIconsRandomly. StopChangingIcons ends that
 * loop, and the static instance lets other scripts drive it without a reference.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// One entry per game: packageName completes the store link, and the two sprites become the
/// button's normal and pressed images.
/// </summary>
[System.Serializable]
public class GameIcons
{    

    public string packageName;
    public Sprite IconSprite;
    public Sprite IconSpritePressed;

}
public class AllGameIcons : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if several exist, the last one awakened is the one other scripts reach.
    /// </summary>
    public static AllGameIcons  instance;
    public GameIcons[]          icon;
    public GameObject[]         GameImages;

    /// <summary>
    /// Indices into icon for the first, second and third buttons; ChangeRepeatedValues keeps them
    /// distinct.
    /// </summary>
    int                         game1_Index;    
    int                         game2_Index;
    int                         game3_Index;

    string                      Game1Link;
    string                      Game2Link;
    string                      Game3Link;
    /// <summary>
    /// Seconds of real time between reshuffles; a third of it is how long the change animation flag
    /// stays on.
    /// </summary>
    public float                changeTime;

    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
    }
    public  void                ChangeRandomIcons()
    {
        game1_Index = Random.Range(0, icon.Length);
        game2_Index = Random.Range(0, icon.Length);
        game3_Index = Random.Range(0, icon.Length);

        ChangeRepeatedValues();
        setLinks();
        setImagesIcons();
        AnimationEffect(true);
        StartCoroutine("ChangeIconsRandomly");
    }

    /// <summary>
    /// Waits changeTime unscaled seconds, so a timeScale of zero does not stall it. It then
    /// reshuffles, which starts this coroutine again, and the loop runs until StopChangingIcons.
    /// </summary>
    IEnumerator                 ChangeIconsRandomly()
    {
        yield return new WaitForSecondsRealtime(changeTime);
        ChangeRandomIcons();
    }
    public                      void StopChangingIcons()
    {
        StopCoroutine("ChangeIconsRandomly");
    }

    private                     void AnimationEffect(bool val)
    {
        for(int i = 0; i < GameImages.Length; i++)
        {
            // Only the first three images get the animator flag, one per chosen game.
            if (i < 3)
                if (val)
                    GameImages[i].GetComponent<Animator>().SetBool("IconsChanged", true);
                else
                    GameImages[i].GetComponent<Animator>().SetBool("IconsChanged", false);
        }
        // The flag is cleared later: with changeTime 6 the reset comes after 2 seconds.
        if (val)
            Invoke("StopAnimations", changeTime/3);
    }
    void                        StopAnimations()
    {
        AnimationEffect(false);
    }
    void                        setLinks()
    {
        Game1Link = "https://play.google.com/store/apps/details?id=" + icon[game1_Index].packageName;
        Game2Link = "https://play.google.com/store/apps/details?id=" + icon[game2_Index].packageName;
        Game3Link = "https://play.google.com/store/apps/details?id=" + icon[game3_Index].packageName;
    }
    public                      void setImagesIcons()
    {
        for (int i = 0; i < GameImages.Length; i++)
        {
            // Image 0 uses the first index, image 1 the second, and every later image the third.
            if (i == 0)
            {
                // SpriteState is a struct, so it is copied, changed and assigned back for the
                // button to pick up the new pressed sprite.
                SpriteState new_state = GameImages[i].GetComponent<Button>().spriteState;

                GameImages[i].GetComponent<Image>().sprite = icon[game1_Index].IconSprite;
                new_state.pressedSprite = icon[game1_Index].IconSpritePressed;
                GameImages[i].GetComponent<Button>().spriteState = new_state;
            }
            else if (i == 1)
            {
                SpriteState new_state = GameImages[i].GetComponent<Button>().spriteState;

                GameImages[i].GetComponent<Image>().sprite = icon[game2_Index].IconSprite;
                new_state.pressedSprite = icon[game2_Index].IconSpritePressed;
                GameImages[i].GetComponent<Button>().spriteState = new_state;
            }
            else
            {
                SpriteState new_state = GameImages[i].GetComponent<Button>().spriteState;

                GameImages[i].GetComponent<Image>().sprite = icon[game3_Index].IconSprite;
                new_state.pressedSprite = icon[game3_Index].IconSpritePressed;
                GameImages[i].GetComponent<Button>().spriteState = new_state;
            }

        }
    }
    public                      void Game1()
    {
        Application.OpenURL(Game1Link);
    }
    public                      void Game2()
    {
        Application.OpenURL(Game2Link);
    }
    public                      void Game3()
    {
        Application.OpenURL(Game3Link);
    }
    /// <summary>
    /// Rerolls a clashing index and restarts the whole check after each reroll, so it returns only
    /// once all three indices differ.
    /// </summary>
    public                      void ChangeRepeatedValues()
    {
        if(game2_Index == game1_Index)
        {
            game2_Index = Random.Range(0, icon.Length);
            ChangeRepeatedValues();
        }
        if (game3_Index == game2_Index)
        {
            game3_Index = Random.Range(0, icon.Length);
            ChangeRepeatedValues();
        }
        if (game3_Index == game1_Index)
        {
            game3_Index = Random.Range(0, icon.Length);
            ChangeRepeatedValues();
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
