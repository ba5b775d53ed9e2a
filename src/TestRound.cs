/*
 * Drives a touch-controlled third-person camera around the object it sits on. Init, whose body
 * runs only once, caches the camera transform, seeds yaw touchX and pitch touchY from the object's
 * rotation and fills PlayerManager.dir8list. Each FixedUpdate, when SceneManager allows it,
 * touches adjust those angles through setlastpos, then CameraMovement blends currentState toward
 * lerpState, pulls the camera in front of obstacles and turns the hidden TargetLookAt pivot toward
 * the angles. LeftorRight, UporDown and isoverpos are separate orbit and hit-test helpers.
 */
using UnityEngine;
using UnityEngine.Events;

public class TestRound : MonoBehaviour
{
    public float _radius_length = 1f;
    private bool isInit = false;
    public float _angle_speed = 1f;
    private float temp_anglex;
    private float temp_angley;
    private Vector3 _pos_new;
    public Vector3 pheight = new Vector3(0f, 10f, 0f);
    public bool _round_its_center = true;
    public Vector3 center_pos;
    public Vector3 center_pos_y;
    public Vector3 center_pos_h1;
    public Vector3 center_pos_h2;
    public float touchX;
    public float touchY;
    public float OldtouchX;
    public float OldtouchY;
    private float targetHeight;
    public Transform TargetLookAt;
    public Transform target;
    private RaycastHit hitInfo;
    private Vector3 targetPos;
    public Transform lockTarget;
    public Transform cameraTransform;
    private TPCameraState currentState;
    public TPCameraState lerpState;
    public LayerMask cullingLayer = 3072;
    /// <summary>
    /// Read once when the component is created, so a later resolution change leaves the isInArea
    /// boundary where it was.
    /// </summary>
    private float w = Screen.width;
    private float h = Screen.height;
    private float Distance = 1.5f;
    public float cullingHeight = 1f;
    public float SmoothCameraRotation = 12f;
    public float SmoothFollow = 10f;
    public float SmoothBetweenState = 0.05f;
    /// <summary>
    /// Screen position of the previous touch sample; Vector2.zero marks that no start point is
    /// known.
    /// </summary>
    private Vector2 lastpos = new Vector2(0f,0f);
    private Touch ipoint;
    private bool isbegin = false;

    private Vector3 defpos=Vector3.zero;
    void Start()
    {
        
    }
    public void Init()
    {
        // Repeated calls do nothing, so they do not reset angles; reSetPos does that.
        if (isInit == false)
        {
            isInit = true;
            cameraTransform = transform.GetComponent<CameraController>().cameraTransform;
            Camera.main.nearClipPlane = 0.03f;
            center_pos = transform.localPosition;
            target = transform;
            targetPos = transform.localPosition;
            touchY = target.eulerAngles.x;
            touchX = target.eulerAngles.y;
            if (currentState == null)
            {
                currentState = new TPCameraState(string.Empty);
            }
            if (lerpState == null)
            {
                lerpState = transform.GetComponent<TPCameraState>();
            }
            // Eight unnormalized XZ directions 45 degrees apart, stepping from +X through +Z, -X
            // and -Z; diagonals have length about 1.414.
            UnitySingleton<PlayerManager>.Instance.dir8list[0] = new Vector3(1f, 0f, 0f);
            UnitySingleton<PlayerManager>.Instance.dir8list[1] = new Vector3(1f, 0f, 1f);
            UnitySingleton<PlayerManager>.Instance.dir8list[2] = new Vector3(0f, 0f, 1f);
            UnitySingleton<PlayerManager>.Instance.dir8list[3] = new Vector3(-1f, 0f, 1f);
            UnitySingleton<PlayerManager>.Instance.dir8list[4] = new Vector3(-1f, 0f, 0f);
            UnitySingleton<PlayerManager>.Instance.dir8list[5] = new Vector3(-1f, 0f, -1f);
            UnitySingleton<PlayerManager>.Instance.dir8list[6] = new Vector3(0f, 0f, -1f);
            UnitySingleton<PlayerManager>.Instance.dir8list[7] = new Vector3(1f, 0f, -1f);
        }
    }

