/*
 * Turns the object from mouse movement each frame, using yaw from horizontal motion, pitch from
 * vertical motion, or both, as axes selects. Pitch is kept in its own accumulator and clamped
 * between minimumY and maximumY.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
    public enum RotationAxes
    {
        MouseXAndY = 0,
        MouseX = 1,
        MouseY = 2,
    }

    public RotationAxes axes = RotationAxes.MouseXAndY;
    private float rotationY = 0f;
    public float sensitivityX = 15f;
    public float sensitivityY = 15f;
    public float minimumX = -360f;
    public float maximumX = 360f;
    public float minimumY = -60f;
    public float maximumY = 60f;
    private void Update() {
        if (axes == RotationAxes.MouseXAndY) {
            float y = transform.localEulerAngles.y + Input.GetAxis("Mouse X")*sensitivityX;
            rotationY += Input.GetAxis("Mouse Y")*sensitivityY;
            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
            // Pitch is negated because a positive x rotation tilts down in Unity, so moving the
            // mouse up looks up, and roll is held at 0. For example, with sensitivity 15 an axis
            // reading of 5 adds 75, which clamps to 60.
            transform.localEulerAngles = new Vector3(-rotationY, y, 0f);
        } else if (axes == RotationAxes.MouseX) {
            transform.Rotate(0f, Input.GetAxis("Mouse X")*sensitivityX, 0f);
        } else {
            rotationY += Input.GetAxis("Mouse Y")*sensitivityY;
            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
            transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0f);
        }
    }

    private void Start() {
        if (GetComponent<Rigidbody>()) {
            // Stops physics from turning the body, so that only this script sets its rotation.
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }
}
