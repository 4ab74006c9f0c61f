using UnityEngine;

/// <summary>
/// Script for turning the player with the mouse.
/// </summary>
public class MouseLook : MonoBehaviour
{
    public bool paused;

    private float yaw;
    private float pitch;

    private void Update()
    {
        if (!this.paused)
        {
            // Moving the mouse up looks up; the pitch stops at straight up and straight down.
            this.yaw += Input.GetAxis("Mouse X");
            this.pitch = Mathf.Clamp(this.pitch - Input.GetAxis("Mouse Y"), -90f, 90f);
            this.transform.localEulerAngles = new Vector3(this.pitch, this.yaw, 0f);
        }
    }
}
