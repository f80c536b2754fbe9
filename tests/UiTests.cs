/*
 * Tests the two popup components through a shared setup, and the loading bar that leads from scene
 * "124" into the battle. Popups are checked for their texts, their sounds under the "Sounds"
 * setting, their self-removal and whether they record policy agreement; the loading bar is checked
 * for its buttons and fill steps.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiTests
{
    /// <summary>
    /// Returns dynamic so one setup serves both popup types, which share member names; the "Sounds"
    /// value decides whether sounds play.
    /// </summary>
    static dynamic PopUp<T>(string action, string sounds) where T : Component
    {
        Host.Reset();
        PlayerPrefs.SetString("Sounds", sounds);
        var gameObject = new GameObject("PopUp");
        gameObject.AddComponent<AudioSource>();
        dynamic popup = gameObject.AddComponent<T>();
        popup.title = gameObject.AddComponent<Text>();
        popup.msg = gameObject.AddComponent<Text>();
        popup.buttonText = gameObject.AddComponent<Text>();
        popup.clicked = new AudioClip { name = "clicked" };
        popup.popupSound = new AudioClip { name = "popupSound" };
        popup.setPopUp("Policy", "Agree?", "Yes", action);
        Host.RunFrames(1);
        return popup;
    }

    static void PopUpJob<T>() where T : Component
    {
        var popup = PopUp<T>("PolicyYes", "True");
        Assert.Equal(new[] { "Policy", "Agree?", "Yes" }, new string[] { popup.title.text, popup.msg.text, popup.buttonText.text });
        popup.PopUpAction();
        Host.RunSeconds(1);
        // The cast makes the comparison use Unity's null check, which is true once the popup has
        // been destroyed.
        Assert.True((Component)popup == null);
        Assert.Equal(1f, PlayerPrefs.GetFloat("PolicyAgreed"));
        Assert.Equal(new[] { "PopUp plays popupSound", "PopUp plays clicked" }, Host.Log);

        // An "ok" action with sounds off and a closed popup with an empty setting must neither
        // store agreement nor log a sound.
        PopUp<T>("ok", "False").PopUpAction();
        PopUp<T>("PolicyYes", "").closePopUp();
        Host.RunFrames(1);
        Assert.False(PlayerPrefs.HasKey("PolicyAgreed"));
        Assert.Empty(Host.Log);
    }

    [Fact]
    public void PopUpsShowTheirTextsSoundOnlyWhenSoundsAreOnAndOnlyPolicyYesRecordsAgreement()
    {
        PopUpJob<MyPopup>();
        PopUpJob<GenericPopUp_>();
    }

    [Fact]
    public void ContinueHidesItselfShowsTheProgressWhichFollowsTheLoadIntoTheBattle()
    {
        Host.Reset();
        Scenes.Register();
        Singleton<GameController>.Instance.SelectedLevel = 1;
        Host.LoadScene("124");
        Host.RunFrames(1);
        var bar = Object.FindObjectOfType<LoadingBar1>();
        bar.ContinueBtnPressed();
        Assert.False(bar.ContinueBtn.activeSelf);
        Assert.True(bar.ProgressBarPanel.activeSelf);
        var fills = new List<float>();
        // The loop runs one frame at a time until the battle's Player object exists, recording the
        // fill after each frame.
        while (GameObject.Find("Player") == null)
        {
            Host.RunFrames(1);
            fills.Add(bar.loadingSlider.fillAmount);
        }
        // The fill starts at 1, drops to 0, then climbs in steps of 0.3 up to 0.9.
        Assert.Equal(new[] { 1f, 0f, 0.3f, 0.6f, 0.9f }, fills.Distinct());
    }
}
