using UnityEngine;

/// <summary>
/// Survives scene loads and logs the quality level every frame, to check it holds across scenes.
/// </summary>
public class TestSettings : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log("Quality Setting" + QualitySettings.GetQualityLevel());
    }
}
