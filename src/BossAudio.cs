using UnityEngine;

/// <summary>
/// Holds no behaviour; boss music is played through SoundScript from BossScript.
/// </summary>
public class BossAudio : MonoBehaviour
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
