/*
 * Loads a language's key/value strings from a text asset and serves them through Get, and swaps
 * the UI fonts and flag icon to match. A single component is kept alive across scenes: Awake
 * restores the language saved in PlayerPrefs, or falls back to the second entry of languages.
 * Setting currentLanguage finds the asset, parses it with ByteReader.ReadDictionary, and
 * broadcasts OnLocalize to the UI. The LoadFont coroutine unloads the old fonts, loads the
 * language's fonts, then opens the main UI or starts the intro cutscene. Each load of build index
 * 1 runs SceneLoaded, which sets the flag sprite from currentLanguage.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// Localization manager, should be attached alongside UIRoot.
/// </summary>

[AddComponentMenu("NGUI/Internal/Localization")]
public class Localization : MonoBehaviour
{
    /// <summary>
    /// The currentLanguage setter overwrites this with every requested name, even one whose asset
    /// fails to load. The setter itself never reads it.
    /// </summary>
    public string startingLanguage = "Chinese";

    /// <summary>
    /// Replaced on each main-scene load by the icon held by UIManager.instance, so any value
    /// assigned in the Inspector does not last past that point.
    /// </summary>
    public UISprite languageIcon;

    /// <summary>
    /// List of languages supported by this localization file.
    /// </summary>

    public TextAsset[] languages;

	/// <summary>
	/// LoadFont replaces this array. It holds three fonts for the Latin-script languages and one
	/// for Chinese or Japanese, so its length depends on the language.
	/// </summary>
	public UIFont[] fonts;
    /// <summary>
    /// List of loaded keys that can be used in place of any string.
    /// </summary>
    public List<string> keysTitleFont = new List<string>();
    /// <summary>
    /// Both key lists are filled in Start by appending. Entries set in the Inspector come first,
    /// and a key set there and also in Start appears twice.
    /// </summary>
    public List<string> keysMenu = new List<string>();

    // Loaded language
    string mLanguage;

    /// <summary>
    /// Default dictionary -- a collection of [key][value] pairs.
    /// </summary>
    Dictionary<string, string> mDictionary = new Dictionary<string, string>();

    // Localization singleton
    static Localization mInstance;

    /// <summary>
    /// Gives each language name its case number in LoadFont. These names must match the TextAsset
    /// names, because currentLanguage holds asset.name, and also the cases in SceneLoaded. A name
    /// missing here makes LoadFont do nothing.
    /// </summary>
    static Dictionary<string, int> languageIndex = new Dictionary<string, int>(10)
    {
        { "English", 0 },
        { "French", 1 },
        { "German", 2 },
        { "Italian", 3 },
        { "Spanish", 4 },
        { "Mexico", 5 },
        { "Chinese", 6 },
        { "HongKong", 7 },
        { "Taiwan", 8 },
        { "Japanese", 9 },
    };

    /// <summary>
    /// Whether the Localization class is actively serving references.
    /// </summary>

    static public bool isActive { get { return mInstance != null; } }

    /// <summary>
    /// Whether the Localization object has been initialized already.
    /// </summary>

    static public Localization instance
    {
        get
        {
            // A lazy lookup, used by Localize and by any caller that needs a Localization.
            if (mInstance == null)
            {
                // Takes an instance already in a loaded scene before building a new one, so an
                // Inspector-configured component is preferred.
                mInstance = UnityEngine.Object.FindObjectOfType(typeof(Localization)) as Localization;
                if (mInstance == null)
                {
                    // A component made here has no languages or fonts assigned, so currentLanguage
                    // can only find languages through Resources.Load.
                    GameObject go = new GameObject("_Localization");
                    // Matches the DontDestroyOnLoad call in Awake, so the instance lives across
                    // scene loads however it was created.
                    UnityEngine.Object.DontDestroyOnLoad(go);
                    mInstance = go.AddComponent<Localization>();
                }
            }
            return mInstance;
        }
    }// instance

    /// <summary>
    /// Get the language currently used by the Localization class.
    /// </summary>

    public string currentLanguage
    {
        get
        {
            return mLanguage;
        }
        set
        {
            // Setting the current language again does nothing, so it cannot be used to force a
            // reload of the same strings.
            if (mLanguage != value)
            {
                // Set before any load attempt, so it records the request and not the result.
                startingLanguage = value;

                // A null or empty name skips both lookups and goes straight to clearing the
                // dictionary.
                if (!string.IsNullOrEmpty(value))
                {
                    // If we have already loaded this language, no need to do so again
                    if (languages != null)
                    {
                        // The assigned assets are searched first, and the first asset whose name
                        // matches wins. Resources.Load is only the fallback.
                        for (int i = 0, imax = languages.Length; i < imax; ++i)
                        {
                            TextAsset ta = languages[i];

                            // Plain string equality, so the comparison is case-sensitive:
                            // "english" will not match an asset named "English".
                            if (ta != null && ta.name == value)
                            {
                                Load(ta);
                                return;
                            }
                        }
                    }

                    // Try to load the language from file
                    TextAsset asset = Resources.Load(value, typeof(TextAsset)) as TextAsset;

                    // Resources.Load looks for a TextAsset at a Resources path equal to the
                    // language name, so the file must sit at the root of a Resources folder.
                    if (asset != null)
                    {
                        Load(asset);
                        return;
                    }
                }

                // Clear the dictionary of all the values
                mDictionary.Clear();
                // mLanguage is left as it was. For example, with English loaded, setting "Klingon"
                // finds no asset, empties the dictionary so Get returns keys unchanged, keeps
                // currentLanguage as "English", and removes the saved choice.
                PlayerPrefs.DeleteKey("Language");
            }
        }
    }// currentLanguage

    void Awake()
    {
        // Only the first instance registers itself and subscribes to sceneLoaded. Any later
        // instance destroys its whole GameObject.
        if (mInstance == null)
        {
            mInstance = this;
            DontDestroyOnLoad(gameObject);
            bool saved = PlayerPrefs.HasKey("Language");
            if (saved)
            {
                // The setter loads the strings. If the saved name no longer loads, mLanguage stays
                // null at this point, and the fallback below applies.
                currentLanguage = PlayerPrefs.GetString("Language");

                // LoadFont receives mLanguage, not the saved string. After a failed load it gets
                // null and ends without opening any UI.
                StartCoroutine(LoadFont(currentLanguage));
            }

            // Reads index 1, so the fallback needs at least two assigned languages. With one or
            // none, the game starts with an empty dictionary.
            if (string.IsNullOrEmpty(mLanguage) && languages != null && languages.Length > 1)
            {
                currentLanguage = languages[1].name; //Chinese
                // The intro shows no picker for a saved language, so the fallback opens the
                // screens itself.
                if (saved)
                    StartCoroutine(LoadFont(currentLanguage));
            }
            // Subscribed only by the surviving instance, so SceneLoaded runs once per scene load.
            SceneManager.sceneLoaded += this.SceneLoaded;
        }
        else Destroy(gameObject);
    }// Awake

	void Start() {
		// Keys are appended in this fixed order after any Inspector entries.
		string[] s = new string[] { "intro2", "intro3", "menu1", "menu3", "menu13", 
			"challenge3", "challenge7", "challenge9", "challenge11", "challenge13", 
			"challenge15", "challenge17",
			"challenge19", "challenge21", "challenge23", "challenge25", "challenge27", 
			"challenge29", "challenge31",
			"challenge33", "challenge35", "challenge37", "challenge39",
			"ability1", "ability3", "ability5", "ability7", "ability9", "ability11", "store0", "char0",
			"challenge0", "ability0", "armor0", "armor14", "weapon0", "stat12", "option1",
			"credit0", "go2", "go9", "go10", "go20", "go21", "go23", "tutorial8", "tutorial10",
			"pause7", "pause10", "pause11", "pause12", "pause13",
			"tournament1"};
		keysTitleFont.AddRange (s);
		string[] s2 = new string[] { "menu4", "menu5", "menu6", "menu7", "menu8", "menu9", "menu10", "menu11", "menu12", "menu14", "menu15",
			"armor2", "armor3", "weapon7", "weapon8", "stat1", "stat5", 
			"go1", "go3", "go6", "go7" };
		keysMenu.AddRange (s2);
	}
      
    private void SceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // Tests the active scene's build index rather than the scene passed in, which can differ
        // when scenes load additively.
        if (SceneManager.GetActiveScene().buildIndex == 1) //MainScene
        {
            // Fetched again on each main-scene load rather than cached, because the reference
            // comes from UIManager.instance.
            languageIcon = UIManager.instance.languageIcon;
            // A null or unlisted language matches no case and leaves the sprite unchanged.
            switch (currentLanguage)
            {
                case "English":
                    languageIcon.spriteName = "united_states_of_america_square_icon_64";
                    break;
                case "Chinese":
                    languageIcon.spriteName = "china_square_icon_64";
                    break;
                case "HongKong":
                    languageIcon.spriteName = "hong_kong_square_icon_64";
                    break;
                case "Taiwan":
                    languageIcon.spriteName = "republic_of_china_square_icon_64";
                    break;
                case "Spanish":
                    languageIcon.spriteName = "spain_square_icon_64";
                    break;
                case "Mexico":
                    languageIcon.spriteName = "mexico_square_icon_64";
                    break;
                case "Japanese":
                    languageIcon.spriteName = "japan_square_icon_64";
                    break;
                case "French":
                    languageIcon.spriteName = "france_square_icon_64";
                    break;
                case "German":
                    languageIcon.spriteName = "germany_square_icon_64";
                    break;
                case "Italian":
                    languageIcon.spriteName = "italy_square_icon_64";
                    break;
            }
        }
    }

    /// <summary>
    /// Restores the singleton after it was cleared, but never replaces an instance that is already
    /// set.
    /// </summary>
    void OnEnable() { if (mInstance == null) mInstance = this; }// OnEnable

    /// <summary>
    /// Only the registered instance clears the reference, so destroying a duplicate leaves the
    /// singleton intact.
    /// </summary>
    void OnDestroy() { if (mInstance == this) mInstance = null; }// OnDestroy

    /// <summary>
    /// Load localization data from the specified asset.
    /// </summary>

    void Load(TextAsset asset)
    {
        // The asset name becomes the language identity that LoadFont, SceneLoaded and the setter's
        // equality check all compare against.
        mLanguage = asset.name;
        ByteReader reader = new ByteReader(asset);
        // Replaces the whole table rather than merging, so keys missing from the new file vanish.
        // A key repeated in the file keeps its last value.
        mDictionary = reader.ReadDictionary();
        // Sent after the dictionary is swapped, so receivers that call Get already see the new
        // strings.
        UIRoot.Broadcast("OnLocalize", this);
    }// Load

    /// <summary>
    /// Localize the specified value.
    /// </summary>
    public string Get(string key)
    {
        string val;

        // A " Mobile" variant wins when present. For example, Get("menu4") returns the "menu4
        // Mobile" entry if the file has one, and otherwise the "menu4" entry.
        if (mDictionary.TryGetValue(key + " Mobile", out val))
        {
            return val;
        }
        // A missing key comes back as itself, so untranslated text shows the raw key instead of
        // null.
        return mDictionary.TryGetValue(key, out val) ? val : key;
    }// Get

    /// <summary>
    /// Localize the specified value.
    /// </summary>

    static public string Localize(string key) { return instance != null ? instance.Get(key) : key; }
    public IEnumerator LoadFont(string language)
    {
        // Must be run with StartCoroutine. A null language ends at once, without opening the main
        // UI or starting the cutscene.
        if (language != null)
        {
            int index;

            // An unknown name also ends silently, with the same lack of UI follow-up.
            if (languageIndex.TryGetValue(language, out index))
            {
                // A component made at runtime has no fonts yet.
                if (fonts == null || fonts.Length == 0)
                    fonts = new UIFont[1];
                // Cases 0 to 5 load the same three Latin fonts. Cases 6 to 9 each load one
                // script-specific font into a one-slot array.
                switch (index)
                {
                    case 0: //English
                        // References are dropped first so UnloadUnusedAssets can free the previous
                        // fonts. The length checks avoid indexing past a one-slot array.
                        fonts[0] = null;
                        if (fonts.Length >= 2)
                            fonts[1] = null;
                        if (fonts.Length >= 3)
                            fonts[2] = null;
                        Resources.UnloadUnusedAssets();

                        // Yielding on the returned operation resumes the coroutine only after
                        // unloading finishes, so new fonts load after the old ones are gone.
                        yield return Resources.UnloadUnusedAssets();

                        // Slot order is Clean, Title, Game. Code that reads fonts by index relies
                        // on this order.
                        fonts = new UIFont[3];
                        fonts[0] = Resources.Load("Fonts/RQ_Clean", typeof(UIFont)) as UIFont;
                        fonts[1] = Resources.Load("Fonts/RQ_Title", typeof(UIFont)) as UIFont;
                        fonts[2] = Resources.Load("Fonts/RQ_Game", typeof(UIFont)) as UIFont;

                        // Build index 1 is the main scene. Any other scene waits one second and
                        // then starts BeginCutscene.
                        if (SceneManager.GetActiveScene().buildIndex == 1) //MainScene
                        {
                            UIManager.instance.EnableMainUI();
                        }
                        else
                        {
                            yield return new WaitForSeconds(1);
                            // The coroutine is started by its string name, so renaming
                            // BeginCutscene in IntroManager breaks this call without any compile
                            // error.
                            IntroManager.instance.StartCoroutine("BeginCutscene");
                        }

                        break;
                    // Same steps and fonts as English.
                    case 1: //French
                        fonts[0] = null;
                        if (fonts.Length >= 2)
                            fonts[1] = null;
                        if (fonts.Length >= 3)
                            fonts[2] = null;
                        Resources.UnloadUnusedAssets();

                        yield return Resources.UnloadUnusedAssets();

                        fonts = new UIFont[3];
                        fonts[0] = Resources.Load("Fonts/RQ_Clean", typeof(UIFont)) as UIFont;
                        fonts[1] = Resources.Load("Fonts/RQ_Title", typeof(UIFont)) as UIFont;
                        fonts[2] = Resources.Load("Fonts/RQ_Game", typeof(UIFont)) as UIFont;

                        if (SceneManager.GetActiveScene().buildIndex == 1) //MainScene
                        {
                            UIManager.instance.EnableMainUI();
                        }
                        else
                        {
                            yield return new WaitForSeconds(1);
                            IntroManager.instance.StartCoroutine("BeginCutscene");
                        }

                        break;
                    case 2: //German
                        fonts[0] = null;
                        if (fonts.Length >= 2)
                            fonts[1] = null;
                        if (fonts.Length >= 3)
                            fonts[2] = null;
                        Resources.UnloadUnusedAssets();

                        yield return Resources.UnloadUnusedAssets();

                        fonts = new UIFont[3];
                        fonts[0] = Resources.Load("Fonts/RQ_Clean", typeof(UIFont)) as UIFont;
                        fonts[1] = Resources.Load("Fonts/RQ_Title", typeof(UIFont)) as UIFont;
                        fonts[2] = Resources.Load("Fonts/RQ_Game", typeof(UIFont)) as UIFont;

                        if (SceneManager.GetActiveScene().buildIndex == 1) //MainScene
                        {
                            UIManager.instance.EnableMainUI();
                        }
                        else
                        {
                            yield return new WaitForSeconds(1);
                            IntroManager.instance.StartCoroutine("BeginCutscene");
                        }

                        break;
                    case 3: //Italian
                        fonts[0] = null;
                        if (fonts.Length >= 2)
                            fonts[1] = null;
                        if (fonts.Length >= 3)
                            fonts[2] = null;
                        Resources.UnloadUnusedAssets();

                        yield return Resources.UnloadUnusedAssets();

                        fonts = new UIFont[3];
                        fonts[0] = Resources.Load("Fonts/RQ_Clean", typeof(UIFont)) as UIFont;
                        fonts[1] = Resources.Load("Fonts/RQ_Title", typeof(UIFont)) as UIFont;
                        fonts[2] = Resources.Load("Fonts/RQ_Game", typeof(UIFont)) as UIFont;

                        if (SceneManager.GetActiveScene().buildIndex == 1) //MainScene
                        {
                            UIManager.instance.EnableMainUI();
                        }
                        else
                        {
                            yield return new WaitForSeconds(1);
                            IntroManager.instance.StartCoroutine("BeginCutscene");
                        }

                        break;
                    case 4: //Spanish
                        fonts[0] = null;
                        if (fonts.Length >= 2)
                            fonts[1] = null;
                        if (fonts.Length >= 3)
                            fonts[2] = null;
                        Resources.UnloadUnusedAssets();

                        yield return Resources.UnloadUnusedAssets();

                        fonts = new UIFont[3];
                        fonts[0] = Resources.Load("Fonts/RQ_Clean", typeof(UIFont)) as UIFont;
                        fonts[1] = Resources.Load("Fonts/RQ_Title", typeof(UIFont)) as UIFont;
                        fonts[2] = Resources.Load("Fonts/RQ_Game", typeof(UIFont)) as UIFont;

                        if (SceneManager.GetActiveScene().buildIndex == 1) //MainScene
                        {
                            UIManager.instance.EnableMainUI();
                        }
                        else
                        {
                            yield return new WaitForSeconds(1);
                            IntroManager.instance.StartCoroutine("BeginCutscene");
                        }

                        break;
                    case 5: //Mexico
                        fonts[0] = null;
                        if (fonts.Length >= 2)
                            fonts[1] = null;
                        if (fonts.Length >= 3)
                            fonts[2] = null;
                        Resources.UnloadUnusedAssets();

                        yield return Resources.UnloadUnusedAssets();

                        fonts = new UIFont[3];
                        fonts[0] = Resources.Load("Fonts/RQ_Clean", typeof(UIFont)) as UIFont;
                        fonts[1] = Resources.Load("Fonts/RQ_Title", typeof(UIFont)) as UIFont;
                        fonts[2] = Resources.Load("Fonts/RQ_Game", typeof(UIFont)) as UIFont;

                        if (SceneManager.GetActiveScene().buildIndex == 1) //MainScene
                        {
                            UIManager.instance.EnableMainUI();
                        }
                        else
                        {
                            yield return new WaitForSeconds(1);
                            IntroManager.instance.StartCoroutine("BeginCutscene");
                        }

                        break;
                    case 6: //Chinese
                        fonts[0] = null;
                        if (fonts.Length >= 2)
                            fonts[1] = null;
                        if (fonts.Length >= 3)
                            fonts[2] = null;
                        Resources.UnloadUnusedAssets();

                        yield return Resources.UnloadUnusedAssets();

                        // After this branch fonts has length 1, with only slot 0 filled.
                        fonts = new UIFont[1];
                        fonts[0] = Resources.Load("Fonts/Chinese_Simplified", typeof(UIFont)) as UIFont;

                        if (SceneManager.GetActiveScene().buildIndex == 1) //MainScene
                        {
                            UIManager.instance.EnableMainUI();
                        }
                        else
                        {
                            yield return new WaitForSeconds(1);
                            IntroManager.instance.StartCoroutine("BeginCutscene");
                        }

                        break;
                    // HongKong and Taiwan share the traditional-character font.
                    case 7: //HongKong
                        fonts[0] = null;
                        if (fonts.Length >= 2)
                            fonts[1] = null;
                        if (fonts.Length >= 3)
                            fonts[2] = null;
                        Resources.UnloadUnusedAssets();

                        yield return Resources.UnloadUnusedAssets();

                        fonts = new UIFont[1];
                        fonts[0] = Resources.Load("Fonts/Chinese_Traditional", typeof(UIFont)) as UIFont;

                        if (SceneManager.GetActiveScene().buildIndex == 1) //MainScene
                        {
                            UIManager.instance.EnableMainUI();
                        }
                        else
                        {
                            yield return new WaitForSeconds(1);
                            IntroManager.instance.StartCoroutine("BeginCutscene");
                        }

                        break;
                    case 8: //Taiwan
                        fonts[0] = null;
                        if (fonts.Length >= 2)
                            fonts[1] = null;
                        if (fonts.Length >= 3)
                            fonts[2] = null;
                        Resources.UnloadUnusedAssets();

                        yield return Resources.UnloadUnusedAssets();

                        fonts = new UIFont[1];
                        fonts[0] = Resources.Load("Fonts/Chinese_Traditional", typeof(UIFont)) as UIFont;

                        if (SceneManager.GetActiveScene().buildIndex == 1) //MainScene
                        {
                            UIManager.instance.EnableMainUI();
                        }
                        else
                        {
                            yield return new WaitForSeconds(1);
                            IntroManager.instance.StartCoroutine("BeginCutscene");
                        }

                        break;
                    // Japanese uses its own single font, loaded the same way as the Chinese cases.
                    case 9: //Japanese
                        fonts[0] = null;
                        if (fonts.Length >= 2)
                            fonts[1] = null;
                        if (fonts.Length >= 3)
                            fonts[2] = null;
                        Resources.UnloadUnusedAssets();

                        yield return Resources.UnloadUnusedAssets();

                        fonts = new UIFont[1];
                        fonts[0] = Resources.Load("Fonts/Japanese", typeof(UIFont)) as UIFont;

                        if (SceneManager.GetActiveScene().buildIndex == 1) //MainScene
                        {
                            UIManager.instance.EnableMainUI();
                        }
                        else
                        {
                            yield return new WaitForSeconds(1);
                            IntroManager.instance.StartCoroutine("BeginCutscene");
                        }

                        break;
                }
            }
        }
    }
}
