/*
 * Physics piece of the shattered ball: it can be tinted for a heat failure and plays one shared
 * crash sound on first impact. When told to fall, it turns on physics and destroys itself four
 * seconds later.
 */
using System.Collections;
using UnityEngine;

public class ElementBallPart : MonoBehaviour
{
    /// <summary>
    /// Static, so one crash sound plays per shatter across all pieces; each Awake resets it, and
    /// Awake runs when an inactive piece is first activated.
    /// </summary>
    static bool crashSoundPlayed = false;
    Material material;
    Rigidbody rb;

    private void Awake()
    {
        crashSoundPlayed = false;
        material = GetComponent<Renderer>().material;
        rb = GetComponent<Rigidbody>();
        GameAnimationManager animManager = FindObjectOfType<GameAnimationManager>();

        if (animManager.getAnimationNowType() == GameAnimationType.HotFail)
        {
            material.color = new Color(material.color.r, 0, 0);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (!crashSoundPlayed && !collision.transform.CompareTag("BallPart"))
        {
            print("Ball crash sound");
            SoundController.instance.PlayBallCrash();
            crashSoundPlayed = true;
        }
    }

    public void Fall()
    {
        rb.isKinematic = false;
        rb.useGravity = true;
        StartCoroutine(DestroyWithDelay(4.0f));
    }

    public void ExitFall()
    {
        rb.isKinematic = false;
        rb.useGravity = true;
        gameObject.layer = LayerMask.NameToLayer("Default");
        StartCoroutine(DestroyWithDelay(4.0f));
    }

    private IEnumerator DestroyWithDelay(float time)
    {
        yield return new WaitForSeconds(time);
        Destroy(gameObject);
    }
}
