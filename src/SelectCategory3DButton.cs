/*
 * Clicking this object's collider makes it MenuManager's selected category button, then has the
 * store item manager disable all category buttons and run category selection.
 */
using UnityEngine;

public class SelectCategory3DButton : MonoBehaviour
{
    [Header("Refrences")]
    public MenuManager menuManager;
   public GameObject[] categoryButton_Obj;
    public int categoryID;



    [Header("All Camera")]
    public GameObject viewStore_Cam;
    public GameObject characterCategory_Cam;
    public GameObject rifleCategory_Cam;
    public GameObject pistalCategory_Cam;
    public GameObject swordCategory_Cam;

    void Start()
    {
        // Overwrites any inspector-assigned menuManager with the one on the GameController-tagged
        // object.
        menuManager = GameObject.FindWithTag("GameController").GetComponent<MenuManager>();
        viewStore_Cam = menuManager.cMViewStore_Obj;
    }

    private void OnMouseDown()
    {      
        menuManager.categoryBtn_Obj = gameObject;
        menuManager.storeItemManager.disableAllCategoryButton();
        menuManager.storeItemManager.SelectCategorysFunction();
    }
}
