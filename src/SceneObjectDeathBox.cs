/*
 * Snaps the box to the first hit on the box layer mask within 1999 units below it along its down
 * axis, or to the world origin if nothing is hit.
 */
using UnityEngine;
using WelvoLor;
using NFramework;
using NBattle;

public class SceneObjectDeathBox : SceneObjectInteractive
{
    public void SetDeathBoxPosition()
    {
        Vector3 StartPosition = transform.position;
        Ray ray = new Ray(StartPosition, -transform.up);
        RaycastHit raycastHit;
        Vector3 FinalPos = Vector3.zero;
        if (Physics.Raycast(ray, out raycastHit, 1999f, Helper.BoxLayerMask))
        {
            FinalPos = raycastHit.point;
        }

        transform.position = FinalPos;
    }
}
