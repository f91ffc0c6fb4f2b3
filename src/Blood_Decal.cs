/*
 * Each frame casts a ray down the object's negative up axis against mask and, on a hit, calls
 * Paint just off the surface. Paint fires short random rays and places a scaled, randomly spun
 * decal wherever they hit. The first decal placed disables this component, which ends the
 * per-frame casting.
 */
using UnityEngine;
using System.Collections.Generic;

public class Blood_Decal : MonoBehaviour
{
    public static Blood_Decal Instance;
    public LayerMask mask = -1;
    public Transform PaintPrefab;
    private int MinSplashs = 3, MaxSplashs = 7;
    private float SplashRange = 0.5f;
    private float MinScale = 1, MaxScale = 1.4f;
    private bool mDrawDebug = false;
	private Vector3 mHitPoint;
	private List<Ray> mRaysDebug = new List<Ray>();

    void Awake()
    {
        if (Blood_Decal.Instance != null)
        {
            Debug.LogError("More than one Painter has been instanciated in this scene!");
        }

        Blood_Decal.Instance = this;

        if (PaintPrefab == null)
        {
            Debug.LogError("Missing Paint decal prefab!");
        }
    }



    void Update()
    {
		Ray ray = new Ray (transform.position, -transform.up);
		RaycastHit hit2;
		if (Physics.Raycast (ray, out hit2, 99, mask))
		{
			// The point is lifted by SplashRange/4, which is 0.125 units along the normal, so the
			// splash rays start just off the surface.
			Paint(hit2.point + hit2.normal * (SplashRange/ 4));
		}
	}

	public void Paint(Vector3 location)
	{
		mHitPoint = location;
		mRaysDebug.Clear ();
		mDrawDebug = true;
		// i runs from -1 up to the count inclusive, so a Random.Range(3, 7) result of 3 to 6 casts
		// 5 to 8 rays.
		for (int i = -1, MaxSplashestoCreate = Random.Range(MinSplashs, MaxSplashs); i <= MaxSplashestoCreate; i++)
		{
			Vector3 RandoOn = transform.TransformDirection(Random.onUnitSphere * SplashRange);
			mRaysDebug.Add(new Ray(location, RandoOn));
			RaycastHit hitinfo;
			if (Physics.Raycast(location, RandoOn, out hitinfo, SplashRange))
			{
				Transform decal = Instantiate(PaintPrefab, hitinfo.point, Quaternion.FromToRotation(Vector3.back, hitinfo.normal));
				float PaintScale = Random.Range(MinScale, MaxScale);
				// Only x and y are scaled, by a factor of 1 to 1.4, and z stays as set on the
				// prefab.
				decal.localScale = new Vector3(decal.localScale.x * PaintScale, decal.localScale.y * PaintScale, decal.localScale.z);
				int PaintRotation = Random.Range(0,359);
				decal.transform.RotateAround(hitinfo.point, hitinfo.normal, PaintRotation);
                GetComponent<Blood_Decal>().enabled = false;
            }
		}
	}
	
	void OnDrawGizmos()
	{
		if (mDrawDebug) {
			Gizmos.DrawSphere (mHitPoint, 0.2f);
			foreach (Ray RayOn in mRaysDebug) {
				Gizmos.DrawRay (RayOn);
			}
		}
	}
}
