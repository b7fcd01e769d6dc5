using UnityEngine;

/// <summary>
/// A car of a car prefab; the menu clears Enabled for the showroom car.
/// </summary>
public class Car : MonoBehaviour
{
	public bool Enabled = true;
}
