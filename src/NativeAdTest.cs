/*
 * Loads one native ad on Awake and fills a title, a call-to-action text and either a cover or an
 * icon image from it. It also sizes the attached LayoutElement, so the slot collapses while no ad
 * is shown. Every load goes through LoadAd, which disposes any previous ad, wires the load,
 * failure and impression callbacks, and resets the loaded and logImpression flags. Update compares
 * this object's x position with the ViewChecker object and logs at most one impression per loaded
 * ad. LoadInTime schedules reloads: after 1 s while there is no placement id, after 30 s on a
 * failure while reload lasts, and after 0.2 s from NativeClicked.
 */
using System.Collections;
using AudienceNetwork;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof(CanvasRenderer))]
[RequireComponent (typeof(RectTransform))]
public class NativeAdTest : MonoBehaviour
{
    private NativeAd nativeAd;
    /// <summary>
    /// Counts the 30-second retries left after failures. It is never reset, so over the component's
    /// lifetime only the first two failures schedule a retry.
    /// </summary>
    private int reload = 2;

    [Header ("If in vertical layout(main menu native)H:156;W:294;:")]
    public bool verticalLayout;

    [Header ("Text:")]
    public Text title;

    [Header ("Images:")]
    public Image coverImage;
    public Image iconImage;

    [Header ("Buttons:")]
    public Text callToAction;
    public Button callToActionButton;

    public bool cover_or_icon;

    //our impression

    private bool logImpression;
    private Transform viewChecker;
    private bool loaded;

    private static FBNativeAdBridgeCallback bk;

    private void Awake ()
    {
        Log ("Native ad ready to load.");
        viewChecker = GameObject.Find ("ViewChecker").GetComponent<Transform> ();
        LoadAd ();
    }

    private void Update ()
    {
        checkViewability ();
    }

    public void checkViewability ()
    {
        if (viewChecker != null)
        {
            // Fires once the ViewChecker lies to the right of this ad in world x and the ad has
            // loaded. LogImpression itself limits this to one report per load.
            if (viewChecker.position.x > transform.position.x && loaded)
            {
                LogImpression ();
            }
        }
    }

    private void OnGUI ()
    {
        if (nativeAd != null && nativeAd.CoverImage != null)
        {
            coverImage.sprite = nativeAd.CoverImage;
        }
        if (nativeAd != null && nativeAd.IconImage != null)
        {
            iconImage.sprite = nativeAd.IconImage;
        }
    }

    private void OnDestroy ()
    {
        if (nativeAd)
        {
            nativeAd.Dispose ();
        }

        Debug.Log ("NativeAdTest was destroyed!");
    }

    public void LoadAd ()
    {
        if (nativeAd)
            nativeAd.Dispose ();
        if (ZenvirixCMS.Instance.placementId != string.Empty)
        {
            nativeAd = new NativeAd (ZenvirixCMS.Instance.placementId);

            nativeAd.RegisterGameObjectForImpression (gameObject, new Button[] { callToActionButton }, Camera.main);

            nativeAd.NativeAdDidLoad = () =>
            {
                Log ("Native ad loaded.");

                Debug.Log ("Loading images...");
                // The image loads in a coroutine, so its sprite arrives after this callback
                // returns. OnGUI copies it into the Image once the ad exposes it.
                if (cover_or_icon)
                    StartCoroutine (nativeAd.LoadCoverImage (nativeAd.CoverImageURL));
                else
                    StartCoroutine (nativeAd.LoadIconImage (nativeAd.IconImageURL));

                Debug.Log ("Images loaded.");

                title.text = nativeAd.Title;
                callToAction.text = nativeAd.CallToAction;

                if (cover_or_icon)
                {
                    if (verticalLayout)
                        GetComponent<LayoutElement> ().preferredHeight = 156;
                    else
                        GetComponent<LayoutElement> ().preferredWidth = 294;
                }
                else
                    GetComponent<LayoutElement> ().preferredWidth = 220;

                callToActionButton.gameObject.SetActive (true);

                loaded = true;
            };

            nativeAd.NativeAdDidFailWithError = (string error) =>
            {
                callToActionButton.gameObject.SetActive (false);
                GetComponent<LayoutElement> ().preferredWidth = 00;

                if (reload > 0)
                {
                    StartCoroutine (LoadInTime (30));
                    reload--;
                }
                Log ("Native ad failed to load with error: " + error);
                loaded = false;
            };

            nativeAd.NativeAdWillLogImpression = () =>
            {
                Log ("Native ad logged impression dollhouse.");
            };

            nativeAd.NativeAdDidClick = () =>
            {
            };

            //our impression
            loaded = false;
            // Both flags are reset so that a new ad counts as neither loaded nor already reported
            // before its own callbacks run.
            logImpression = false;

            nativeAd.LoadAd ();
            Log ("Native ad loading...");
        }
        else
        {
            callToActionButton.gameObject.SetActive (false);
            GetComponent<LayoutElement> ().preferredWidth = 0;
            // With no placement id, the load is retried every second, and these retries do not use
            // up reload.
            StartCoroutine (LoadInTime (1));
        }
    }

    private IEnumerator LoadInTime (float time)
    {
        yield return new WaitForSeconds (time);
        LoadAd ();
    }

    private void Log (string s)
    {
        Debug.Log (s);
    }

    public void AdChoices ()
    {
        Application.OpenURL ("https://m.facebook.com/ads/ad_choices");
    }

    public void NativeClicked ()
    {
        Log ("Native ad clicked.");

        callToActionButton.gameObject.SetActive (false);

        if (verticalLayout)
            GetComponent<LayoutElement> ().preferredHeight = 00;
        else
            GetComponent<LayoutElement> ().preferredWidth = 00;

        StartCoroutine (LoadInTime (.2f));
    }

    //our impression
    public void LogImpression ()
    {
        if (!logImpression && nativeAd != null)
        {
            nativeAd.ExternalLogImpression ();
            logImpression = true;
        }
    }
}
