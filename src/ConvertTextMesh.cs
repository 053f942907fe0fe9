/*
 * Replaces this object's TextMesh text once at start with Fa.faConvert's result.
 */
using Fa = System.Collections.Fa;
using UnityEngine;
using UnityEngine.UI;





public class ConvertTextMesh : MonoBehaviour
{
   
    void Start()
    {
        GetComponent<TextMesh>().text = Fa.faConvert(GetComponent<TextMesh>().text);

    }



}
