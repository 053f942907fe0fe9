/*
 * Pressing C saves a PNG screenshot named screenFilePrefix plus a counter starting at 0.
 */
using UnityEngine;

public class SaveScreenshot : MonoBehaviour {
    public string screenFilePrefix = "screenshot_";
    int screenshotId = 0;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.C))
        {
            ScreenCapture.CaptureScreenshot(screenFilePrefix + screenshotId + ".png");          
            screenshotId++;
        }
    }
}
