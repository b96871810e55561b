// Stand-in for the Unify wiki's CameraFade script: a full-screen overlay colour, set at once or faded in scaled time.
using UnityEngine;

public class CameraFade : MonoBehaviour
{
	static CameraFade mInstance;

	// The overlay colour as it is now (nothing is drawn: the stand-in only keeps the colour).
	public Color currentColor = new Color(0, 0, 0, 0);

	[System.NonSerialized]
	Color fadeFrom;
	[System.NonSerialized]
	Color fadeTo;
	[System.NonSerialized]
	float fadeDuration;
	[System.NonSerialized]
	float fadeElapsed;
	[System.NonSerialized]
	bool fading;

	static CameraFade()
	{
		Engine.ResetHooks += () => mInstance = null;
	}

	// CutsceneManager uses it with none in the scene: made on first use, on its own object that
	// survives scene loads.
	public static CameraFade instance
	{
		get
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("CameraFade");
				DontDestroyOnLoad(go);
				mInstance = go.AddComponent<CameraFade>();
			}
			return mInstance;
		}
	}

	void Awake()
	{
		if (mInstance == null)
		{
			mInstance = this;
		}
	}

	void OnDestroy()
	{
		if (mInstance == this)
		{
			mInstance = null;
		}
	}

	// Sets the overlay at once and ends any fade.
	public void SetScreenOverlayColor(Color color)
	{
		currentColor = color;
		fading = false;
	}

	// Fades linearly from the current colour to target over duration seconds of scaled time.
	public void StartFade(Color target, float duration)
	{
		if (duration <= 0f)
		{
			SetScreenOverlayColor(target);
			return;
		}
		fadeFrom = currentColor;
		fadeTo = target;
		fadeDuration = duration;
		fadeElapsed = 0f;
		fading = true;
	}

	void Update()
	{
		if (!fading)
		{
			return;
		}
		fadeElapsed += Time.deltaTime;
		if (fadeElapsed >= fadeDuration)
		{
			currentColor = fadeTo;
			fading = false;
			return;
		}
		currentColor = Color.Lerp(fadeFrom, fadeTo, fadeElapsed / fadeDuration);
	}
}
