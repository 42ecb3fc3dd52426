using UnityEngine;

// The pause (dialog 10 of DialogsControl): its ContinueButton counts the game back in (MainController.UnPauseTheGame).
public class PauseDialog : MonoBehaviour
{
    public Camera HudCamera;
    public MainController mainControll;

    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            RaycastHit hit;
            Ray ray = HudCamera.ScreenPointToRay(Input.mousePosition + Vector3.forward * 4.71f);

            // Any release over ContinueButton within 30 units unpauses, wherever the press began.
            if (Physics.Raycast(ray, out hit, 30) && hit.transform.name == "ContinueButton")
            {
                mainControll.UnPauseTheGame();
            }
        }
    }
}
