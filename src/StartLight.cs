using UnityEngine;

/// <summary>
/// The light on the start object that CT_GetReady counts down on.
/// </summary>
public class StartLight : TrafficLght {
	public Controler controler;
}
