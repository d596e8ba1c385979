using UnityEngine;

public class NitroGo : MonoBehaviour {

    public TutorialLevel2 mTutLevel2;
    bool doitonce;

    /// <summary>
    /// The nitro lesson's trigger on the training road. The player's car entering it runs
    /// ShowNitro, once only.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (!doitonce && other.CompareTag("PlayerBody"))
        {
            doitonce = true;
            mTutLevel2.ShowNitro();
        }
    }
}
