/*
 * Forwards NGUI press and click callbacks on its object to the assigned UIController, filtered by
 * the chosen uiEvent; a click sends either the object's name or the GameObject itself and plays
 * the button sound first. After SetGuide, each click also reports the stored guide step to
 * UIManager.
 */
using UnityEngine;

public class UIEventSend : UnityEngine.MonoBehaviour
{
    public EUIEvent uiEvent = EUIEvent.OnClick;

    public UIController uiController = null;

    public AudioClip buttonAudio = null;

    public bool sendObj = false;

    private bool sendToGuide = false;

    private int NextGuide;

    void OnHover(bool isOver)
    {
    }

    void OnPress(bool isPressed)
    {
        if (uiController == null)
        {
            Helper.LogError("no ctrl.");
            return;
        }

        if (this.enabled == true)
        {
            // A press is forwarded only on the down edge and a release only on the up edge, each
            // only when uiEvent names that phase.
            if (isPressed && uiEvent == EUIEvent.OnPress)
            {
                if (isPressed == true)
                {
                    uiController.OnUIEvent(this.name, EUIEvent.OnPress);
                }
            }
            else if (!isPressed && uiEvent == EUIEvent.OnRelease)
            {
                {
                    uiController.OnUIEvent(this.name, EUIEvent.OnRelease);
                }
            }
        }
    }

    void OnClick()
    {
        if (uiController == null)
        {
            Helper.LogError("no ctrl.");
            return;
        }

        if (this.enabled == true && uiEvent == EUIEvent.OnClick)
        {
            PlayAudio();
            if (sendObj == true)
                uiController.OnUIEvent(gameObject, EUIEvent.OnClick);            
            else
                uiController.OnUIEvent(this.name, EUIEvent.OnClick);                
        }

        // This runs even when the component is disabled or set to another event, and nothing here
        // clears sendToGuide once SetGuide has set it.
        if(sendToGuide == true)
        {
            UIManager.Instance.OnGuideEnd(NextGuide);
        }
    }

    public void SetGuide(int next)
    {
        sendToGuide = true;
        NextGuide = next;
    }
    public void PlayAudio()
    {
        if (buttonAudio != null)
        {
            NGUITools.PlaySound(buttonAudio, 1.0f, 1.0f);
        }
    }
}
