/*
 * Lets the player drag the camera sideways with the left mouse button. A press records the
 * cursor's world x. On each held frame where the cursor has moved, a target x is computed and a
 * coroutine eases the object's local x toward it. The move is kept between two block points in the
 * room, using two child points that mark the view's left and right edges. During a drag it turns
 * off the current page's camera following if that page is scrolling and following, and turns it
 * back on at release.
 */
using GameData;
using UnityEngine;
using System.Collections;

public class CameraDrag : MonoBehaviour
{
    private Coroutine _coroutine;
    private Vector3 _endPosition;
    /// <summary>
    /// Starts false in Start, and nothing here sets it true. While it is false, MoveToPosition
    /// exits at its first check, so drags do not move the camera.
    /// </summary>
    public bool IsDragable { get; set; }

    public bool IsDragging { get; set; }

    private Vector3 _startDurg;

    /// <summary>
    /// World cursor position from the previous held frame; a move is computed only when the cursor
    /// differs from it.
    /// </summary>
    private Vector3 _cursorPositionCache;
    // Use this for initialization
    void Start ()
    {
        _leftCamPoint = gameObject.transform.Find("LeftCamPoint");
        _rightCamPoint = gameObject.transform.Find("RightCamPoint");
        _rightBlockPoint = GameObject.Find("Game/BackgroundHolder/Room/RightBlockPoint").transform;
	    _leftBlockingPoint = GameObject.Find("Game/BackgroundHolder/Room/LeftBlockPoint").transform;

	    IsDragable = false;
	    IsDragging = false;

	    // Update reads this on every press and release, so the page that is current when Start
	    // runs must implement the follow interface.
	    _cameraFollow = GameApp.Game.Instance.GetManager<GameCore.Managers.IUIManager>().GetCurrentPage()
	        as GameCore.Managers.ICameraFollowFunctionality;
	}
	
    private Transform _leftCamPoint;
    private Transform _rightCamPoint;
    private Transform _rightBlockPoint;
    private Transform _leftBlockingPoint;
    private GameCore.Managers.ICameraFollowFunctionality _cameraFollow;
	// Update is called once per frame
    void Update() {

        if (Input.GetMouseButtonDown(0))
        {
            _startDurg = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);

            IsDragging = true;
	        if (_cameraFollow.IsScrollingNow()&&_cameraFollow.IsFollowing())
	        {
	            _cameraFollow.SwitchFollowPossibility();
	        }
	    }

	    

        if (Input.GetMouseButtonUp(0))
        {
            // Release stops any running move, so the camera stays where it is when the button is
            // lifted.
            StopMyCoroutine();

	        IsDragging = false;

	        if (_cameraFollow.IsScrollingNow() && !_cameraFollow.IsFollowing())
	        {
	            _cameraFollow.SwitchFollowPossibility();
	        }
        }

        if (Input.GetMouseButton(0))
        {
            Vector3 endPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            if (_cursorPositionCache != endPosition)
            {
                // The offset is measured from the press point, not the last frame, and is added to
                // the current local x. For example, a start of 2 and a cursor now at 1.5 give
                // target = local x + 0.5, which moves the camera opposite to the drag.
                var endPositionX = _startDurg.x - endPosition.x;

                _endPosition = new Vector3(gameObject.transform.localPosition.x + endPositionX, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);

                if (_startDurg.x == _endPosition.x)
                {
                    return;
                }

                // Restarting keeps a single move coroutine running at a time.
                StopMyCoroutine();
                _coroutine = StartCoroutine(MoveToPosition());
            }

            _cursorPositionCache = endPosition;
        }
    }

    IEnumerator MoveToPosition()
    {
        // Loops until local x equals the target exactly, taking one step per frame.
        while (gameObject.transform.localPosition.x != _endPosition.x)
        {
            if (!IsDragable)
            {
                yield break;
            }
            // If the view's right edge is within 0.1 of the right block, the camera is pushed back
            // 0.01 and the move ends. The left case mirrors this and also resets the target to the
            // current position.
            if (_rightCamPoint.position.x + 0.1f > _rightBlockPoint.position.x)
            {
                gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x - 0.01f, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
                yield return new WaitForEndOfFrame();

                yield break;
            }

            if (_leftCamPoint.position.x - 0.1f < _leftBlockingPoint.position.x)
            {
                gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x + 0.01f, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);

                _endPosition = gameObject.transform.localPosition;

                yield return new WaitForEndOfFrame();
                yield break;
            }

            // Half the view width is (right point x - left point x) / 2. A target whose left edge
            // would reach the block is replaced by a position 0.1 inside it, and the right side is
            // handled the same way below.
            var targetLeftEdgeX = _endPosition.x - (_rightCamPoint.transform.position.x - _leftCamPoint.transform.position.x) / 2;

            if (targetLeftEdgeX <= _leftBlockingPoint.position.x)
            {
                // Lerp by Time.deltaTime * 10 covers a fixed share of the remaining distance each
                // frame, about one sixth at 60 fps, so the motion slows as it nears the target.
                gameObject.transform.localPosition = Vector3.Lerp(gameObject.transform.localPosition,
                    new Vector3(
                    _leftBlockingPoint.position.x + (_rightCamPoint.transform.position.x - _leftCamPoint.transform.position.x)/2+0.1f,
                         _endPosition.y,
                         _endPosition.z), Time.deltaTime * 10);
            }
            else
            {
                var targetRightEdgeX = _endPosition.x + (_rightCamPoint.transform.position.x - _leftCamPoint.transform.position.x) / 2;

                if (targetRightEdgeX >= _rightBlockPoint.position.x)
                {
                    gameObject.transform.localPosition = Vector3.Lerp(gameObject.transform.localPosition,
                    new Vector3(
                    _rightBlockPoint.position.x - (_rightCamPoint.transform.position.x - _leftCamPoint.transform.position.x) / 2 - 0.1f,
                         _endPosition.y,
                         _endPosition.z), Time.deltaTime * 10);
                }
                else
                {
                    gameObject.transform.localPosition = Vector3.Lerp(gameObject.transform.localPosition,
                    _endPosition, Time.deltaTime * 10);
                }
            }
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Clearing the handle makes repeated calls do nothing.
    /// </summary>
    public void StopMyCoroutine()
    {
        if (_coroutine != null)
        {
            StopCoroutine(_coroutine);
            _coroutine = null;
        }
    }

    public bool CheckIsDragging()
    {
        return IsDragging;
    }

    /// <summary>
    /// Stops the move coroutine when the object is destroyed.
    /// </summary>
    void OnDestroy()
    {
        StopMyCoroutine();
    }
}
