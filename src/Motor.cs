using UnityEngine;

/// <summary>
/// The bike: its three bodies and two wheels.
/// </summary>
public class Motor : MonoBehaviour {
	public Rigidbody motorRigidbody;
	public Rigidbody frontForkRigidbody;
	public Rigidbody motorSupportRigidbody;
	public Wheel frontWheel;
	public Wheel backWheel;
	public float motorAllMass;
	public float brakeCoefficient = 1;
	public float sliderAngle;
	public CT_Motor ct_motor;
}
