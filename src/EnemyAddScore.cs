/*
 * When an enemy dies, shows "+" and enemyScore on the shared HUD text and plays its "AddScore"
 * animation. It also adds enemyScore to the gold total kept in PlayerPrefs under "GoldKey".
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyAddScore : MonoBehaviour
{
    public GameController gameController;

    public Text addScore_Test;

    public Animation addScoreAnim;

    public int enemyScore;

    float gold;
    // Start is called before the first frame update
    void Start()
    {
        gameController = GameObject.FindWithTag("GameController").GetComponent<GameController>();
        addScoreAnim = gameController.hud.addScoreText_Obj.GetComponent<Animation>();
        addScore_Test = gameController.hud.addScoreText_Obj.GetComponent<Text>();

    }

    public void AddScoreFunction()
    {
        //Gold
        addScore_Test.text = "+" + enemyScore;
        addScoreAnim.Play("AddScore");

        // GetFloat returns 0 when the key is missing, so the first kill stores just enemyScore.
        gold = PlayerPrefs.GetFloat("GoldKey") + enemyScore;
        PlayerPrefs.SetFloat("GoldKey", gold);
    }
}
