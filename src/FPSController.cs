using UnityEngine;

/// <summary>
/// The player's view and body: aim, breathing sway and jump. The camera sits on the same object.
/// </summary>
public class FPSController : MonoBehaviour
{
    #region Variables
    public float MaxPitch = 80;
    public float SwayDegrees = 0.5f;
    public float JumpSpeed = 5;
    public float Gravity = 9.8f;
    private float yaw;
    // Positive looks up.
    private float pitch;
    private int breath = 1;
    private float groundHeight;
    private float upSpeed;
    #endregion
    #region Methods
    void Start()
    {
        groundHeight = transform.position.y;
    }
    void Update()
    {
        // Gravity brings the player back to the ground.
        upSpeed -= Gravity * Time.deltaTime;
        Vector3 position = transform.position;
        position.y = Mathf.Max(groundHeight, position.y + upSpeed * Time.deltaTime);
        if (position.y == groundHeight)
        {
            upSpeed = 0;
        }
        transform.position = position;
    }
    // Called each frame: turns the view by degrees and, while breathing, sways it a little around the aim.
    public void Aim(Vector2 degrees)
    {
        yaw += degrees.x;
        pitch = Mathf.Clamp(pitch + degrees.y, -MaxPitch, MaxPitch);
        float sway = breath * SwayDegrees;
        transform.eulerAngles = new Vector3(-pitch + sway * Mathf.Sin(Time.time * 1.7f), yaw + sway * Mathf.Sin(Time.time * 1.1f), 0);
    }
    // 1 is breathing, 0 is breath held.
    public void Holdbreath(int breathing)
    {
        breath = breathing;
    }
    public void Jump(bool jump)
    {
        if (jump && transform.position.y <= groundHeight)
        {
            upSpeed = JumpSpeed;
        }
    }
    #endregion
}
