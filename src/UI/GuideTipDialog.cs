/*
 * Shows exactly one of two objects at start: goForce when the forced-guide switch is on, goNormal
 * otherwise.
 */
using UnityEngine;

namespace UI {
    public class GuideTipDialog : MonoBehaviour {
        public GameObject goNormal;
        public GameObject goForce;

        void Start() {
            goNormal.SetActive(!FunctionSwitchController.instance.IsForceGuide);
            goForce.SetActive(FunctionSwitchController.instance.IsForceGuide);
        }
    }
}
