using UnityEngine;

/// <summary>
/// This class has no behaviour yet and only serves as a marker component.
/// </summary>
public class GrayHeart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
