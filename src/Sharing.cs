/*
 * Unity component whose public Share method hands a fixed title and message to AndroidSocialGate's
 * share intent.
 */
using UnityEngine;

public class Sharing : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }

    public void Share()
    {
        // The third argument is passed as an empty string.
        AndroidSocialGate.StartShareIntent("Share with your friends", "Hey, take a look at this app - https://play.google.com/store/apps/details?id=com.examplestudio.dungeonamazonrun", string.Empty);
    }
}
