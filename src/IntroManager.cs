/*
 * Runs the intro. Awake loads three cutscene textures from Resources and, when no "Language"
 * preference is saved, pops up the language panel with a half-second scale-up. The other
 * coroutines are public and are not started in this class, so a caller must start them in order
 * with StartCoroutine. CloseLanguage shrinks the language panel, and BeginCutscene opens the
 * cutscene panel on the first image. Cutscene2 and Cutscene3 each shrink the frame, swap to the
 * next image and grow it back, and LoadGame hides everything and loads the next scene. Each step
 * relies on the scales and images the previous one left, and every caption comes from
 * Localization.instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if several IntroManagers exist, the last one to wake is the one kept.
    /// </summary>
    public static IntroManager instance;
    
    /// <summary>
    /// panels[0] is the language panel and panels[1] the cutscene panel; both are indexed directly,
    /// so the array needs at least two entries.
    /// </summary>
    public GameObject[] panels;
    /// <summary>
    /// Awake replaces whatever the Inspector assigned with a fresh three-slot array, and LoadGame
    /// empties the slots again.
    /// </summary>
    public Texture2D[] images;

    public UITexture textureImage;
    public UILabel story;
    public UILabel loading;
    public Transform imageFrame;
    public Transform storyBG;

    public AudioClip weaponSwoosh;

    public Transform continueLabel;

    /// <summary>
    /// Awake always sets this to true, so storyBG only ever grows to the 450-wide size.
    /// </summary>
    private bool isiPhone5;

    /// <summary>
    /// When ticked, Awake wipes every PlayerPrefs key, including "Language", so the language panel
    /// shows again on the next run.
    /// </summary>
    public bool delete;

    private void Awake()
    {
        //This instance is used to control the Intro part of the game!
        instance = this;
        
        if (delete)
        {
            //Clear Playerprefs so that you can change phone languages!
            PlayerPrefs.DeleteAll();
        }

        isiPhone5 = true;

        images = new Texture2D[3];
        // Resources.Load returns null for a missing path, which would only show up later as a
        // blank image.
        images[0] = (Texture2D)Resources.Load("Cutscene/Image1");
        images[1] = (Texture2D)Resources.Load("Cutscene/Image2");
        images[2] = (Texture2D)Resources.Load("Cutscene/Image3");

        // The language panel only pops up when no language has been saved; otherwise it stays as
        // the scene left it.
        if (!PlayerPrefs.HasKey("Language"))
        {
            StartCoroutine(SetLanguage());
        }
    }

    private IEnumerator SetLanguage()
    {
        yield return new WaitForSeconds(1.0f);

        panels[0].SetActive(true);
        // Starting from zero lets the lerp grow the panel: t/0.5 runs from 0 to just under 1, so
        // at t = 0.25 the scale is 0.5.
        panels[0].transform.localScale = Vector3.zero;
        GetComponent<AudioSource>().PlayOneShot(weaponSwoosh);
        
        for (float t = 0.0f; t < 0.5f; t += Time.deltaTime)
        {
            panels[0].transform.localScale = Vector3.Lerp(Vector3.zero, new Vector3(1, 1, 1), t / 0.5f);
            yield return null;
        }

        // The loop stops before t reaches 0.5, so the exact full scale is set here.
        panels[0].transform.localScale = new Vector3(1, 1, 1);
    }

    public IEnumerator CloseLanguage()
    {
        GetComponent<AudioSource>().PlayOneShot(weaponSwoosh);

        for (float t = 0.0f; t < 0.5f; t += Time.deltaTime)
        {
            // The lerp starts from the current scale rather than a fixed one, so the shrink speeds
            // up; at 10 fps the scale goes 1, 0.8, 0.48, 0.19, 0.04. The panel is deactivated
            // afterwards wherever the scale ends.
            panels[0].transform.localScale = Vector3.Lerp(panels[0].transform.localScale, Vector3.zero, t / 0.5f);
            yield return null;
        }

        panels[0].SetActive(false);
    }

    public IEnumerator BeginCutscene()
    {
        // For any language outside these six, the continue label is moved to (0, -2, -1); the same
        // list is checked again below to lower the story text.
        if (Localization.instance.currentLanguage != "English" && Localization.instance.currentLanguage != "Spanish" && Localization.instance.currentLanguage != "Mexico" && Localization.instance.currentLanguage != "French" && Localization.instance.currentLanguage != "German" && Localization.instance.currentLanguage != "Italian")
        {
            continueLabel.localPosition = new Vector3(0, -2.0f, -1.0f);
        }

        panels[1].SetActive(true);

        storyBG.localScale = Vector3.zero;
        imageFrame.localScale = Vector3.zero;
        // Both labels are cleared so that no old text shows while the frame grows.
        loading.text = null;
        story.text = null;
        textureImage.mainTexture = images[0];

        for (float t = 0.0f; t < 0.5f; t += Time.deltaTime)
        {
            if (!isiPhone5)
            {
                storyBG.localScale = Vector3.Lerp(Vector3.zero, new Vector3(508, 196, 1), t / 0.5f);
            }
            else
            {
                storyBG.localScale = Vector3.Lerp(Vector3.zero, new Vector3(450, 196, 1), t / 0.5f);
            }
            
            // storyBG and imageFrame grow together over the same half second, both from zero.
            imageFrame.localScale = Vector3.Lerp(Vector3.zero, new Vector3(0.8f, 0.8f, 0.8f), t / 0.5f);
            yield return null;
        }

        // The final sizes are snapped exactly, because the loop ends just short of t = 0.5.
        if (!isiPhone5)
        {
            storyBG.localScale = new Vector3(508, 196, 1);
        }
        else
        {
            storyBG.localScale = new Vector3(450, 196, 1);
        }
        
        imageFrame.localScale = new Vector3(0.8f, 0.8f, 0.8f);

        if (Localization.instance.currentLanguage != "English" && Localization.instance.currentLanguage != "Spanish" && Localization.instance.currentLanguage != "Mexico" && Localization.instance.currentLanguage != "French" && Localization.instance.currentLanguage != "German" && Localization.instance.currentLanguage != "Italian")
        {
            // Drops the story label to y = -120 and keeps its x and z.
            story.transform.localPosition = new Vector3(story.transform.localPosition.x, -120.0f, story.transform.localPosition.z);
        }

        // The caption is set only once the grow has finished.
        story.text = Localization.instance.Get("cutscene2");
    }

    /// <summary>
    /// Shrinks the frame from its current size, swaps in images[1], grows it back and shows
    /// "cutscene3"; it expects BeginCutscene to have run.
    /// </summary>
    public IEnumerator Cutscene2()
    {
        story.text = null;

        for (float t = 0.0f; t < 0.5f; t += Time.deltaTime)
        {
            storyBG.localScale = Vector3.Lerp(storyBG.localScale, Vector3.zero, t / 0.5f);
            imageFrame.localScale = Vector3.Lerp(imageFrame.localScale, Vector3.zero, t / 0.5f);
            yield return null;
        }

        // The texture is swapped while the frame is at or near zero scale, so the change is
        // hidden.
        textureImage.mainTexture = images[1];

        for (float t = 0.0f; t < 0.5f; t += Time.deltaTime)
        {
            if (!isiPhone5)
            {
                storyBG.localScale = Vector3.Lerp(Vector3.zero, new Vector3(508, 196, 1), t / 0.5f);
            }
            else
            {
                storyBG.localScale = Vector3.Lerp(Vector3.zero, new Vector3(450, 196, 1), t / 0.5f);
            }
            
            // The frame grows from its current near-zero scale, which gives it an easing curve,
            // while storyBG grows linearly from zero.
            imageFrame.localScale = Vector3.Lerp(imageFrame.localScale, new Vector3(0.8f, 0.8f, 0.8f), t / 0.5f);
            yield return null;
        }

        if (!isiPhone5)
        {
            storyBG.localScale = new Vector3(508, 196, 1);
        }
        else
        {
            storyBG.localScale = new Vector3(450, 196, 1);
        }
        
        imageFrame.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        story.text = Localization.instance.Get("cutscene3");
    }

    /// <summary>
    /// Does the same as Cutscene2 but with images[2] and the "cutscene4" caption.
    /// </summary>
    public IEnumerator Cutscene3()
    {
        story.text = null;

        for (float t = 0.0f; t < 0.5f; t += Time.deltaTime)
        {
            storyBG.localScale = Vector3.Lerp(storyBG.localScale, Vector3.zero, t / 0.5f);
            imageFrame.localScale = Vector3.Lerp(imageFrame.localScale, Vector3.zero, t / 0.5f);
            yield return null;
        }

        textureImage.mainTexture = images[2];

        for (float t = 0.0f; t < 0.5f; t += Time.deltaTime)
        {
            if (!isiPhone5)
            {
                storyBG.localScale = Vector3.Lerp(Vector3.zero, new Vector3(508, 196, 1), t / 0.5f);
            }
            else
            {
                storyBG.localScale = Vector3.Lerp(Vector3.zero, new Vector3(450, 196, 1), t / 0.5f);
            }
            
            imageFrame.localScale = Vector3.Lerp(imageFrame.localScale, new Vector3(0.8f, 0.8f, 0.8f), t / 0.5f);
            yield return null;
        }

        if (!isiPhone5)
        {
            storyBG.localScale = new Vector3(508, 196, 1);
        }
        else
        {
            storyBG.localScale = new Vector3(450, 196, 1);
        }
        
        imageFrame.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        story.text = Localization.instance.Get("cutscene4");
    }

    public IEnumerator LoadGame()
    {
        story.text = null;

        for (float t = 0.0f; t < 0.5f; t += Time.deltaTime)
        {
            storyBG.localScale = Vector3.Lerp(storyBG.localScale, Vector3.zero, t / 0.5f);
            imageFrame.localScale = Vector3.Lerp(imageFrame.localScale, Vector3.zero, t / 0.5f);
            yield return null;
        }

        // Hides the story background and frame for good before the scene change.
        storyBG.gameObject.SetActive(false);
        imageFrame.gameObject.SetActive(false);
        // The texture references are dropped so that this component no longer holds them.
        images[0] = null;
        images[1] = null;
        images[2] = null;

        yield return new WaitForSeconds(1.0f);

        // The "cutscene1" key is shown as the loading caption during the one-second pause.
        loading.text = Localization.instance.Get("cutscene1");

        // Loads the scene at build index 1; the default single mode replaces the current scene.
        SceneManager.LoadScene(1);
    }
}
