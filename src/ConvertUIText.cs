/*
 * Passes the attached Text's content through Fa.faConvert at start, and again on each
 * TranslateToFAFunction call.
 */
using Fa = System.Collections.Fa;
using UnityEngine;
using UnityEngine.UI;

public class ConvertUIText : MonoBehaviour
{
    void Start()
    {
        GetComponent<Text>().text = Fa.faConvert(GetComponent<Text>().text);
    }

    public void TranslateToFAFunction()
    {
        GetComponent<Text>().text = Fa.faConvert(GetComponent<Text>().text);
    }
}
