/*
 * Watches the selected motor every frame. When a different MotorData object is selected, it shows
 * that motor's grade icon and name and spawns the change effect at the icon.
 */
using UnityEngine;

namespace UI
{
    public class TopMotorInfoController : MonoBehaviour
    {
        public UISprite iconSprite;
        public UILabel nameLabel;

        public GameObject changeEffect;

        private MotorData motorData;

        void Start()
        {
            // Calling Update from Start fills the icon and name before the first frame, and this
            // first call also spawns the effect.
            Update();
        }

        void Update()
        {
            // Compares references, so changes to the fields of the same MotorData do not refresh
            // the display.
            if (motorData != MotorShowController.instance.SelectedMotor())
            {
                motorData = MotorShowController.instance.SelectedMotor();
                ShowIcon(motorData.motorGrade);
                ShowName((string)motorData.motorName);
                ShowEffect();
            }
        }

        private void ShowIcon(int grade)
        {
            UI.UIInfo.SetMotorGradeIcon(iconSprite, grade);
        }

        private void ShowName(string name)
        {
            nameLabel.text = name;
        }

        private void ShowEffect()
        {
            Instantiate(changeEffect, iconSprite.gameObject.transform.position, Quaternion.Euler(0, 0, -90));
        }
    }
}
