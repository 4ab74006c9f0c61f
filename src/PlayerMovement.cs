/*
 * Moves the player on the ground plane from the key lists in the player's preferences. Each
 * physics step, FixedUpdate asks GetCustomAxis for a horizontal and a vertical value, caps their
 * combined length at 1 and translates the transform by it times delta time and speed.
 * GetCustomAxis ramps each axis toward the held direction and keeps the ramped value in a field
 * between steps. Nothing moves while paused, which Player sets.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Script for controlling the player's movement.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
    public bool paused;
    public Player player;

    /// <summary>
    /// Units per second at full input.
    /// </summary>
    private float playerSpeed = 15f;
    private float horizontal;
    private float vertical;

    private void FixedUpdate()
    {
        if (!this.paused)
        {
            // The clamp keeps diagonals from being faster: both axes at 1 give length 1.414,
            // scaled to about 0.707 each.
            Vector3 movement = Vector3.ClampMagnitude(new Vector3(this.GetCustomAxis("H"), 0f, this.GetCustomAxis("V")), 1f);
            // Translate moves in the object's own space, so movement follows the way the player
            // faces.
            this.gameObject.transform.Translate(movement * Time.deltaTime * this.playerSpeed);
        }
    }

    private float GetCustomAxis(string axis)
    {
        float direction = 0f;
        // Opposite keys cancel to 0. Releasing, or pressing both, snaps the axis straight to 0
        // with no slow-down.
        switch (axis)
        {
            case "H":
                if (this.player.playerPreferences.left.Any(key => Input.GetKey(key)))
                {
                    direction -= 1f;
                }
                if (this.player.playerPreferences.right.Any(key => Input.GetKey(key)))
                {
                    direction += 1f;
                }
                if (Mathf.Abs(direction) > 0.001f)
                {
                    // Each step moves the axis 10 × delta time toward ±1. For example, 0.02 s
                    // steps give 0.2, 0.4 and so on, reaching ±1 on the fifth step.
                    return this.horizontal = Mathf.MoveTowards(this.horizontal, direction, 10f * Time.deltaTime);
                }

                return this.horizontal = 0f;

            case "V":

                if (this.player.playerPreferences.backward.Any(key => Input.GetKey(key)))
                {
                    direction -= 1f;
                }
                if (this.player.playerPreferences.forward.Any(key => Input.GetKey(key)))
                {
                    direction += 1f;
                }
                if (Mathf.Abs(direction) > 0.001f)
                {
                    // Same ramp as the horizontal axis; reversing from 1 toward -1 passes through
                    // 0 and takes ten 0.02 s steps.
                    return this.vertical = Mathf.MoveTowards(this.vertical, direction, 10f * Time.deltaTime);
                }

                return this.vertical = 0f;

            default:
                // Any axis name other than "H" or "V" gives 0.
                return direction;
        }
    }
}
