/*
 * Keeps the camera behind and above the player, and pulls it back and tilts it down more steeply
 * as the player's Radius grows. It also fades a full-screen sprite out over one second after each
 * Reset. Awake publishes the static instance. Reset snaps the camera to the base offset.
 * LateUpdate glides toward the size-adjusted offset at the player's movement speed and then aims
 * at the player.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {
	private static CameraMove _instance;
	public static CameraMove Instance
	{
		get{
			return _instance;
		}
	}
	private void Awake()
	{
		_instance = this;
	}

    public SpriteRenderer flash;

    float flashTime;

    [SerializeField]
    private Camera camera;
    public float distance = 10;
	public float distanceMax = 200;
	public float angle = 60;
	public float angleMax = 90;
	public float curvedWorld = -5;
	public float curvedWorldMax = -15;
    public float fov = 80;
    public float fovMax = 120;

    public void Reset()
	{
		if (GameMain.Instance.Player != null)
		{
			// Rotating Vector3.back by angle about the X axis lifts the offset above and behind
			// the player: with angle 60 and distance 10 the camera sits about 8.7 units up and 5
			// back.
			Vector3 position = GameMain.Instance.Player.transform.position + Quaternion.Euler(angle, 0f, 0f) * Vector3.back * distance;
			transform.position = position;
		}
        // Restarts the one-second fade that runs at the end of LateUpdate.
        flashTime = 1f;
    }

	private void LateUpdate()
	{
		if (GameMain.Instance.Player != null)
		{
            // Growth factor: a Radius of 72 gives growth = 1, which reaches distanceMax and angleMax.
            // Lerp clamps growth, so a larger radius stops changing the camera.
            float growth = GameMain.Instance.Player.Radius / 72f;
            growth = Mathf.Pow(growth, GameDefine.HoleGrowRate);
            float b = (GameMain.Instance.Player.transform.GetChild(0).localScale.magnitude/Mathf.Tan(Mathf.Deg2Rad* camera.fieldOfView * 0.75f));
            
            // These locals shadow the base fields. With HoleGrowRate 1 and Radius 36, growth is
            // 0.5, giving distance 105 and angle 75.
            float distance = Mathf.Lerp(this.distance, distanceMax, growth);
            float angle = Mathf.Lerp(this.angle, angleMax, growth);



            Vector3 vector = GameMain.Instance.Player.transform.position + 
                Quaternion.Euler(angle, 0f, 0f) * Vector3.back * distance;



        float speed = GameMain.Instance.Player.Movement.speed*Time.deltaTime;

			// MoveTowards limits each frame's step to speed times deltaTime and never overshoots,
			// so the camera eases toward the target instead of jumping.
			transform.position =Vector3.MoveTowards( transform.position , vector  ,speed);
			transform.LookAt(GameMain.Instance.Player.transform);
        }

        //视角渐入
        if (flashTime > 0)
        {
            flashTime -= Time.deltaTime;
            // Alpha equals the time left, so 0.5 seconds remaining gives a half-transparent
            // sprite.
            flash.color = Color.Lerp(new Color(1, 1, 1, 0), new Color(1, 1, 1, 1), (flashTime / 1f));
            if (flashTime <= 0)
            {
                flash.color = new Color(1, 1, 1, 0);
            }
        }
    }
}
