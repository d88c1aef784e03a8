/*
 * Evaluates linear or cubic Bezier curves at a parameter t, either through the static helpers or
 * through an instance that remembers its points and which formula to use.
 */
using UnityEngine;

public class BezierCurves {

	//
	// Enums
	//

	public enum BezierCurveType
	{
		TwoPoints,
		FourPoints
	};

	//
	// Fields
	//

	public Vector3 pointBezier0;
	public Vector3 pointBezier1;
	public Vector3 pointBezier2;
	public Vector3 pointBezier3;

	BezierCurveType type;

	//
	// Public methods
	//

	public BezierCurves  (Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3) 
	{
		pointBezier0 = p0;
		pointBezier1 = p1;
		pointBezier2 = p2;
		pointBezier3 = p3;

		type = BezierCurveType.FourPoints;
	}

	public BezierCurves  (Vector3 p0, Vector3 p1) 
	{
		pointBezier0 = p0;
		pointBezier1 = p1;
		
		type = BezierCurveType.TwoPoints;
	}

	public static Vector3 calculateBezierPoint (float t, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3) 
	{
		float u = 1 - t;
		float tt = t * t;
		float uu = u * u;
		float uuu = uu * u;
		float ttt = tt * t;
		
		// Cubic Bernstein weights: at t = 0.5 they are 0.125, 0.375, 0.375 and 0.125, so the
		// result is the weighted average of the four points.
		Vector3 p = uuu * p0;
		p += 3 * uu * t * p1;
		p += 3 * u * tt * p2;
		p += ttt * p3;
		
		return p;
	}

	public static Vector3 calculateBezierPoint (float t, Vector3 p0, Vector3 p1) 
	{
		float u = 1 - t;

		// Straight-line blend where t = 0 gives p0 and t = 1 gives p1; t is not clamped, so values
		// outside 0..1 extend past the ends.
		Vector3 p = u * p0;
		p += t * p1;

		return p;
	}


	public Vector3 calculate (float t) 
	{
		if (type == BezierCurveType.FourPoints) 
		{
			return BezierCurves.calculateBezierPoint (t,  pointBezier0,  pointBezier1,  pointBezier2,  pointBezier3);
		}
		else if (type == BezierCurveType.TwoPoints) 
		{
			return BezierCurves.calculateBezierPoint (t,  pointBezier0,  pointBezier1);
		}

		SLog.log ("BezierCurves: unknown type == " + type);

		return Vector3.zero;
	}
}
