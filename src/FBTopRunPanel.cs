/*
 * Each frame, hides this panel once the Facebook session is invalid or the network is unreachable.
 */
using UnityEngine;

public class FBTopRunPanel : MonoBehaviour
{

    void Update()
    {
        if (gameObject.activeInHierarchy)
        { 
            gameObject.SetActive(FacebookSDKManager.Instance.IsSessionValid() && Application.internetReachability != NetworkReachability.NotReachable);
        }
    }
}
