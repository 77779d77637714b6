/*
 * Each frame, moves this object to an offset from target, then either aims it at target or copies
 * target's rotation; with no target it logs a warning and leaves the transform unchanged.
 */
using UnityEngine;

public class Camfollow : MonoBehaviour
{

    [SerializeField]
    private Transform target;
    [SerializeField]
    private Vector3 offsetPosition;
    [SerializeField]
    private Space offsetPositionSpace = Space.Self;
    [SerializeField]
    private bool lookAt = true;


    private void Update()
    {
        Refresh();
    }

    public void Refresh()
    {


        if (target == null)
        {
            Debug.LogWarning("Missing target ref !", this);

            return;
        }

        // compute position
        if (offsetPositionSpace == Space.Self)
        {
            // The offset is in target's local axes, so (0,0,-10) stays behind target as it turns.
            transform.position = target.TransformPoint(offsetPosition);
        }
        else
        {
            transform.position = target.position + offsetPosition;
        }

        // compute rotation
        if (lookAt)
        {
            transform.LookAt(target);
        }
        else
        {
            transform.rotation = target.rotation;
        }
    }


}
