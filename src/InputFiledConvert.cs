/*
 * Each physics step, sets TextReal's text to Fa.faConvert of TextFake's text.
 */
using UnityEngine;
using Fa = System.Collections.Fa;
using UnityEngine.UI;

public class InputFiledConvert : MonoBehaviour
{
    public Text TextReal;
    public Text TextFake;
    private void FixedUpdate()
    {
        TextReal.text = Fa.faConvert(TextFake.text);
    }
}
