using UnityEngine;

public class UserReportingConfigureOnly : MonoBehaviour
{
   
        // Start is called before the first frame update
        void Start()
        {
            // Configures only when no client exists, so a client set up elsewhere is kept.
            if (Unity.Cloud.UserReporting.Plugin.UnityUserReporting.CurrentClient == null)
            {
                Unity.Cloud.UserReporting.Plugin.UnityUserReporting.Configure(); // configure only
            }
        }
}
