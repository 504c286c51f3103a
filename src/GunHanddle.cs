using UnityEngine;

/// <summary>
/// The sniper rifle: shoots along the view and zooms the main camera's scope.
/// </summary>
public class GunHanddle : MonoBehaviour
{
    #region Variables
    public float FireRate = 0.5f;
    // The two zoom levels' fields of view.
    public float[] ZoomFieldOfView = { 20, 10 };
    private float normalFieldOfView;
    private float nextShotTime;
    private bool zoomed;
    private int zoomLevel;
    #endregion
    #region Methods
    void Start()
    {
        normalFieldOfView = Camera.main.fieldOfView;
    }
    // A hit enemy counts a kill, a head shot as well, and is destroyed.
    public void Shoot()
    {
        if (Time.time < nextShotTime)
        {
            return;
        }
        nextShotTime = Time.time + FireRate;
        Transform view = Camera.main.transform;
        RaycastHit hit;
        if (Physics.Raycast(view.position, view.forward, out hit) && hit.collider.tag == "Enemy")
        {
            AppLevelData.Instance.Killed++;
            if (hit.collider.name == "Head")
            {
                AppLevelData.Instance.HeadShots++;
            }
            Destroy(hit.transform.root.gameObject);
        }
    }
    public void Zoom()
    {
        zoomed = !zoomed;
        Camera.main.fieldOfView = zoomed ? ZoomFieldOfView[zoomLevel] : normalFieldOfView;
    }
    public void ZoomAdjust(int level)
    {
        if (zoomed)
        {
            zoomLevel = level;
            Camera.main.fieldOfView = ZoomFieldOfView[level];
        }
    }
    #endregion
}
