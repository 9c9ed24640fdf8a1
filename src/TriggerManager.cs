/*
 * Stores in mLastObjectTrigger the instance ID of the most recent 2D collider to enter this
 * object's trigger.
 */
using UnityEngine;

public class TriggerManager : MonoBehaviour
{
    public enum TriggerName
    {
        RemakeCandy,
        AttackCandy
    }

    public TriggerName currentTrigger;

    public int mLastObjectTrigger;

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
    }

    private void OnCollisionStay2D(Collision2D collision)
    {
    }

    /// <summary>
    /// Unity calls this when another 2D collider enters this object's trigger collider. The stored
    /// ID stays 0 until the first entry unless it is set in the inspector.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collider)
    {
        // A repeat entry by the same collider leaves the stored ID unchanged.
        if (mLastObjectTrigger != collider.GetInstanceID())
        {
            mLastObjectTrigger = collider.GetInstanceID();
        }
    }

    private void OnTriggerStay2D(Collider2D collider)
    {
    }

    private void OnTriggerExit2D(Collider2D collider)
    {
    }
}
