/*
 * Sets the materials for the current big and small map indexes through CT_Material.
 */
using UnityEngine;

public class CT_LightMapping : MonoBehaviour {
	public Controler controler;

	/// <summary>The map's lighting.</summary>
	public void lightMappingStart () {
		controler.ct_material.setMaterial (GameData.bigMapIndex, GameData.smallMapIndex);
	}
}
