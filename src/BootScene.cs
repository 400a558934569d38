/*
 * On start, immediately loads the login scene from the boot scene.
 */
using UnityEngine;

public class BootScene : MonoBehaviour {
    private void Start() {
        Application.LoadLevel(Scene.LoginScene);
    }
}
