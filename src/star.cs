using UnityEngine;

/// <summary>
/// A game-over star. Active shows it and plays its animation, whose last event, EndAnimation,
/// marks it finished.
/// </summary>
public class star : MonoBehaviour
{
    private bool isFinish;

    public void Active()
    {
        isFinish = false;
        base.gameObject.SetActive(true);
        GetComponent<Animator>().SetTrigger("active");
    }

    public void EndAnimation()
    {
        isFinish = true;
    }

    public bool IsFinish()
    {
        return isFinish;
    }
}
