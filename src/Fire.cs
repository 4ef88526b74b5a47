/*
 * Only holds references to the controller and the motor.
 */
using UnityEngine;

public class Fire : MonoBehaviour
{
	//控制的类
	public Controler controler;
	public CT_Motor ct_motor;
}
