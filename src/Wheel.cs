/*
 * Marks a wheel object for Motor; it has no code of its own.
 */
using UnityEngine;

public class Wheel : MonoBehaviour {
}
