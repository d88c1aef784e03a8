/*
 * Tilts the camera rig around the ball from look input and plays two timed animations on it.
 * lookAt turns input offsets into rotations passed through SmoothLook. stopLook starts the return
 * animation, which eases the rig from its last averaged rotation back to the original one.
 * startPillAnimation starts a shake of ten 0.2-second segments at half game speed, widening and
 * then narrowing the field of view. When the shake ends it restores speed and field of view and
 * hands over to the return animation. Update drives both animations from the shared countdown in
 * time, and the return animation takes priority.
 */
using UnityEngine;

public class BallSmoothLook : MonoBehaviour {

	//
	// Constants
	//

    public const bool smooth_enabled = true;

	public const float sensitivityX = 20.0f;
	public const float sensitivityY = 15.0f;

	public const float animationReturnTime = 0.3f;
	public const float animationPillTime = 0.2f;
	public const int animationPillCount = 10;

	//
	// Fields
	//

	Transform _transform;
	Camera _camera;
	
	SmoothLook smoothLook;
	
	float rotationEndX;
	float rotationEndY;

	float time;
	bool animationReturn;

	bool animationPill;
	bool animationPillDirection;
	int animationPillCounter;



	//
	// Public methods
	//

	public static BallSmoothLook getBallSmoothLook (GameObject cameraParentGO) 
	{
		BallSmoothLook bsl = cameraParentGO.AddComponent<BallSmoothLook>();

		bsl.initialize();

		return bsl;
	}

	public void initialize () 
	{
		_transform = transform;
		_camera = _transform.Find( "GameCamera" ).GetComponent<Camera>();

		smoothLook = new SmoothLook();

		smoothLook.minimumX = -70;
		smoothLook.maximumX = 70;

		smoothLook.minimumY = -45;
		smoothLook.maximumY = 45;

		smoothLook.frameCounter = 10;
		smoothLook.originalRotation = _transform.localRotation;
	}

	void Update () {

		if (animationReturn || animationPill) 
		{
			time -= Time.deltaTime;

			if (time > 0) 
			{
				if (animationReturn) 
				{
					// Linear fade: rotation = end * time / 0.3, so at time 0.15 the rig is halfway
					// back.
					smoothLook.rotationY = rotationEndY * time / animationReturnTime;
					smoothLook.rotationX = rotationEndX * time / animationReturnTime;
					_transform.localRotation = smoothLook.getLocalRotation ( false );
				}
				else if (animationPill) 
				{
					float dY = 100 * Time.deltaTime;
					float dX = dY / 2;

					// With the count starting at 10, segments 10 to 6 widen the view by 20 degrees
					// per second and segments 5 to 1 narrow it back.
					if (animationPillCounter > animationPillCount / 2) 
					{
						_camera.fieldOfView += sensitivityX * Time.deltaTime;
					}
					else 
					{
						_camera.fieldOfView -= sensitivityX * Time.deltaTime;
					}

                    // Odd segments flip one axis, chosen by direction; even segments with
                    // direction set reverse both axes at double size.
                    if (animationPillCounter % 2 == 1)
                    {
                        if (animationPillDirection)
                        {
                            dY = -dY;
                        }
                        else 
                        {
                            dX = -dX;
                        }
                    }
                    else if (animationPillDirection)
                    {
                        dY = -dY * 2;
                        dX = -dX * 2;
                    }

                    smoothLook.rotationY += ( Random.value + 1 ) * dY;
					smoothLook.rotationX += ( Random.value + 1 ) * dX;

                    _transform.localRotation = smoothLook.getLocalRotation(true);
                }
            } 
			else 
			{
				if (animationReturn) 
				{
					_transform.localRotation = smoothLook.originalRotation;
					onAnimationReturnEnd();
				}
				else if (animationPill) 
				{
					animationPillCounter --;
					
					if (animationPillCounter > 0) 
					{
						// Direction toggles each time the count becomes odd, i.e. at 9, 7, 5, 3
						// and 1.
						if (animationPillCounter % 2 == 1) 
						{
							animationPillDirection = ! animationPillDirection;
						}

						time = animationPillTime;
					}
					else 
					{
						TimeController.setGameTimeScale ( 1.0f );
						_camera.fieldOfView = 60;
						animationPill = false;
						stopLook();
					}
				}

			}

		}
	}


	public void lookAt (float deltaPositionX, float deltaPositionZ) 
	{
		// A running return animation is ended first, since Update would otherwise keep overwriting
		// the rotation set here.
		if (animationReturn) 
		{
			onAnimationReturnEnd ();
		}

		smoothLook.rotationY = -deltaPositionZ * sensitivityY;
		smoothLook.rotationX = -deltaPositionX * sensitivityX;

        _transform.localRotation = smoothLook.getLocalRotation(true);
    }

	public void stopLook () {
        time = animationReturnTime;

        rotationEndX = smoothLook.rotAverageX;
        rotationEndY = smoothLook.rotAverageY;

        animationReturn = true;
	}

	void onAnimationReturnEnd () {
		
		smoothLook.rotationY = 0.0f;
		smoothLook.rotationX = 0.0f;
		
		smoothLook.rotArrayY.Clear ();
		smoothLook.rotArrayX.Clear ();
		
		animationReturn = false;
	}

	public bool isPillAnimationNow () {
		return animationPill;
	}

	public void startPillAnimation () {

		// Update checks the return animation first, so the shake would not run until that
		// animation is cleared.
		if (animationReturn) 
		{
			onAnimationReturnEnd();
		}

		animationPill = true;
		time = animationPillTime;
		animationPillCounter = animationPillCount;

		TimeController.setGameTimeScale ( 0.5f );
	}



}
