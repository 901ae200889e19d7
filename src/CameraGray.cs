/*
 * Renders a full-screen grayscale effect for a player's death. OnDie records a death point and a
 * force direction. From then on, Update switches off the battle follow camera, eases Camera.main
 * toward a spot above that point looking down, and raises the gray amount toward 1. OnRenderImage
 * passes that amount to the shader each frame, and while not dying the amount is held at 0.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CameraGray : MonoBehaviour
{
    public float CameraMoveSpeed = 6;
    public float CameraGraySpeed = 2;

    public Shader curShader;

    private float grayScaleAmount = 1.0f;
    private Material curMaterial;
    private Vector3 mTagetPos;
    private Vector3 mForce;
    bool mIsDie = false;

    /// <summary>
    /// The material is built lazily from curShader and destroyed in OnDisable, so re-enabling the
    /// component builds a fresh one on next use.
    /// </summary>
    public Material material
    {
        get
        {
            if (curMaterial == null)
            {
                curMaterial = new Material(curShader);
            }
            return curMaterial;
        }
    }

    void OnEnable()
    {
        if (!SystemInfo.supportsImageEffects)
        {
            enabled = false;
            return;
        }
        if (curShader != null && !curShader.isSupported)
        {
            enabled = false;
        }
    }

    void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture)
    {
        if (curShader != null)
        {
            material.SetFloat("_LuminosityAmount", grayScaleAmount);
            Graphics.Blit(sourceTexture, destTexture, material);
        }
        else
        {
            Graphics.Blit(sourceTexture, destTexture);
        }
    }

    void Update()
    {
        grayScaleAmount = Mathf.Clamp(grayScaleAmount, 0.0f, 1.0f);

        Camera m_Camera = Camera.main;

        if (m_Camera == null)
        {
            return;
        }

        NCamera.BattleMainCamera cam = m_Camera.GetComponent<NCamera.BattleMainCamera>();
        // Turning BattleMainCamera off stops its LateUpdate follow, which would otherwise
        // overwrite the pose set below every frame.
        cam.enabled = !mIsDie;

        if (mIsDie)
        {
            Debug.DrawLine(mTagetPos, mTagetPos + mForce.normalized * 10, Color.red);
            Quaternion te = Quaternion.LookRotation(mForce.normalized, Vector3.up);
            Vector3 v = te.eulerAngles;

            // Only the yaw of the force direction is kept, and a pitch of 90 aims the camera
            // straight down.
            v.x = 90;
            // Each lerp closes a fraction deltaTime × speed of the remaining gap. At 60 fps and
            // speed 6 that is 10% per frame, so the camera approaches 10 units above the point
            // without exactly reaching it. The gray amount at speed 2 closes about 3.3% per frame.
            m_Camera.transform.position = Vector3.Lerp(m_Camera.transform.position, mTagetPos + Vector3.up * 10, Time.deltaTime * CameraMoveSpeed);
            m_Camera.transform.rotation = Quaternion.Lerp(m_Camera.transform.rotation, Quaternion.Euler(v), Time.deltaTime * CameraMoveSpeed);
            grayScaleAmount = Mathf.Lerp(grayScaleAmount, 1, Time.deltaTime * CameraGraySpeed);
        }
        else
        {
            grayScaleAmount = 0;
        }
    }

    public void OnDie(Vector3 tagetPos, Vector3 force)
    {
        mTagetPos = tagetPos;
        mForce = force;
        mIsDie = true;
        enabled = true;
    }

    private void OnDisable()
    {
        if (curMaterial)
        {
            DestroyImmediate(curMaterial);
        }
    }
}
