/*
 * Runs the tutorial as a step machine that plays one Animator trigger per step. Begin goes to
 * ReadyGo if the tutorial was finished before and to TouchTheScreen otherwise. Update advances
 * TouchTheScreen to ReadyGo on any touch and energy to Finish on a single new touch; other steps
 * are set from outside through SetStep. Reaching Finish sets IsFinishTutorial and saves it through
 * Main.SaveSetting. After that, SetStep lets only ReadyGo through.
 */
using System;
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    public enum TutorialStep
    {
        None,
        TouchTheScreen,
        ReadyGo,
        redfrog,
        greenfrog,
        doubletouch,
        energy,
        Finish
    }

    public TutorialStep step;

    /// <summary>
    /// Assigned in Awake, so the last Tutorial to awaken is the one that static callers reach.
    /// </summary>
    public static Tutorial Instance = null;

    /// <summary>
    /// Static and saved through Main.SaveSetting, so it outlives this object and skips the teaching
    /// steps on later runs.
    /// </summary>
    public static bool IsFinishTutorial;

    private TextMesh tutorialText;

    private Animator tutorialAnimater;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        tutorialText = base.transform.FindChild("text").GetComponent<TextMesh>();
        tutorialAnimater = GetComponent<Animator>();
    }

    private void Update()
    {
        // Nothing is polled in None or Finish, which are the two resting steps.
        if (step == TutorialStep.Finish || step == TutorialStep.None)
        {
            return;
        }
        if (step == TutorialStep.TouchTheScreen)
        {
            if (Input.touchCount > 0)
            {
                SetStep(TutorialStep.ReadyGo);
            }
        }
        else if (step == TutorialStep.energy && Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            SetStep(TutorialStep.Finish);
        }
    }

    public void Begin()
    {
        if (IsFinishTutorial)
        {
            SetStep(TutorialStep.ReadyGo);
        }
        else
        {
            SetStep(TutorialStep.TouchTheScreen);
        }
    }

    public void SetStep(TutorialStep _step)
    {
        // Once finished, only ReadyGo is honoured; any other request becomes None with the "none"
        // trigger. For example, SetStep(redfrog) yields None.
        if (IsFinishTutorial)
        {
            if (_step == TutorialStep.ReadyGo)
            {
                step = _step;
                tutorialAnimater.SetTrigger("readygo");
            }
            else
            {
                step = TutorialStep.None;
                tutorialAnimater.SetTrigger("none");
            }
            return;
        }
        step = _step;
        switch (step)
        {
            // None fires no trigger while the tutorial is still unfinished.
            case TutorialStep.None:
                break;
            case TutorialStep.TouchTheScreen:
                tutorialAnimater.SetTrigger("touchthescreen");
                break;
            case TutorialStep.ReadyGo:
                tutorialAnimater.SetTrigger("readygo");
                break;
            case TutorialStep.redfrog:
                tutorialAnimater.SetTrigger("redfrog");
                break;
            case TutorialStep.greenfrog:
                tutorialAnimater.SetTrigger("greenfrog");
                break;
            case TutorialStep.doubletouch:
                tutorialAnimater.SetTrigger("doubletouch");
                break;
            case TutorialStep.energy:
                tutorialAnimater.SetTrigger("energy");
                break;
            case TutorialStep.Finish:
                IsFinishTutorial = true;
                tutorialAnimater.SetTrigger("none");
                Main.SaveSetting();
                break;
        }
    }

    public bool IsInTutorial()
    {
        return step != TutorialStep.None && step != TutorialStep.Finish;
    }

    /// <summary>
    /// True during redfrog, greenfrog and doubletouch and whenever no tutorial is running; false
    /// during TouchTheScreen, ReadyGo and energy.
    /// </summary>
    public bool InteractWithGame()
    {
        return step == TutorialStep.redfrog || step == TutorialStep.greenfrog || step == TutorialStep.doubletouch || !IsInTutorial();
    }

    public void SetTutorialText(string text)
    {
        // A "|" in the text becomes a line break, so "Tap|here" shows as two lines.
        text = text.Replace("|", "\n");
        tutorialText.text = text;
    }
}
