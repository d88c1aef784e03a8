/*
 * Plays the ball breaking apart, either on a failure or on reaching the exit. Both paths set the
 * scene-wide Physics.gravity to 9.8 along a given direction and show the pieces held in Parts. On
 * failure each piece starts falling 0.1 seconds later. On exit the game is marked ended, piece
 * colliders come back one per frame, and the object holding BallHotColor is hidden and spun.
 * BallPartsTrigger is then told to move so it can drop the pieces it catches.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BallPartsHolder : MonoBehaviour
{
    public List<ElementBallPart> Parts;
    private float rotateTime = 2.0f;

    public void DestroyAnimation(Vector3 gravityDirection)
    {
        Physics.gravity = gravityDirection * 9.8f;
        ActivateParts();
        StartCoroutine(DestroyCoroutine());
    }

    public void ExitAnimation()
    {
        Vector3 gravityDirection = FindObjectOfType<ExitParts>().transform.up;
        FindObjectOfType<GameMainController>().setGameEnd();
        Physics.gravity = gravityDirection * 9.8f;
        foreach (ElementBallPart part in Parts)
            part.GetComponent<MeshCollider>().enabled = false;
        ActivateParts();
        StartCoroutine(EnableColliders());

        MeshRenderer renderer = FindObjectOfType<BallHotColor>().GetComponent<MeshRenderer>();
        if (renderer != null)
            renderer.enabled = false;
        StartCoroutine(RotateBallParts(gravityDirection));
        FindObjectOfType<BallPartsTrigger>().Move();
    }

    private void ActivateParts()
    {
        foreach (ElementBallPart part in Parts)
        {
            part.gameObject.SetActive(true);
        }
    }

    private IEnumerator EnableColliders()
    {
        foreach (ElementBallPart part in Parts)
        {
            part.GetComponent<MeshCollider>().enabled = true;
            yield return null;
        }
    }

    private IEnumerator DestroyCoroutine()
    {
        yield return new WaitForSeconds(0.1f);
        foreach (ElementBallPart part in Parts)
        {
            part.Fall();
        }
    }

    private IEnumerator RotateBallParts(Vector3 gravityDirection)
    {
        yield return new WaitForSeconds(0.2f);
        GameObject ballModel = FindObjectOfType<BallHotColor>().gameObject;
        float time = 0;
        float speed = 20.0f;

        while (time < rotateTime)
        {
            // Speed starts at 20 and gains 200 per second during the first second, reaching about
            // 220 degrees per second, then holds until rotateTime, 2 seconds, runs out.
            if (time < 1)
                speed += Time.deltaTime * 200.0f;
            ballModel.transform.Rotate(gravityDirection * Time.deltaTime * speed, Space.World);
            time += Time.deltaTime;
            yield return null;
        }
    }
}
