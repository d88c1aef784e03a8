/*
 * Sets up and runs the player ball: its camera rig, its collider and its links to the level
 * controller, moving bricks and visual helpers. initialize rebuilds the hierarchy the level
 * provides. It detaches the ball, inserts a MeshParent above the mesh and adds a CameraParent
 * holding a spawned camera. It also attaches BallSmoothLook, BallHotColor and AnimBallScale. Each
 * unpaused frame, Update publishes a point just in front of the camera through static fields.
 * While linked to a moving brick the ball copies the brick's displacement, and most other methods
 * forward calls to the helpers or expose transforms and positions.
 */
using UnityEngine;

public class ElementBall : MonoBehaviour
{

    //
    // Fields
    //
    public static float gameCameraPositionX;
    /// <summary>
    /// Static, so any code can read them without a ball reference; Update rewrites them each
    /// unpaused frame.
    /// </summary>
    public static float gameCameraPositionY;
    public static float gameCameraPositionZ;

    static Vector3 gameCameraPosition;

    LevelController _levelController;

    Transform _transform;
    Transform _cameraTransform;
    Transform _cameraParentTransform;
    Transform _ballMeshParentTransform;
    Transform _ballMeshTransform;

    BallSmoothLook ballSmoothLook;

    bool lookNow;

    BallHotColor ballHotColor;
    public float hotTime;
    public BallPartsHolder partsHolder;

    AnimBallScale animBallScale;

    Animation animation;
    AudioSource audioSource;

    ElementMovingBrick _linkedMovingBrick;
    Vector3 _movingBrickStartPosition;
    Vector3 _transformStartPosition;

    void Start()
    {
        // These three are found in Start, which runs before the first Update, not in initialize;
        // PlayeRollSound called before then finds audioSource null.
        partsHolder = GetComponentInChildren<BallPartsHolder>();
        animation = GetComponent<Animation>();
        audioSource = GetComponent<AudioSource>();
    }

    //
    // Public methods
    //

    public static ElementBall getElementBall(GameObject startGO, LevelController levelController)
    {
        GameObject go = startGO.transform.Find("Ball").gameObject;
        ElementBall el = go.AddComponent<ElementBall>();
        el.initialize(startGO, levelController);

        return el;
    }

    public static Vector3 getCameraPosition()
    {
        return gameCameraPosition;
    }
    public void initialize(GameObject startGO, LevelController levelController)
    {
        _levelController = levelController;
        _transform = transform;

        // The StartDirection marker, shifted 1.9 up and 2.8 back in its parent's space, is
        // detached so its world position can serve as the camera's spawn point, and is then
        // destroyed.
        var startDirectionObj = startGO.transform.Find("StartDirection").gameObject;
        startDirectionObj.transform.localPosition += new Vector3(0, 1.9f, -2.8f);
        startDirectionObj.transform.parent = null;
        var startPos = startDirectionObj.transform.position;
        Destroy(startDirectionObj);
        startDirectionObj = null;

        gameObject.transform.parent = null;

        GameObject ballMeshGO = gameObject.transform.Find("BallMesh").gameObject;
        _ballMeshTransform = ballMeshGO.transform;

        // MeshParent copies the ball's exact pose and sits between ball and mesh; AnimBallScale is
        // attached to it, so its changes apply on top of the mesh's own transform.
        GameObject ballMeshParentGO = new GameObject("MeshParent");
        _ballMeshParentTransform = ballMeshParentGO.transform;
        _ballMeshParentTransform.position = gameObject.transform.position;
        _ballMeshParentTransform.rotation = gameObject.transform.rotation;
        _ballMeshParentTransform.parent = gameObject.transform;
        _ballMeshTransform.parent = _ballMeshParentTransform;

        // The camera rig pivots on the ball's centre, so rotations from BallSmoothLook swing the
        // camera around the ball.
        GameObject cameraParentGO = new GameObject("CameraParent");
        _cameraParentTransform = cameraParentGO.transform;
        _cameraParentTransform.position = gameObject.transform.position;
        _cameraParentTransform.rotation = gameObject.transform.rotation;
        _cameraParentTransform.parent = gameObject.transform;

        Quaternion startRotation = startGO.transform.rotation;
        GameObject cameraGO = Instantiate(ResourcesBase.load("Prefabs/Camera/GameCamera") as GameObject, startPos, startRotation) as GameObject;
        cameraGO.name = "GameCamera";

        _cameraTransform = cameraGO.transform;
        // Tilted 25 degrees about its own X axis; assigning the parent afterwards keeps this world
        // pose.
        _cameraTransform.Rotate(25, 0, 0);
        _cameraTransform.parent = cameraParentGO.transform;

        gameCameraPosition = startPos;

        // A trigger collider together with a kinematic, gravity-free rigidbody lets Unity raise
        // OnTriggerEnter for the script-moved ball.
        BoxCollider bCollider = gameObject.AddComponent<BoxCollider>();
        bCollider.isTrigger = true;
        bCollider.size = new Vector3(0.45f, 0.45f, 0.45f);
        bCollider.center = new Vector3(0, -0.2f, 0);

        Rigidbody _body = gameObject.AddComponent<Rigidbody>();
        _body.isKinematic = true;
        _body.useGravity = false;

        gameObject.AddComponent<AudioListener>();

        ballSmoothLook = BallSmoothLook.getBallSmoothLook(cameraParentGO);
        ballHotColor = BallHotColor.getBallHotColor(ballMeshGO);
        animBallScale = AnimBallScale.getAnimBallScale(ballMeshParentGO);
    }

