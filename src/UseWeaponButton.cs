/*
 * Shows the selected weapon's small icon and fires the weapon on click. In the guide scene the
 * click closes the guide and fires one frame later.
 */
using UnityEngine;
using UI;
using System.Collections;

public class UseWeaponButton : MonoBehaviour {

    public UISprite iconUI;

    void Start() {
        UpdateIcon();
    }

    void OnEnable()
    {
        UpdateIcon();
    }

    void UpdateIcon()
    {
        // The icon is left as it is until play has started and a weapon is selected. Unknown
        // weapon types also keep the current sprite.
        if (!GameData.isStartToPlay || GameData.selectedWeapon == null)
        {
            return;
        }
        switch (GameData.selectedWeapon.type)
        {
            case WeaponType.Boots:
                iconUI.spriteName = "Icon_Weapon_Boots_Small";
                break;
            case WeaponType.Bat:
                iconUI.spriteName = "Icon_Weapon_Bat_Small";
                break;
            case WeaponType.Chain:
                iconUI.spriteName = "Icon_Weapon_Chain_Small";
                break;
            case WeaponType.Cactus:
                iconUI.spriteName = "Icon_Weapon_Cactus_Small";
                break;
            default:
                break;
        }
    }

	public void OnClick () {
        if (GameData.isInGuideScene)
        {
            GuideExeMessage.instance.CloseGuide();
            // In the guide the weapon fires through the coroutine, after CloseGuide has run.
            StartCoroutine(UseWeapon());
        }
        else
        {
            PlayExeMessage.instance.UseWeapon();
        }
	}

    IEnumerator UseWeapon()
    {
        // yield return 0 waits one frame before firing.
        yield return 0;
        PlayExeMessage.instance.UseWeapon();
    }
}