    public void reSetPos()
    {
        currentState = new TPCameraState(string.Empty);
        currentState.InitDefalut();
        touchY = 0f;
        touchX = 0f;
        if (TargetLookAt != null)
        {
            TargetLookAt.position = target.position;
            TargetLookAt.forward = target.forward;
            TargetLookAt.rotation = target.rotation;
        }
    }

    private void FixedUpdate()
    {
        if (!UnitySingleton<SceneManager>.Instance.bCamMove)
        {
            return;
        }

        if(UnitySingleton<SceneManager>.Instance.iscan3dcam==0)
        {
            return;
        }

        if (cameraTransform == null)
        {
            cameraTransform = transform.GetComponent<CameraController>().cameraTransform;
            Camera.main.nearClipPlane = 0.03f;
        }
        // While a window is shown, touches are ignored but CameraMovement still runs.
        if (!UnitySingleton<UIManager>.Instance.isshowwindow)
        {
            if (Input.touchCount == 1)
            {
                UnitySingleton<SceneManager>.Instance.b2pointtouch = true;

                var touchPhase = Input.GetTouch(0);
                if (touchPhase.phase == TouchPhase.Began)
                {
                    isbegin = true;
                    lastpos = Input.GetTouch(0).position;
                    // This return, like the others below, skips CameraMovement for the whole fixed
                    // step.
                    return;
                }
                isbegin = false;
                // A zero start point means no Began was seen for this finger, so the first frame
                // with no start point only records it.
                if (lastpos.x == 0 && lastpos.y == 0)
                {
                    lastpos = Input.GetTouch(0).position;
                    return;
                }
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    return;
                }
                setlastpos(Input.GetTouch(0).position);
            }
            else if (Input.touchCount == 2)
            {
                UnitySingleton<SceneManager>.Instance.b2pointtouch = true;
                // If exactly one finger is in the left quarter, the other one drives the camera;
                // if both or neither are, touch 0 does.
                if (isInArea(Input.GetTouch(0).position) && !isInArea(Input.GetTouch(1).position))
                {
                    ipoint = Input.GetTouch(1);
                }
                else if (!isInArea(Input.GetTouch(0).position) && isInArea(Input.GetTouch(1).position))
                {
                    ipoint = Input.GetTouch(0);
                }
                else
                {
                    ipoint = Input.GetTouch(0);
                }

                if (ipoint.phase == TouchPhase.Began)
                {
                    isbegin = true;
                    lastpos = ipoint.position;
                    return;
                }
                isbegin = false;
                if (lastpos.x == 0 && lastpos.y == 0)
                {
                    lastpos = ipoint.position;
                    return;
                }
                if (ipoint.phase == TouchPhase.Ended)
                {
                    return;
                }

                setlastpos(ipoint.position);
            }
            else
            {
                // With no touches or three or more, the start point is dropped so the next touch
                // starts fresh.
                UnitySingleton<SceneManager>.Instance.b2pointtouch = false;
                lastpos = Vector2.zero;
            }
        }
        CameraMovement();

    }

    private bool isInArea(Vector3 pos)
    {
        // Inside means x up to a quarter of the width: with w 1280, x 320 is inside and 321 is
        // not.
        if (pos.x > w/4)
            return false;
        return true;

    }
    private void setlastpos(Vector3 cpos)
    {

        float _x = cpos.x - lastpos.x;
        float _y = cpos.y - lastpos.y;
        // Jumps over 100 pixels are divided by 100 before the vertical dead zone of 5 applies: a y
        // delta of 300 becomes 3 and then 0, while 40 stays 40.
        if (_x > 100||_x<-100)
        {
            _x = _x/100;
        }
        if (_y > 100 || _y < -100)
        {
            _y = _y / 100;
        }
  
        if(Mathf.Abs(_y)<5)
        {
          
            _y = 0;
        }
        if (!isInArea(cpos))
        {
            // The pitch limit is tested on a one-third step but the change applied is one fifth;
            // if the test lands outside (-50, 65], neither angle changes. Example: touchY 60 and
            // _y -20 give newY 66.67, so nothing moves.
            float newX = touchX + _x / 3;
            float newY = touchY - _y / 3;
    
            if (newY <= 65 && newY > -50)
            {
                touchX += _x / 5;
                touchY -= _y / 5;
            }

            // lastpos advances only for touches outside the left quarter.
            lastpos = cpos;
        }
    }

    private void CameraMovement()
    {
        // The first call only creates the hidden pivot and moves nothing; it reads target, so Init
        // must have run.
        if (TargetLookAt == null)
        {
            TargetLookAt = new GameObject("targetLookAt").transform;
            TargetLookAt.position = target.position;
            TargetLookAt.hideFlags = HideFlags.HideInHierarchy;
            TargetLookAt.rotation = target.rotation;
        }
        else
        {
            // With SmoothBetweenState 0.05 each step closes 5% of the gap to lerpState, so about
            // 45 steps close 90%.
            currentState.Slerp(lerpState, SmoothBetweenState);
            Distance = currentState.maxDistance;
            targetHeight = currentState.Height;
            // currentState.forward and right weight the pivot's axes; normalizing leaves Distance
            // alone to set the offset length.
            Vector3 vector = (currentState.forward * TargetLookAt.forward) + (currentState.right * TargetLookAt.right);
            vector = vector.normalized;
            if (target == null)
            {
                return;
            }
            targetPos = Vector3.Slerp(targetPos, target.position, SmoothFollow * Time.deltaTime);
            Vector3 cullingPos = targetPos + new Vector3(0f, targetHeight, 0f);
            float desiredCameraPos;
            RaycastHit hit;
            // When an obstacle lies within Distance, the height drops toward cullingHeight in
            // proportion: with Distance 5, minDistance 1 and a hit at 3.1, t = (3.0 - 1) / 4 =
            // 0.5, so Height 3 and cullingHeight 1 give 2.
            if (Physics.Raycast(cullingPos, vector, out hit, Distance, (int)cullingLayer))
            {             
                desiredCameraPos = hit.distance - 0.1f;
                desiredCameraPos = desiredCameraPos - currentState.minDistance;
                desiredCameraPos = desiredCameraPos / (Distance - currentState.minDistance);
                targetHeight = Mathf.Lerp(cullingHeight, targetHeight, Mathf.Clamp(desiredCameraPos, 0f, 1f));
                cullingPos = targetPos + new Vector3(0f, targetHeight, 0f);
            }
            // A second cast from the lowered point, reaching 0.2 further, puts the camera 0.1
            // short of any hit.
            if (Physics.Raycast(cullingPos, vector, out hit, Distance + 0.2f, (int)cullingLayer))
            {
                Distance = hit.distance - 0.1f;
            }

            Vector3 targetLookAt = cullingPos;
            // Removing the offset's sideways part from the view keeps the camera looking along the
            // pivot's forward axis instead of at its centre.
            targetLookAt += TargetLookAt.right * Vector3.Dot(vector * Distance, TargetLookAt.right);
            Vector3 toPos = cullingPos + (vector * Distance);
            if (UnitySingleton<SceneManager>.Instance.bCamMoveSlerp)
            {
                // SmoothDamp carries its velocity between steps in defpos, with a 1.5 s smooth
                // time.
                cameraTransform.position = Vector3.SmoothDamp(cameraTransform.position, toPos, ref defpos, 1.5f);
            }
            else
            {
                cameraTransform.position = toPos;
            }
            if (lockTarget != null)
            {
                Vector3 fromPosition = lockTarget.position - cameraTransform.position;
                Quaternion toRotation = Quaternion.LookRotation(fromPosition);
                cameraTransform.rotation = Quaternion.Slerp(cameraTransform.rotation, toRotation, 3.5f * Time.deltaTime);
            }
            else
            {
                cameraTransform.LookAt(targetLookAt);
            }
            TargetLookAt.position = cullingPos;
            // The pivot turns after the camera is placed, so new angles reach the camera one step
            // later.
            Quaternion rotation = Quaternion.Euler(touchY, touchX, 0f);
            TargetLookAt.rotation = Quaternion.Slerp(TargetLookAt.rotation, rotation, SmoothCameraRotation * Time.deltaTime);
        }
    }

    private bool isoverpos(Vector3 ipos)
    {
        // True while a touch has just begun, false within 1.8 units of this object. Otherwise it
        // compares the camera's direction, flattened to this object's height, with the direction
        // to ipos: a cosine below 0.4 (over about 66 degrees) with ipos not below this object
        // gives false. It overwrites center_pos_h1 and center_pos_h2 and logs the cosine.
        if (isbegin)
            return true;
        if (Vector3.Distance(ipos, transform.localPosition) < 1.8)
        {
            return false;
        }
        else
        {
            center_pos_h1 = new Vector3(cameraTransform.localPosition.x, transform.localPosition.y, cameraTransform.localPosition.z) - transform.localPosition;
            center_pos_h2 = ipos - transform.localPosition;
            center_pos_h1 = center_pos_h1.normalized;
            center_pos_h2 = center_pos_h2.normalized;
            float dircos = Vector3.Dot(center_pos_h1, center_pos_h2);
         
            Helper.LogError("相对角度：：" + dircos.ToString());
            if (dircos < 0.4f)
            {
                if (ipos.y >= transform.localPosition.y)
                {
                    return false;
                }
            }
        }
        return true;
    }
    public void LeftorRight()
    {
        // The angle grows one radian per second, circling the target in its XY plane 3 units
        // further along z; LookAt runs before the move, so it aims from the previous position.
        temp_anglex += 1f * Time.deltaTime;
        //x = r*cos(a)，y = r*sin(a)，
        _pos_new.x = target.localPosition.x + Mathf.Cos(temp_anglex) * _radius_length;
        _pos_new.y = target.localPosition.y + Mathf.Sin(temp_anglex) * _radius_length;
        _pos_new.z = target.localPosition.z + 3;
        transform.LookAt(target.localPosition);
        transform.localPosition = _pos_new;
    }
    public void UporDown()
    {
        center_pos_h1 = new Vector3(target.localPosition.x, target.localPosition.y + _radius_length, target.localPosition.z);

       // The target-minus-point vector points straight down and Angle is 0 to 180, so the method
       // stops when forward is over 90 degrees from down, i.e. aims above the horizontal.
       float a= Vector3.Angle(target.localPosition - center_pos_h1, transform.forward);
        if(a<0||a>90)
        {
            return;
        }
        // Only the sign of touchY picks the direction, with 0 counting as negative.
        if (touchY > 0)
        {
            temp_angley += 1f * Time.deltaTime;
        }
            else
            {
            temp_angley += -1f * Time.deltaTime;
            }

            //x = r*cos(a)，y = r*sin(a)，
            center_pos_y = new Vector3(target.localPosition.x, target.localPosition.y + _radius_length, target.localPosition.z);
            // Circles in the YZ plane around a point _radius_length above the target; LookAt again
            // runs before the move, aiming one unit above the target.
            _pos_new.y = center_pos_y.y + Mathf.Cos(temp_angley) * _radius_length;
            _pos_new.z = center_pos_y.z + Mathf.Sin(temp_angley) * _radius_length;
            _pos_new.x = center_pos_y.x;
            transform.LookAt(target.localPosition + new Vector3(0f, 1, 0f));
            transform.localPosition = _pos_new;
       
    }
}
