/*
 * Moves and turns the helicopter by writing its transform directly, not by applying forces, from
 * two on-screen sliders and the Vertical input axis. OnGUI writes slider values in -1..1 into
 * HSliderValue and VSliderValue. FixedUpdate reads them on each physics step to move the
 * helicopter along world Z, lift it near the ground and ease its rotation toward a target built
 * from the current angles.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class HelicopterControlScript : MonoBehaviour
{
    public GameObject main_Rotor_GameObject;

    public GameObject tail_Rotor_GameObject;

    [NonSerialized]
    public static float max_Rotor_Velocity = 7200f;

    public float max_Rotor_Force;

    private float rotor_Velocity;

    private float rotor_Rotation;

    public float max_tail_Rotor_Force;

    public float max_Tail_Rotor_Velocity;

    private float tail_Rotor_Velocity;

    private float tail_Rotor_Rotation;

    [NonSerialized]
    public static bool main_Rotor_Active = true;

    [NonSerialized]
    public static bool tail_Rotor_Active = true;

    public float forward_Rotor_Torque_Multiplier;

    public float sideways_Rotor_Torque_Multiplier;

    /// <summary>
    /// Screen size cached in Start and used to place the sliders.
    /// </summary>
    public int ScreenWidth;

    public int ScreenHeight;

    public float HSliderValue;

    public float VSliderValue;

    public Quaternion TargetRotation;

    public HelicopterControlScript()
    {
        max_Rotor_Force = 22241.107f;
        max_tail_Rotor_Force = 15000f;
        max_Tail_Rotor_Velocity = 2200f;
        forward_Rotor_Torque_Multiplier = 0.5f;
        sideways_Rotor_Torque_Multiplier = 0.5f;
    }

    public void Start()
    {
        ScreenWidth = Screen.width;
        ScreenHeight = Screen.height;
    }

    public void FixedUpdate()
    {
        // The ray starts one unit below the pivot and points down; if nothing is hit, raycastHit
        // keeps its default distance of 0, so the lift below applies then as well.
        RaycastHit raycastHit = default(RaycastHit);
        Physics.Raycast(
            origin: transform.position - Vector3.up,
            direction: -Vector3.up,
            hitInfo: out raycastHit);

        // Within 30 units of the ground, lerping toward a point 5 units higher by deltaTime raises
        // it about 5*deltaTime per step, e.g. 0.1 at 0.02 s.
        if (raycastHit.distance <= 30f)
            transform.position = Vector3.Lerp(
                transform.position,
                transform.position + Vector3.up * 5f,
                Time.deltaTime
            );

        if (Input.GetAxis("Vertical") != 0f)
        {
            print("vertical");
            // Vector3.forward is world space, so this input moves along world Z whatever the
            // heading.
            transform.position = Vector3.Slerp(
                transform.position,
                transform.position + (Vector3.forward * Input.GetAxis("Vertical") * 15f),
                Time.deltaTime
            );
        }

        // A slider value of 1 moves about 10*deltaTime per step toward world -Z, and a value of 0
        // leaves the position unchanged.
        transform.position = Vector3.Lerp(
            transform.position,
            transform.position + Vector3.forward * VSliderValue * -10f,
            Time.deltaTime
        );

        // At full slider the target adds -15 degrees of pitch, -350 of yaw and -15 of roll to the
        // current angles.
        TargetRotation = Quaternion.Euler(
            transform.eulerAngles.x + VSliderValue * -15f,
            transform.eulerAngles.y + HSliderValue * -350f,
            transform.eulerAngles.z + HSliderValue * -15f
        );

        // The target is rebuilt from the current angles on every step, so the helicopter keeps
        // turning while a slider is off centre, eased by half of deltaTime.
        transform.rotation = Quaternion.Lerp(transform.rotation, TargetRotation, Time.deltaTime * 0.5f);
    }

    public void Update()
    { }

    public void OnGUI()
    {
        // The horizontal slider spans 80% of the width along the bottom and the vertical slider
        // spans 80% of the height along the right edge, both ranging from -1 to 1.
        HSliderValue = GUI.HorizontalSlider(new Rect(ScreenWidth * 0.1f, ScreenHeight * 0.9f, ScreenWidth * 0.8f, ScreenHeight * 0.1f), HSliderValue, -1f, 1f);
        VSliderValue = GUI.VerticalSlider(new Rect(ScreenWidth * 0.9f, ScreenHeight * 0.1f, ScreenWidth * 0.1f, ScreenHeight * 0.8f), VSliderValue, -1f, 1f);
    }
}
