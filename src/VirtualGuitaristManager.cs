/*
 * Controls the virtual guitarist panel. It registers as Managers.VGM and hides its wrapper object
 * when the audio manager is in plugin mode. A toggle slides the type buttons in or out with
 * staggered tweens and swaps the play button sprite, stopping playback when hiding. Clicking a
 * type starts it through Managers.AUM, while clicking the same type during playback stops it. The
 * local playing flag follows these calls.
 */
using DG.Tweening;
using UnityEngine;

public class VirtualGuitaristManager : MonoBehaviour {
    bool  _areTypesVisible;
    bool  _isVirtualGuitaristPlaying;
    /// <summary>
    /// Starts at 0, so clicking type 0 first still starts it, because nothing is playing yet.
    /// </summary>
    int   _lastUsedType;

    public tk2dUIItem[] types;
    public tk2dUIItem   playButton;
    public Sprite       playIcon;
    public Sprite       pauseIcon;

    void Awake() {
        Managers.VGM = this;
    }

    void Start() {
        var virtualGuitaristWrapper = GameObject.Find("VirtualGuitaristWrapper");

        if (Managers.AUM.IsPluginMode) {
            virtualGuitaristWrapper.SetActive(false);
        }
    }

    public void SetVisibilityOfTheTypes() {
        _areTypesVisible = !_areTypesVisible;
        StartTypesAnimation();
        SetPlayButtonImage();
    }

    public void VirtualGuitaristButtonClicked(tk2dUIItem button) {
        // Clicking a different type while one plays starts the new type directly, with no stop in
        // between.
        if (IsSameTypeSelectedWhilePlaying(button.IndexID)) {
            StopVirtualGuitarist();
        } else {
            StartVirtualGuitaristByType(button.IndexID);
        }

        // Recorded in both branches, so clicking the same type again after stopping starts it
        // anew.
        _lastUsedType = button.IndexID;
    }

    public bool IsVirtualGuitaristPlaying() {
        return _isVirtualGuitaristPlaying;
    }

    public void StopVirtualGuitarist() {
        Managers.AUM.VirtualGuitaristStop();
        SetVirtualGuitaristPlayingState(false);
    }

    private void StartVirtualGuitaristByType(int type) {
        Managers.AUM.VirtualGuitaristStart(type);
        SetVirtualGuitaristPlayingState(true);
    }

    private bool IsSameTypeSelectedWhilePlaying(int selectedIndex) {
        return _lastUsedType == selectedIndex && IsVirtualGuitaristPlaying();
    }

    private void SetVirtualGuitaristPlayingState(bool state) {
        _isVirtualGuitaristPlaying = state;
    }

    private void StartTypesAnimation() {
        // Visible sends each type to local y -2.15 and hidden sends it to 2.15. Type i starts
        // after 0.1 times i seconds, so the third waits 0.2 s.
        var direction  = _areTypesVisible ? 1f : -1f;
        var easeMethod = Ease.InOutCubic;
        var delayStep  = 0.1f;

        for (var i = 0; i < types.Length; i++) {
            var targetY = direction * -2.15f;
            types[i].transform.DOLocalMoveY(targetY, 0.3f).SetEase(easeMethod).SetDelay(delayStep * i);
        }
    }

    private void SetPlayButtonImage() {
        if (_areTypesVisible) {
            playButton.GetComponent<SpriteRenderer>().sprite = pauseIcon;
        } else {
            playButton.GetComponent<SpriteRenderer>().sprite = playIcon;
            StopVirtualGuitarist();
        }
    }
}
