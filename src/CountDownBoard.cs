/*
 * Plays a 3-2-1-GO countdown by polling GameData.selectedLevel.CountDownTime every frame and
 * acting only when the value changes. Each digit first appears with a shake. On the next value it
 * is squashed and faded, and the tween's oncomplete callback (TwoIn, OneIn, GoIn) brings in the
 * next sprite. After GO, a timed chain of GoOut, HideGo and FinishCountDown fades the sprite and
 * switches to the play menu. InitCountDown resets every sprite and cancels that chain, so each
 * activation starts clean.
 */
using UnityEngine;

public class CountDownBoard : MonoBehaviour {
    public GameObject countDownOne;
    public GameObject countDownTwo;
    public GameObject countDownThree;
    public GameObject countDownGO;
    /// <summary>
    /// -1 means no value has been seen yet, so any first CountDownTime, including 3, counts as a
    /// change and triggers its step.
    /// </summary>
    private int m_countDownTime = -1;

    void Start() {
        InitCountDown();
    }

    /// <summary>
    /// Runs on every re-activation, so a board reused for another level resets its sprites and
    /// pending invokes before polling again.
    /// </summary>
    void OnEnable() {
        InitCountDown();
    }

    void Update() {
        if (GameData.selectedLevel == null)
            return;
        
        // Only a change triggers a step. Values outside 0..3 just update the stored value and show
        // nothing.
        if (m_countDownTime != GameData.selectedLevel.CountDownTime) {
            m_countDownTime = GameData.selectedLevel.CountDownTime;
            switch (m_countDownTime) {
                case 3:
                    // Clears any iTween animation still running before the sequence starts.
                    iTween.Stop();
                    countDownThree.SetActive(true);
                    // ignoretimescale keeps every tween on this board moving even when
                    // Time.timeScale is zero.
                    iTween.ShakeScale(countDownThree, iTween.Hash("x", 4f, "y", 4f, "time", 0.2f, "ignoretimescale", true));
                    SoundManager.instance.PlayCountDown();
                    break;
                case 2:
                    // Stretching to x 10, y 1 while fading over 0.2s hides the old digit. The new
                    // digit appears only in the oncomplete callback, so the two never overlap.
                    iTween.ScaleTo(countDownThree, iTween.Hash("x", 10f, "y", 1f, "easetype", "linear", "time", 0.2f,
                        "oncomplete", "TwoIn", "oncompletetarget", gameObject, "ignoretimescale", true));
                    TweenAlpha.Begin(countDownThree, 0.2f, 0);
                    break;
                case 1:
                    iTween.ScaleTo(countDownTwo, iTween.Hash("x", 10f, "y", 1f, "easetype", "linear", "time", 0.2f,
                        "oncomplete", "OneIn", "oncompletetarget", gameObject, "ignoretimescale", true));
                    TweenAlpha.Begin(countDownTwo, 0.2f, 0);
                    break;
                case 0:
                    iTween.ScaleTo(countDownOne, iTween.Hash("x", 10f, "y", 1f, "easetype", "linear", "time", 0.2f,
                        "oncomplete", "GoIn", "oncompletetarget", gameObject, "ignoretimescale", true));
                    TweenAlpha.Begin(countDownOne, 0.2f, 0);
                    break;
            }
        }
    }

    public void TwoIn() {
        countDownThree.SetActive(false);
        countDownTwo.SetActive(true);
        iTween.ShakeScale(countDownTwo, iTween.Hash("x", 4f, "y", 4f, "time", 0.2f, "ignoretimescale", true));
        SoundManager.instance.PlayCountDown();
    }

    public void OneIn() {
        countDownTwo.SetActive(false);
        countDownOne.SetActive(true);
        iTween.ShakeScale(countDownOne, iTween.Hash("x", 4f, "y", 4f, "time", 0.2f, "ignoretimescale", true));
        SoundManager.instance.PlayCountDown();
    }

    public void GoIn() {
        countDownOne.SetActive(false);
        countDownGO.SetActive(true);
        iTween.ShakeScale(countDownGO, iTween.Hash("x", 4f, "y", 4f, "time", 0.2f,
            "oncomplete", "GoOut", "oncompletetarget", gameObject, "ignoretimescale", true));
        SoundManager.instance.PlayCountDownGO();
    }

    public void GoOut() {
        iTween.ScaleTo(countDownGO, iTween.Hash("x", 10f, "y", 1f, "easetype", "linear", "delay", 1f, "time", 0.2f, "ignoretimescale", true));
        // HideGo fires after the same 1s as the ScaleTo delay, so the stretch and the 0.2s fade
        // run together. FinishCountDown follows 0.2s later, 1.2s after GoOut.
        Invoke("HideGo", 1f);
    }

    public void HideGo() {
        TweenAlpha.Begin(countDownGO, 0.2f, 0);
        Invoke("FinishCountDown", 0.2f);
    }

    public void FinishCountDown() {
        SoundManager.instance.PlayGameBackGroundMusic();
        countDownGO.SetActive(false);

        MenuRootController.instance.ClearMenu();
        // The guide scene and button mode both lead to BUTTON_PLAY; only the remaining case gets
        // the PLAY menu.
        if (GameData.isInGuideScene)
            MenuRootController.instance.ShowMenu(MenuType.BUTTON_PLAY);
        else if (GameData.isButtonMode)
            MenuRootController.instance.ShowMenu(MenuType.BUTTON_PLAY);
        else MenuRootController.instance.ShowMenu(MenuType.PLAY);
    }

    private void InitCountDown() {
        m_countDownTime = -1;
        countDownOne.transform.localScale = Vector3.one;
        // Removing the TweenAlpha left by an earlier fade and setting alpha back to 1 makes the
        // sprite visible again the next time it is activated.
        if (countDownOne.gameObject.GetComponent<TweenAlpha>() != null) {
            Destroy(countDownOne.gameObject.GetComponent<TweenAlpha>());
        }
        countDownOne.GetComponent<UISprite>().alpha = 1;
        countDownOne.SetActive(false);

        countDownTwo.transform.localScale = Vector3.one;
        if (countDownTwo.gameObject.GetComponent<TweenAlpha>() != null) {
            Destroy(countDownTwo.gameObject.GetComponent<TweenAlpha>());
        }
        countDownTwo.GetComponent<UISprite>().alpha = 1;
        countDownTwo.SetActive(false);

        countDownThree.transform.localScale = Vector3.one;
        if (countDownThree.gameObject.GetComponent<TweenAlpha>() != null) {
            Destroy(countDownThree.gameObject.GetComponent<TweenAlpha>());
        }
        countDownThree.GetComponent<UISprite>().alpha = 1;
        countDownThree.SetActive(false);

        countDownGO.transform.localScale = Vector3.one;
        if (countDownGO.gameObject.GetComponent<TweenAlpha>() != null) {
            Destroy(countDownGO.gameObject.GetComponent<TweenAlpha>());
        }
        countDownGO.GetComponent<UISprite>().alpha = 1;
        countDownGO.SetActive(false);

        // Cancelling these invokes stops a chain from an earlier countdown from hiding GO or
        // switching menus after a reset.
        if (IsInvoking("HideGo"))
            CancelInvoke("HideGo");
        if (IsInvoking("FinishCountDown"))
            CancelInvoke("FinishCountDown");
    }
}
