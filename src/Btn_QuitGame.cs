/*
 * Closes the application when the button is clicked.
 */
using UnityEngine;

public class Btn_QuitGame : MonoBehaviour {

    private void OnClick() {
        Application.Quit();
    }
}
