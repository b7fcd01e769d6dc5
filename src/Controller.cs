using UnityEngine;

/// <summary>
/// The driving controller of a car prefab; the menu clears Enabled for the showroom car.
/// </summary>
public class Controller : MonoBehaviour
{
	public bool Enabled = true;
}
