using UnityEngine;
using XLocalization;

/// <summary>
/// One weapon of the weapon menu.
/// </summary>
public class WeaponData : MonoBehaviour
{
	public int weaponIndex;
	public WeaponType type;
	public StringHelper weaponName;
	public CostInfo buyCost;
	public int buyCount = 1;
}