    void Update()
    {
        if (!TimeController.getPause())
        {
            // A quarter unit ahead of the camera along its view direction.
            gameCameraPosition = _cameraTransform.position + _cameraTransform.forward / 4;
            gameCameraPositionX = gameCameraPosition.x;
            gameCameraPositionY = gameCameraPosition.y;
            gameCameraPositionZ = gameCameraPosition.z;
            _transform.position += Vector3.zero;
        }
    }


    public AnimBallScale getAnimBallScale()
    {
        return animBallScale;
    }

    // Moving brick part

    public void onMovingBrickContact(ElementMovingBrick movingBrick)
    {
        _linkedMovingBrick = movingBrick;
        // Start positions of both the brick and the ball are stored, so later moves add only the
        // brick's displacement.
        _movingBrickStartPosition = _linkedMovingBrick.getTransform().position;
        _transformStartPosition = _transform.position;

        _linkedMovingBrick.setBall(this);
    }

    public void onMovingBrickContactEnd()
    {
        _linkedMovingBrick.setBall(null);
        _linkedMovingBrick = null;
    }

    public void onMovingBrickChangePosition()
    {
        // E.g. a ball linked at (0,1,0) on a brick that has since moved from (0,0,0) to (0,0,2) is
        // placed at (0,1,2).
        _transform.position = _transformStartPosition + (_linkedMovingBrick.getTransform().position - _movingBrickStartPosition);
    }

    public ElementMovingBrick getLinkedMovingBrick()
    {
        return _linkedMovingBrick;
    }

    // Connected to moving brick part

    public void onLinkedAnimationStart()
    {
        onMovingBrickContactEnd();
    }

    /// <summary>
    /// Relinks after the animation and takes fresh start positions, so the brick's earlier movement
    /// is not added again; the element must be an ElementMovingBrick for the cast.
    /// </summary>
    public void onLinkedAnimationEnd(LevelElementBase linkedElement)
    {
        onMovingBrickContact((ElementMovingBrick)linkedElement);
    }


    public bool isPillAnimationNow()
    {
        return ballSmoothLook.isPillAnimationNow();
    }

    public void onPillRecieved()
    {
        ballSmoothLook.startPillAnimation();
    }

    public Transform getCameraTransform()
    {
        return _cameraTransform;
    }

    public Transform getBallMeshTransform()
    {
        return _ballMeshTransform;
    }

    public Transform getTransform()
    {
        return _transform;
    }

    public Vector3 getFallDirection()
    {
        // Opposite the ball's own up axis, so falling follows the ball's orientation rather than
        // world down.
        return -_transform.up;
    }

    public Vector3 getPosition()
    {
        return _transform.position;
    }

    public Vector3 getPositionAround(ElementsAroundType type)
    {
        return ElementsAround.getPositionAround(getTransform(), type);
    }


    public Vector3[] getPositionsBehind()
    {
        return ElementsBehind.getPositionsBehind(getTransform());
    }


    public bool isLookNow()
    {
        return lookNow;
    }

    public void lookAt(float deltaPositionX, float deltaPositionZ)
    {
        ballSmoothLook.lookAt(deltaPositionX, deltaPositionZ);
        lookNow = true;
    }

    public void stopLook()
    {
        ballSmoothLook.stopLook();
        lookNow = false;
    }

    public float getHotTime()
    {
        return hotTime;
    }

    public void setHotTime(float value)
    {
        hotTime = value;
        ballHotColor.setHotTime(hotTime);
    }

    public void setCameraEnabled(bool enabled)
    {
        _cameraTransform.GetComponent<Camera>().enabled = enabled;
    }

    void OnTriggerEnter(Collider other)
    {
        // Every trigger contact is passed to the level controller.
        _levelController.onBallCollision(other);
    }

    public void onBallChangePosition()
    {
    }

    public void destroyElement()
    {
        _transform = null;
        Destroy(gameObject);
    }

    public void PlayeRollSound(bool play)
    {
        audioSource.mute = !play;
    }
}
