/*
 * Manages one pending random bonus prop. Its index is saved under "RandomPropIndex", where -1
 * means none, and is loaded into GameData.randomProp on Start and OnEnable. GetRandomProp rolls a
 * new index, saves it, rewrites the label and spawns an effect. Update shows the label and
 * background only while a prop is pending. PropSelectedInfo.InitRandonProp sets the saved index
 * back to -1 once the prop has been applied.
 */
using UnityEngine;

public class RandomProp : MonoBehaviour
{
	public static RandomProp instance;

	public PropInfo[] randomPropInfos;

	public GameObject BackGround;
	public UILabel infoLabel;
	public GameObject changeEffect;

	#region Mono Behaviour Methods

	public void Init()
	{
		instance = this;
	}

	void Start()
	{
		InitRandomProp();
		Update();
	}

	void OnEnable()
	{
		InitRandomProp();
		Update();
	}

	void Update()
	{
		if (GameData.randomProp != null)
		{
			if (!infoLabel.gameObject.activeInHierarchy)
			{
				infoLabel.gameObject.SetActive(true);
			}

			if (!BackGround.gameObject.activeInHierarchy)
			{
				BackGround.gameObject.SetActive(true);
			}
		}
		else
		{
			if (infoLabel.gameObject.activeInHierarchy)
			{
				infoLabel.gameObject.SetActive(false);
			}

			if (BackGround.gameObject.activeInHierarchy)
			{
				BackGround.gameObject.SetActive(false);
			}
		}
	}

	#endregion

	#region Public Methods

	public void GetRandomProp()
	{
		// The int overload of Random.Range excludes its maximum, so the index is always from 0 to
		// Length-1.
		GameData.randomPropIndex = Random.Range(0, randomPropInfos.Length);
		CommonUtil.SetDataInt("RandomPropIndex", GameData.randomPropIndex, true);
		GameData.randomProp = randomPropInfos[GameData.randomPropIndex];

		UpdateLabel();

		ShowChangeEffect();
	}

	#endregion

	#region Private Methods

	private void ShowChangeEffect()
	{
		// Spawns the effect at this object's position, rotated -90 degrees about z. The instance
		// is not kept.
		Instantiate(changeEffect, gameObject.transform.position,
		            Quaternion.Euler(0, 0, -90));
	}

	/// <summary>
	/// The saved index is used directly as an array index. The default of -1 leaves no prop
	/// pending.
	/// </summary>
	private void InitRandomProp()
	{
		GameData.randomPropIndex = CommonUtil.GetDataInt("RandomPropIndex", -1);
		if (GameData.randomPropIndex != -1)
		{
			GameData.randomProp = randomPropInfos[GameData.randomPropIndex];
		}
		else
		{
			GameData.randomProp = null;
		}
	}

	private void UpdateLabel()
	{
		// Update runs first so the label object is active before its text is set.
		Update();

		string str = "";
		switch(GameData.randomProp.type)
		{
			case PropType.Coin:
			str = "" + XLocalization.Translator.Localize("RANDOMPROP_INIT")
				+ GameData.randomProp.value + XLocalization.Translator.Localize("RANDOMPROP_INIT_1");
			break;
			case PropType.StartSprint:
			str = XLocalization.Translator.Localize("COMMONUTIL_44")
				+ GameData.randomProp.value + XLocalization.Translator.Localize("UI_UIINFO_25");
			break;
			case PropType.Nitrogen:
			str = XLocalization.Translator.Localize("RANDOMPROP_INIT_2") + GameData.randomProp.value + "%";
			break;
			case PropType.Performance:
			str = XLocalization.Translator.Localize("UI_UIINFO_29") + GameData.randomProp.value + "%";
			break;
			case PropType.RevivalSprint:
			str = XLocalization.Translator.Localize("UI_UIINFO_28")
				+ GameData.randomProp.value + XLocalization.Translator.Localize("UI_UIINFO_25");
			break;
			case PropType.Weapon:
			// For Weapon, the value is an index into WeaponSelectController.instance.weapons, and
			// the name is cast to string.
			str = XLocalization.Translator.Localize("RANDOMPROP_INIT_3")
				+ (string)WeaponSelectController.instance.weapons[(int)GameData.randomProp.value].weaponName
				+ XLocalization.Translator.Localize("RANDOMPROP_INIT_4");
			break;
			default:
			break;
		}
		infoLabel.text = str;
	}

	#endregion
}
