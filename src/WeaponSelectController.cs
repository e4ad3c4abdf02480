using UnityEngine;

/// <summary>
/// The weapon menu: the weapons (its WeaponData children, in WeaponType order), the one shown and
/// selected for the race, and buying more of it. Boots are always at hand.
/// </summary>
public class WeaponSelectController : MonoBehaviour
{
	public static WeaponSelectController instance;

	public WeaponData[] weapons;
	public UILabel labName;
	public UILabel labCount;
	public UILabel labCost;
	public UISprite sprCostIcon;
	public GameObject buyButton;

	void Awake()
	{
		instance = this;
		weapons = GetComponentsInChildren<WeaponData>(true);
	}

	/// <summary>
	/// The weapon menu's labels follow the shown weapon's count while the menu shows.
	/// </summary>
	void Update()
	{
		if (labName.gameObject.activeInHierarchy)
		{
			UpdateLabels();
		}
	}

	/// <summary>
	/// Shows and selects the weapon at that index.
	/// </summary>
	public void ShowWeapon(int index)
	{
		GameData.weaponShowIndex = index;
		WeaponSaveData saveData = GameData.weaponDatas[index];
		GameData.selectedWeapon = saveData.isForever || saveData.weaponCount > 0 ? weapons[index] : null;
		UpdateLabels();
	}

	private void UpdateLabels()
	{
		WeaponData weapon = weapons[GameData.weaponShowIndex];
		WeaponSaveData saveData = GameData.weaponDatas[GameData.weaponShowIndex];
		labName.text = weapon.weaponName;
		labCount.text = saveData.isForever ? "∞" : saveData.weaponCount.ToString();
		buyButton.SetActive(!saveData.isForever);
		weapon.buyCost.UpdateLabel(labCost);
		weapon.buyCost.UpdateIcon(sprCostIcon);
	}

	/// <summary>
	/// The shown weapon ran out: back to the boots.
	/// </summary>
	public void UpdateSelectedWeapon()
	{
		if (!GameData.weaponDatas[GameData.weaponShowIndex].isForever && GameData.weaponDatas[GameData.weaponShowIndex].weaponCount <= 0)
		{
			ShowWeapon(0);
		}
	}

	/// <summary>
	/// Buys the shown weapon's pack; short of diamonds, the purchase waits in the queue.
	/// </summary>
	public void BuySelectedWeapon()
	{
		int index = GameData.weaponShowIndex;
		WeaponData weapon = weapons[index];
		if (weapon.buyCost.type == CostType.Diamond)
		{
			DiamondBuyQueue.instance.AddBuyCactus(weapon.buyCost.Value, this);
		}
		weapon.buyCost.Cost(gameObject, (success) =>
		{
			if (weapon.buyCost.type == CostType.Diamond)
			{
				Interface.DiamondChange(GameData.diamondCount - weapon.buyCost.Value, false);
				DiamondBuyQueue.instance.RemoveAll();
			}
			else if (weapon.buyCost.type == CostType.Gold)
			{
				Interface.GoldChange(GameData.goldCount - weapon.buyCost.Value, false);
			}
			int count = GameData.weaponDatas[index].weaponCount + weapon.buyCount;
			UserAllInfo.allInfo.weaponDatas[index].weaponCount = GameData.weaponDatas[index].weaponCount = count;
			CommonUtil.SetDataInt("Weapon" + index + "Count", count);
			TalkingDataAnalytics.ItemPurchase((string)weapon.weaponName, weapon.buyCount, weapon.buyCost);
			SoundManager.instance.PlayBuySuccess();
			ShowWeapon(index);
		});
	}
}
