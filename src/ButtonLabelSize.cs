/*
 * Sets a button label's local position and scale each time it is enabled, based on the current
 * language and the label's GameObject name. Awake records the authored transform as the baseline
 * that several branches restore.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine;

public class ButtonLabelSize : MonoBehaviour
{
    /// <summary>
    /// The baseline is captured once in Awake, which Unity runs before the first OnEnable, so later
    /// language changes can always return to it.
    /// </summary>
    private Vector3 normalPos;
    private Vector3 normalScale;

    void Awake()
    {
        normalPos = transform.localPosition;
        normalScale = transform.localScale;
    }

	/// <summary>
	/// Localization.instance must exist when the label is enabled. A language that no branch
	/// matches leaves the transform exactly as it was last set.
	/// </summary>
	void OnEnable ()
    {
        //Chinese
        if (Localization.instance.currentLanguage == "Chinese" || Localization.instance.currentLanguage == "HongKong" || Localization.instance.currentLanguage == "Taiwan" || Localization.instance.currentLanguage == "Japanese")
        {
            // Centers the label horizontally for these languages and keeps the baseline height,
            // depth and scale.
            transform.localPosition = new Vector3(0, normalPos.y, normalPos.z);
            transform.localScale = normalScale;
        }
        //English
        else if (Localization.instance.currentLanguage == "English")
        {
            transform.localPosition = normalPos;
            transform.localScale = normalScale;
        }
        //European
        else if (Localization.instance.currentLanguage == "Spanish" || Localization.instance.currentLanguage == "Mexico"
            || Localization.instance.currentLanguage == "French" || Localization.instance.currentLanguage == "German"
            || Localization.instance.currentLanguage == "Italian")
        {
            //Menu
            if (gameObject.name == "Label_BuyMoreCoin")
            {
                transform.localPosition = new Vector3(-7f, normalPos.y, normalPos.z);
                transform.localScale = new Vector3(25f, 25f, 1f);
            }
            else if (gameObject.name == "Label_RestorePurchases")
            {
                transform.localPosition = new Vector3(-8f, normalPos.y, normalPos.z);
                transform.localScale = new Vector3(30f, 30f, 1f);
            }
            //Game Over
            else if (gameObject.name == "Label_RunAgain")
            {
                // Only the scale changes here, so the position keeps whatever value it already
                // has.
                transform.localScale = new Vector3(30f, 30f, 1f);
            }
            //Pause
            else if (gameObject.name == "Label_RestartPause"
                && Localization.instance.currentLanguage != "Italian" && Localization.instance.currentLanguage != "German")
            {
                transform.localScale = new Vector3(28f, 28f,1f);
                // x is absolute and y and z are read back from the current transform, so enabling
                // the label again gives the same result.
                transform.localPosition = new Vector3(-7f, transform.localPosition.y, transform.localPosition.z);
            }
            //2x Coins
            else if (gameObject.name == "Label_Reward" && Localization.instance.currentLanguage == "French")
            {
                transform.localScale = new Vector3(25f, 25f, 1f);
                transform.localPosition = new Vector3(-5f, transform.localPosition.y, transform.localPosition.z);
            }
            //Upgrade
            else if (gameObject.name == "Label_Upgrade"
                && (Localization.instance.currentLanguage == "Italian" || Localization.instance.currentLanguage == "German"))
            {
                transform.localScale = new Vector3(25f, 25f, 1f);
                transform.localPosition = new Vector3(-6f, transform.localPosition.y, transform.localPosition.z);
            }
            else
            {
                transform.localPosition = normalPos;
                transform.localScale = normalScale;
            }
        }
    }
}
