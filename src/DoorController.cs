/*
 * Casts a ray from the character's current camera along its view to find Door-layer colliders
 * within maxDistance. SwitchDoor reports an action for the door being looked at. FixedUpdate, for
 * the local role only, raises a UI event whenever that ray starts or stops hitting a door, keeping
 * the last result in the hit field so the event fires only on changes.
 */
using NBattle;
using UnityEngine;

public class DoorController : MonoBehaviour {

    bool hit;

    RaycastHit raycastHit;

    int doorLayerMask;

    public float maxDistance = 2.5f;

    private void Awake()
    {
        doorLayerMask = LayerMask.GetMask("Door");
    }

    public bool IsOpen(SceneObjectDoor door)=>
        SceneObjectManager.Inst.GetDoorState(door.DoorId) != SceneObjectDoor.DoorState.Close;

    /// <summary>
    /// Returns 14 for a door that is not closed. For a closed door it returns 12 when the camera is
    /// within 90 degrees of FaceForward and 13 otherwise. When nothing is hit it returns -1 and
    /// leaves doorIndex unchanged.
    /// </summary>
    public int SwitchDoor(ref int doorIndex) {
        Camera camera = GetComponent<SceneObjectCharacter>().IKComp.CurCamera;
        var ray = new Ray(camera.transform.position, camera.transform.forward);
        if (Physics.Raycast(ray, out raycastHit, maxDistance, LayerMask.GetMask("Door"))) {
            int act = 14;
            var door = raycastHit.transform.GetComponent<SceneObjectDoor>();
            if (!IsOpen(door)) {
                var objectDoor = raycastHit.transform.GetComponent<SceneObjectDoor>();
                Vector3 door2Cam = camera.transform.position - objectDoor.transform.position;
                float angle = Vector3.Angle(objectDoor.FaceForward, door2Cam);
                act = angle < 90 ? 12 : 13;
            }
            doorIndex = door.DoorIndex;
            return act;
        }
        return -1;
    }

    void FixedUpdate()
    {
        var character = GetComponent<SceneObjectCharacter>();
        if (!character || !character.IsLocalRole) return;
        Camera camera = GetComponent<SceneObjectCharacter>().IKComp.CurCamera;
        var ray = new Ray(camera.transform.position, camera.transform.forward);
        var hit = Physics.Raycast(ray, maxDistance, doorLayerMask);
        if (this.hit != hit) {
            this.hit = hit;
            NEventSystem.UI.Trigger(EventKeyUI.DoorTestChanged, hit);
        }
    }

}
