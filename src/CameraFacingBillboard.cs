/*
 * Each frame, turns the object by the camera's rotation on top of its starting rotation, using the
 * main camera if none is assigned.
 */
using UnityEngine;

public class CameraFacingBillboard : MonoBehaviour
{
	public Camera m_Camera;

	void Start()
	{
		if (!m_Camera)
		{
			m_Camera = Camera.main;
		}

        initialRotation = transform.rotation;
	}
    void Update()
    {
        transform.rotation = m_Camera.transform.rotation * initialRotation;
    }

    private Quaternion initialRotation;
}
