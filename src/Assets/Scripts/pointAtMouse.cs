/*
 * Each frame, rotates this object to point from the target's screen position toward the mouse,
 * offset by -45 degrees, and negates its own x scale whenever the target's x scale is negative.
 */
using UnityEngine;

public class pointAtMouse : MonoBehaviour
{
    Vector3 mouse_pos;
    public Transform target;
    Vector3 object_pos;
    public float angle;
    private void Update()
    {
        mouse_pos = Input.mousePosition;
        mouse_pos.z = 5.23f;
        object_pos = Camera.main.WorldToScreenPoint(target.position);
        mouse_pos.x = mouse_pos.x - object_pos.x;
        mouse_pos.y = mouse_pos.y - object_pos.y;
        angle = Mathf.Atan2(mouse_pos.y, mouse_pos.x) * Mathf.Rad2Deg;

        // Mouse straight above the target: angle 90, z rotation 45.
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle - 45));

        //rotate arrow if player flips direction
        if (target.localScale.x < 0)
        {
            transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
        }
    }
}
