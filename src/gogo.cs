/*
 * Fires its AnimationName trigger each time the object is enabled. EndAnimation hides the object,
 * Active shows it again, SetText sets its TextMesh, and SetTutorialStep forwards a step to
 * Tutorial.Instance.SetStep.
 */
using UnityEngine;

public class gogo : MonoBehaviour
{
    public string AnimationName = "active";

    private void Start()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// Runs on every activation, so calling Active() again after EndAnimation replays the trigger.
    /// </summary>
    private void OnEnable()
    {
        GetComponent<Animator>().SetTrigger(AnimationName);
    }

    public void SetText(string str)
    {
        GetComponent<TextMesh>().text = str;
    }

    public void EndAnimation()
    {
        base.gameObject.SetActive(false);
    }

    public void Active()
    {
        base.gameObject.SetActive(true);
    }

    public void SetTutorialStep(Tutorial.TutorialStep step)
    {
        Tutorial.Instance.SetStep(step);
    }
}
