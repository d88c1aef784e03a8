/*
 * Sweeps a trigger box backwards during the exit animation and releases the ball pieces it
 * touches. Move starts three coroutines that share movingTime. SmoothMove counts movingTime down
 * while moving the box. PartsFalling drops one queued piece every 0.1 seconds while movingTime
 * stays above zero. OnCollider turns the box collider on after 0.2 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BallPartsTrigger : MonoBehaviour
{
    private Queue<ElementBallPart> ballParts;
    public float movingTime = 1.5f;

    private BoxCollider bc;

    void Start()
    {
        ballParts = new Queue<ElementBallPart>();
        bc = GetComponent<BoxCollider>();
    }

    public void Move()
    {
        StartCoroutine(OnCollider());
        StartCoroutine(SmoothMove());
        StartCoroutine(PartsFalling());
    }

    IEnumerator SmoothMove()
    {
        // Taken from the starting movingTime, so the box covers one unit along its back axis in
        // total, e.g. 1.5 seconds at about 0.667 units per second.
        float inversMovingTime = 1.0f / movingTime;
        while (movingTime > 0)
        {
            movingTime -= Time.deltaTime;
            transform.Translate(Vector3.back * Time.deltaTime * inversMovingTime);
            yield return null;
        }
    }

    IEnumerator OnCollider()
    {
        yield return new WaitForSeconds(0.2f);
        bc.enabled = true;
    }

    IEnumerator PartsFalling()
    {
        while (movingTime > 0)
        {
            if (ballParts.Count >= 1)
            {
                ballParts.Dequeue().ExitFall();
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        ElementBallPart part = other.GetComponent<ElementBallPart>();

        if (part != null)
        {
            ballParts.Enqueue(part);
        }
    }
}
