/*
 * Bends the world through two global shader vectors, _NearCurve and _FarCurve. In play mode, while
 * the game runs and staticCurve is off, the near curve eases toward the active CurveConfig. After
 * a random wait between minWaitTime and maxWaitTime, the active curve type switches. In edit mode,
 * the active config is written directly each frame. CurveConfig holds the two vectors for one
 * curve type and is looked up by the CurveTypes value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class CurvatureController : MonoBehaviour
{
    public CurveTypes activeCurve;
    public List<CurveConfig> curveConfigs = new List<CurveConfig>();
    public float curveSpeed = 10;
    public float maxWaitTime = 35;
    public float minWaitTime = 25;
    public bool staticCurve = true;
    public CurveConfig staticCurveConfig;    
    /// <summary>
    /// This divides the lerp rate. With curveSpeed 10 and a 1/60 s frame, t is about 0.00083, so
    /// the near curve closes roughly 0.08% of the gap per frame.
    /// </summary>
    private const float SPEED_FACTOR = 200f;
    private int nearCurveID;
    private int farCurveID;
    private Vector4 nearCurve = new Vector4();
    private Vector4 farCurve = new Vector4();
    private float waitTime;
    private float timer;

    /// <summary>
    /// Each ShuffleData supplies an index into its collection of alternating -1 and 1 steps, used
    /// when a Bottom curve changes.
    /// </summary>
    private ShuffleData left;
    private ShuffleData right;

    // Use this for initialization
    private void Start()
    {
        nearCurveID = Shader.PropertyToID("_NearCurve");
        farCurveID = Shader.PropertyToID("_FarCurve");
        waitTime = UnityEngine.Random.Range(minWaitTime, maxWaitTime);

        left = new ShuffleData();
        left.collection = new int[] { -1,1,-1,1,-1,1 };
        right = new ShuffleData();
        right.collection = new int[] { -1,1,-1,1,-1,1 };

        // Only x and y are copied, and UpdateCurve also eases only x and y, so the near curve's z
        // and w stay zero in play mode.
        nearCurve.x = GetActiveCurve().nearCurve.x;
        nearCurve.y = GetActiveCurve().nearCurve.y;

        UpdateCurve();
    }

    // Update is called once per frame
    private void Update()
    {
		if(Application.isPlaying)
		{
			// Needs GameManager.instance and PlayerController.instance; nothing moves while
			// paused, stopped or using the static curve.
			if(GameManager.instance != null && !GameManager.instance._gamePaused && GameManager.instance.shouldPlayerRun && GameManager.instance.gameActive && PlayerController.instance.enabled && !staticCurve)
			{
				UpdateCurve();

				timer += Time.deltaTime;
	            if (timer >= waitTime)
	            {
	                waitTime = UnityEngine.Random.Range(minWaitTime, maxWaitTime);
	                timer = 0;
	                ChangeCurve();
	            }
	        }
		}	
		else
		{
			SetCurve();
		}
    }

    /// <summary>
    /// Top curves always drop to their Bottom counterpart. Bottom curves add -1 or 1 to the enum
    /// value, landing on the neighbouring CurveTypes member in declaration order.
    /// </summary>
    private void ChangeCurve()
    {
        switch (activeCurve)
        {
            case CurveTypes.RightTop:
                activeCurve = CurveTypes.RightBottom;
                break;
            case CurveTypes.LeftTop:
                activeCurve = CurveTypes.LeftBottom;
                break;
            case CurveTypes.RightBottom:
                activeCurve = activeCurve + right.collection[ShuffleData.GetNextShuffledElement(right)];
                break;
            case CurveTypes.LeftBottom:
                activeCurve = activeCurve + left.collection[ShuffleData.GetNextShuffledElement(left)];
                break;
        }
    }

    private void UpdateCurve()
    {
        nearCurve.x = Mathf.Lerp(nearCurve.x, GetActiveCurve().nearCurve.x, Time.deltaTime * curveSpeed / SPEED_FACTOR);
        nearCurve.y = Mathf.Lerp(nearCurve.y, GetActiveCurve().nearCurve.y, Time.deltaTime * curveSpeed / SPEED_FACTOR);
        // The far curve snaps to the target instead of easing.
        farCurve = GetActiveCurve().farCurve;
        Shader.SetGlobalVector(nearCurveID, nearCurve);
        Shader.SetGlobalVector(farCurveID, farCurve);
    }

	private CurveConfig GetActiveCurve()
	{
		// curveConfigs needs one entry per CurveTypes value reached, in enum order.
		return staticCurve ? staticCurveConfig : curveConfigs[(int)activeCurve];
	}

	private void SetCurve()
	{
		Shader.SetGlobalVector(nearCurveID, GetActiveCurve().nearCurve);
        Shader.SetGlobalVector(farCurveID, GetActiveCurve().farCurve);
	}
}


[Serializable]
public class CurveConfig
{
    public string name;
    public Vector4 nearCurve;
    public Vector4 farCurve;
}
