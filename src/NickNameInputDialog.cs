/*
 * A component whose Start and Update hooks have empty bodies.
 */
using UnityEngine;

public class NickNameInputDialog : MonoBehaviour {

    void Start() {  

    }

    void Update() {
        
    }
}
