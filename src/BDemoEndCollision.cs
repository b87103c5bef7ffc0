/*
 * Ends a demo run when the rigidbody hits one of three named objects. A hit on the cube knocks the
 * body back, a hit on the ledge pushes it forward, and any of the three frees the body's
 * constraints and starts a coroutine. The coroutine plays the crash sound, writes the level
 * statistics into the shared game manager, waits three seconds, clears the power-up flags and
 * shows the completion canvas. Freeing the constraints also acts as a guard, so a hit while they
 * are already None does not start the sequence again.
 */
using UnityEngine;
using System.Collections;

public class BDemoEndCollision : MonoBehaviour
{
    public Canvas Complete;

    void OnCollisionEnter(Collision objCollision) 
    {
        if (objCollision.gameObject.name == "Cube" || objCollision.gameObject.name == "Ledge1A" || objCollision.gameObject.name == "WoodBeam")
        {
            if (objCollision.gameObject.name == "Cube")
            {
                // Impulse along the body's own negative forward axis knocks it backwards off the
                // cube; the ledge case below pushes along positive forward instead.
                rigidbody.AddRelativeForce(Vector3.forward * -150, ForceMode.Impulse);
            }

            if (objCollision.gameObject.name == "Ledge1A")
            {
                rigidbody.AddRelativeForce(Vector3.forward * 150, ForceMode.Impulse);
            }

            if (GetComponent<Rigidbody>().constraints != RigidbodyConstraints.None)
            {
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                StartCoroutine(Restart());
            }
        }

    }

    private IEnumerator Restart()
    {
        Camera.main.GetComponent<MotionBlur>().enabled = true;
        GameObject.Find("Audio").GetComponent<AudioSource>().Stop();

        // Sound plays when the setting is 1 or was never saved, so a fresh install counts as sound
        // on.
        if (PlayerPrefs.GetInt("Sound") == 1 || !PlayerPrefs.HasKey("Sound"))
        {
            GameObject.Find("Audio").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("Audio").GetComponent<BAudio>().Collision);
        }

        CGameManager.Instance.Variables.LevelState = CGameManager.CGameVariables.ELevelState.Ended;
        CGameManager.Instance.Variables.LevelStatistics.Time = (int)Time.timeSinceLevelLoad;
        CGameManager.Instance.Variables.LevelStatistics.Distance = (int)transform.position.z;
        // Score is the distance plus the lights collected. For example, a z of 212.7 truncates to
        // 212, and 15 lights brings the score to 227.
        CGameManager.Instance.Variables.LevelStatistics.Score = CGameManager.Instance.Variables.LevelStatistics.Distance + CGameManager.Instance.Variables.LevelStatistics.LightsCollected;
        // The statistics are written before the three-second wait; the power-up flags are cleared
        // and the canvas shown only after it.
        yield return new WaitForSeconds(3.0f);
        CGameManager.Instance.Variables.PowerUpStatistics.HasShield = false;
        CGameManager.Instance.Variables.PowerUpStatistics.HasMagnet = false;
        CGameManager.Instance.Variables.PowerUpStatistics.HasTime = false;
        this.Complete.enabled = true;
    }
}
