/*
 * Runs the game-over scene. Start schedules the panel to appear after showGameOverPanelTimer
 * seconds, spawns the saved character in its death pose and aims the virtual camera at a named
 * object. Both buttons set LoadingManager.indexScene before loading scene 0.
 */
using System.Collections;
using Cinemachine;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverManager : MonoBehaviour
{
    public Animation _animation;
    public GameOverSceneLoadManager gameOverSceneLoadManager;
    public CinemachineVirtualCamera cmVirtualCamera;
    public GameObject gameOverPanel_Obj;
    public float showGameOverPanelTimer;
    void Start()
    {
        StartCoroutine("ShowGameOverPanel");
        gameOverSceneLoadManager.LoadCharacter();
        ReferenceToTargetCamera();
    }


    void ReferenceToTargetCamera()
    {
        Transform cmLookAt = GameObject.Find("GameOverTargetCamera").GetComponent<Transform>();
        cmVirtualCamera.LookAt = cmLookAt;
    }
    IEnumerator ShowGameOverPanel()
    {
        yield return new WaitForSeconds(showGameOverPanelTimer);
        gameOverPanel_Obj.SetActive(true);
        _animation.Play("GameOver");
    }
    public void RestartGameButton()
    {
        // The requested index travels through the static field, since both buttons load scene 0.
        LoadingManager.indexScene = 2;
        SceneManager.LoadScene(0);
    }
    public void ReturnMainMenuButton()
    {
        LoadingManager.indexScene = 1;
        SceneManager.LoadScene(0);
    }
}
