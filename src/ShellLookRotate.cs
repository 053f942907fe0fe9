using UnityEngine;
//this refrence On Shell Prafab.
public class ShellLookRotate : MonoBehaviour
{
    private Transform _transformObj;
    [SerializeField]
    private Transform _cameraObj;
    // Start is called before the first frame update
    void Start()
    {
        _transformObj = GetComponent<Transform>();
        // This overwrites any serialized camera and needs an object tagged MainCamera when Start
        // runs.
        _cameraObj = GameObject.FindWithTag("MainCamera").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        // Faces the camera from wherever the shell is, re-read each frame.
        _transformObj.transform.rotation = Quaternion.LookRotation(_cameraObj.transform.position - _transformObj.position);
    }
}
