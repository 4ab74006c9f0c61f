using UnityEngine;
using UnityEngine.Localization;


/// <summary>
/// Empty screen with no behaviour yet.
/// </summary>
public class VideoUI : MonoBehaviour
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
