/*
 * Static 2-D and 3-D geometry helpers that take points as double arrays, with x at index 0 and y
 * at index 1. Polygons and point sets are flat arrays x0, y0, x1, y1 and so on. Most 2-D work runs
 * through getLine2DIntersection: the point-on-line and point-to-segment tests rotate the line's
 * direction 90 degrees to build a perpendicular through the point, then intersect it with the
 * line. The segment, ray and line intersection variants take the infinite-line crossing and then
 * reject it with per-axis range checks. Output points go into arrays the caller allocates, angles
 * are in degrees, and fitLine and fitCircle change the input array during the call and then write
 * the values back.
 */
using System;

namespace ZentaLin
{
	public class Geometry
	{
		/// <summary>
		/// Plain x/y value pair, used here only by createCircle.
		/// </summary>
		public struct PointLF {
			public double X;
			public double Y;
		}
		
		/////////////////////////////////  2-D  ////////////////////////////////
		
		public static bool IsAtHalfLine2D(double[] LineStart2F, double[] LineEnd2F, double[] Point2F, double Err)
		{
			// The point must first lie within Err of the infinite line. A point within Err of the
			// start on both axes counts as on the ray. Any other point must give a positive dot
			// product of start-to-end with start-to-point: for start (0,0) and end (1,0), the
			// point (3,0) gives 3 and passes, while (-2,0) gives -2 and fails.
			if (IsAtLine2D(LineStart2F, LineEnd2F, Point2F, Err)) 
			{ 
			//in the same line
			//judge in the same direction
			if (Math.Abs(Point2F[0] - LineStart2F[0]) < Err && Math.Abs(Point2F[1] - LineStart2F[1]) < Err)
			{
				return true;
			}

			//vector
			double[] BaseV2F = new double[2]{LineEnd2F[0] -LineStart2F[0], LineEnd2F[1] -LineStart2F[1]};	//base
			double[] Line2F = new double[2]{Point2F[0] -LineStart2F[0], Point2F[1] -LineStart2F[1]};	//line
			
			//x1x2+y1y2=|A||B|cos<A,B> ->
			double fDotResult = BaseV2F[0] * Line2F[0] + BaseV2F[1] * Line2F[1];
			if (fDotResult > 0.0f)
			{
				return true;
			}		
			}
			return false;
		}
		
		/// <summary>
		/// A point lies between the endpoints exactly when it is on the ray from start through end
		/// and also on the ray from end through start, so both calls must pass; Err applies near
		/// both endpoints.
		/// </summary>
		public static bool IsAtLineSegment2D(double[] LineStart2F, double[] LineEnd2F, double[] Point2F, double Err)
		{
			if (IsAtHalfLine2D(LineStart2F, LineEnd2F, Point2F, Err))
			{
				if (IsAtHalfLine2D(LineEnd2F, LineStart2F, Point2F, Err))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Finds the foot of the perpendicular by intersecting the segment's line with a line
		/// through the point along the rotated direction. If the foot is on the segment, the result
		/// is the distance to it; otherwise it is the distance to the nearer endpoint. When start
		/// and end coincide, the rotated direction is zero, both lines count as vertical, and
		/// double.MaxValue is returned.
		/// </summary>
		public static double getDistancePoint2LineSegment2D(double[] LineStart2F, double[] LineEnd2F, double[] Point2F)
		{
			//point+(y2-y1, x1-x2)
			double x = LineEnd2F[0] - LineStart2F[0];
			double y= LineEnd2F[1] - LineStart2F[1];
			
			// rotateVector2D leaves a tiny cosine residue instead of an exact zero, so a
			// horizontal or vertical segment does not give an exactly axis-aligned perpendicular.
			rotateVector2D(ref x, ref y, 90);
			
			double[] Point2FTmp1 = new double[2]{Point2F[0]+x, Point2F[1]+y};
			double[] Point2FT = new double[2];
			if (getLine2DIntersection(LineStart2F, LineEnd2F, Point2F, Point2FTmp1,  Point2FT))
			{
				#region 求两线交点，是否在线段内，
				///<remarks>通过判断两线交点是否在线段内，先判断是否可以在其内部作垂线</remarks>
				//在则此交点就能求得该点到直线的最短距离
				if (IsAtLineSegment2D(LineStart2F, LineEnd2F, Point2FT, 0.0001f))
				{
					double[] afpt = new double[2]{Point2F[0]-Point2FT[0], Point2F[1]-Point2FT[1]};
					return Math.Sqrt(afpt[0] * afpt[0] + afpt[1] * afpt[1]);
				}
				else
				{
					// The foot is outside the segment, so the closest point is an endpoint: for
					// segment (0,0)-(2,0) and point (3,1), the foot (3,0) is rejected and the
					// result is the distance to (2,0), about 1.414.
					double[] Line1 = new double[2]{Point2F[0]-LineStart2F[0], Point2F[1]-LineStart2F[1]};
					double Dis1 = Math.Sqrt(Line1[0] * Line1[0] + Line1[1] * Line1[1]);
					double[] Line2 = new double[2]{Point2F[0]-LineEnd2F[0], Point2F[1]-LineEnd2F[1]};
					double Dis2 = Math.Sqrt(Line2[0] * Line2[0] + Line2[1] * Line2[1]);
					
					if (Dis1 < Dis2)
					{
						return Dis1;
					}
					else
					{
						return Dis2;
					}
				}				
				#endregion
			}
			else
			{
				return double.MaxValue;
			}
		}			
			
		/// <summary>
		/// Uses the same perpendicular-foot construction as getDistancePoint2LineSegment2D, but for
		/// the infinite line. It compares the squared distance to the foot with Err squared, so no
		/// square root is needed. A line whose start equals its end always returns false, because
		/// the intersection fails.
		/// </summary>
		public static bool IsAtLine2D(double[] LineStart2F, double[] LineEnd2F, double[] Point2F, double Err)
		{
			//x=LineStart2F[0]+(y2-y1){0, 1}
			//y=LineStart2F[1]+(x1-x2){1, 0}
			double x = LineEnd2F[0] - LineStart2F[0];
			double y= LineEnd2F[1] - LineStart2F[1];
			
			rotateVector2D(ref x, ref y, 90);
			
			double[] Point2FTmp1 = new double[2]{Point2F[0]+x, Point2F[1]+y};
			double[] Point2FT = new double[2];
			if (getLine2DIntersection(LineStart2F, LineEnd2F, Point2F, Point2FTmp1,  Point2FT))
			{
				double[] afpt = new double[2]{Point2F[0] - Point2FT[0], Point2F[1] - Point2FT[1]};
				double dis2 = afpt[0] * afpt[0] + afpt[1] * afpt[1];
				if (dis2 < Err*Err)
				{
					return true;
				}				
			}
			return false;					
		}
		
		/// <summary>
		/// Rotates counter-clockwise in a y-up frame by Angle degrees with the standard rotation
		/// matrix; an angle of exactly zero leaves the vector untouched. Because cos(90°) is
		/// computed as a tiny nonzero value, rotating (1,0) by 90 gives roughly (6e-17, 1), not
		/// exactly (0, 1).
		/// </summary>
		public static void rotateVector2D(ref double X, ref double Y, double Angle)
		{
			if (Math.Abs(Angle) >  double.Epsilon)
			{
				double Hudu = (Angle/180.0)*Math.PI;
				// Both inputs are copied first, because X is overwritten before Y is computed from
				// the old X.
				double x = X;
				double y = Y;
				double sina = Math.Sin(Hudu);
				double cosa = Math.Cos(Hudu);
				X = cosa * x - sina * y;
				Y = sina * x + cosa * y;
			}
		}
		
		/// <summary>
		/// Turns a direction into a vertical angle (elevation above the XZ plane, -90 to 90
		/// degrees) and a horizontal heading measured from +Z toward +X, wrapped into [0, 360)
		/// degrees.
		/// </summary>
		public static void Vector3DToAngle(double X, double Y, double Z, out double AngleH, out double AngleV)
		{
			double dis2 = Math.Sqrt(X * X + Y * Y + Z * Z);
			// A zero-length vector has no elevation, so it is reported as 0 instead of dividing by
			// zero.
			if (dis2 < double.Epsilon)
			{
				AngleV = 0.0f;
			}
			else
			{
				AngleV = Math.Asin(Y / dis2) * (180.0 / Math.PI);
			}
			
			// Atan only covers -90 to 90 degrees, so Z = 0 is handled separately (90 for X >= 0,
			// 270 otherwise) and a negative Z adds 180. AngleH holds radians until the conversion
			// below. For example, (1,0,-1) gives -45 + 180 = 135, and (-1,0,1) gives -45, wrapped
			// to 315.
			if (Math.Abs(Z) < double.Epsilon)
			{
				if (X >= 0.0f)
				{
					AngleH = Math.PI / 2.0;
				}
				else
				{
					AngleH = Math.PI * 1.5;
				}
			}
			else
			{
				AngleH = Math.Atan(X / Z);
				if (Z < 0.0f)
				{
					AngleH += Math.PI;
				}
			}
			AngleH = AngleH * (180.0 / Math.PI);
		    while (AngleH < 0.0)
		    {
		      AngleH += 360.0;
			}
		    while (AngleH >= 360.0)
		    {
		      AngleH -= 360.0;
			}
		}
				
		/////////////////////////////////  3-D  ////////////////////////////////
		
		public static double Angle2D(double x1, double y1, double x2, double y2) 
		{
			// Signed angle in degrees from the first vector to the second. The size comes from
			// Angle3D with both z set to 0, and a negative cross product (second vector clockwise
			// in a y-up frame) flips the sign: (1,0) to (0,1) gives 90, (1,0) to (0,-1) gives -90,
			// and opposite vectors give +180.
			double z1 = 0.0f;
			double z2 = 0.0f;		
			double Angle = Angle3D(x1, y1, z1, x2, y2, z2);
			double Cross = CrossProduct2D(x1, y1, x2, y2);
			if (Cross < 0.0f)
			{
				Angle = -Angle;
			}
			return Angle;
		}
		
		
		//return<0,0-180>
		public static double Angle3D(double x1, double y1, double z1, double x2, double y2, double z2) 
		{
			// Unsigned angle between two vectors in degrees, from 0 to 180; it returns 0 when
			// either vector has zero length.
			double dot, a, b, angle;
			dot=x1*x2+y1*y2+z1*z2; 
			a=Math.Sqrt(x1*x1+y1*y1+z1*z1);
			b=Math.Sqrt(x2*x2+y2*y2+z2*z2);
			if (Math.Abs(a) < double.Epsilon
				|| Math.Abs(b) < double.Epsilon)
			{
				return 0.0f;
			}
			
			// Rounding can push dot/(a*b) slightly outside [-1, 1], where Math.Acos returns NaN,
			// so the value is clamped first.
			double COSA = dot/(a*b);
			if (COSA > 1.0f) 
				COSA = 1.0f;
			if (COSA < (-1.0f))
				COSA = (-1.0f);
			
			angle=Math.Acos(COSA); 
			angle=angle*180/Math.PI;
			return angle;
		} 
		
		/// <summary>
		/// The z component of the 3-D cross product; positive when the second vector is
		/// counter-clockwise from the first in a y-up frame.
		/// </summary>
		private static double CrossProduct2D(double x1, double y1, double x2, double y2)
		{
			return x1 * y2 - x2 * y1;
		}
		public static void CrossProduct3D(double x1, double y1, double z1, double x2, double y2, double z2, out double x3, out double y3, out double z3)
		{
			x3 = y1*z2-z1*y2;
			y3 = z1*x2-x1*z2;
			z3 = x1*y2-y1*x2;
		}
		

		
		/// <summary>
		/// Normalizes through the 3-D version with z fixed at 0.
		/// </summary>
		public static void nomalize2D(ref double X, ref double Y)
		{
			double Z = 0.0f;
			nomalize3D(ref X, ref Y, ref Z);
		}
		/// <summary>
		/// A zero-length vector is left unchanged rather than divided by zero.
		/// </summary>
		public static void nomalize3D(ref double X, ref double Y, ref double Z)
		{
			double length = Math.Sqrt(X * X + Y * Y + Z * Z);
			if (length>double.Epsilon)
			{
			  X = X / length;
			  Y = Y / length;
			  Z = Z / length;
			} 
		}

		/////////////////////////////////  Intersection Point     ////////////////////////////////
		public static bool isLineSegment2DIntersected(double[] LineStart2F1, double[] LineEnd2F1, double[] LineStart2F2, double[] LineEnd2F2)
		{
			// Quick rejection first: the two bounding boxes must overlap on x and on y. Then each
			// segment's endpoints must lie on opposite sides of, or on, the other segment's line.
			// Each product multiplies cross products taken in opposite orders, so it is
			// non-negative in that case. Because the tests use >= 0, touching endpoints and
			// overlapping collinear segments count as intersecting.
			double sx1 = LineStart2F1[0];
			double sy1 = LineStart2F1[1];
			double ex1 = LineEnd2F1[0];
			double ey1 = LineEnd2F1[1];
			double sx2 = LineStart2F2[0];
			double sy2 = LineStart2F2[1];
			double ex2 = LineEnd2F2[0];
			double ey2 = LineEnd2F2[1];
			return Math.Max(sx1,ex1) >= Math.Min(sx2,ex2) && Math.Max(sx2,ex2) >= Math.Min(sx1,ex1)  //x.  
					&& Math.Max(sy1,ey1) >= Math.Min(sy2,ey2) && Math.Max(sy2,ey2) >= Math.Min(sy1,ey1)  //y.  
					&& CrossProduct2D(sx2-sx1,sy2-sy1,ex1-sx1,ey1-sy1)*CrossProduct2D(ex1-sx1,ey1-sy1,ex2-sx1,ey2-sy1)>= 0//两线是否相交.  
					&& CrossProduct2D(sx1-sx2,sy1-sy2,ex2-sx2,ey2-sy2)*CrossProduct2D(ex2-sx2,ey2-sy2,ex1-sx2,ey1-sy2)>= 0;//判断必要条件.  
		}
		
		
//		范文第一个线的两个一个点(起始)第一线结束第二线开始第二结束
		public static bool getLine2DIntersection(double[] LineStart2F1, double[] LineEnd2F1, double[] LineStart2F2, double[] LineEnd2F2, double[] Result2F)
		{
			#region 线端起始点
		    // The result is preset to double.MaxValue, so every false return leaves both
		    // coordinates at that value.
		    Result2F[0] = double.MaxValue;
			Result2F[1] = double.MaxValue;

			#endregion
			double K1, K2, B1, B2;
			double DeltaX1 = LineStart2F1[0] - LineEnd2F1[0];
			double DeltaY1 = LineStart2F1[1] - LineEnd2F1[1];
			double DeltaX2 = LineStart2F2[0] - LineEnd2F2[0];
			double DeltaY2 = LineStart2F2[1] - LineEnd2F2[1];
			
			// double.Epsilon is the smallest positive double, so only an exactly zero x difference
			// counts as vertical; two vertical lines are treated as parallel.
			if (Math.Abs(DeltaX1) < double.Epsilon || Math.Abs(DeltaX2) < double.Epsilon)///<remarks>如果两条线中有一条是垂直的情况下如何处理</remarks>
			{
				if (Math.Abs(DeltaX1) < double.Epsilon && Math.Abs(DeltaX2) < double.Epsilon)
				{//parael
					return false;
				}
				else if (Math.Abs(DeltaX1) >= double.Epsilon)
				{
					K1 = DeltaX1 / DeltaY1;	//change x y by reverse K for y=k*x+b
					if (Math.Abs(K1) < double.Epsilon)	//cross x = 0
					{
						return false;
					}
					Result2F[0] = LineStart2F2[0];
					if (Math.Abs(LineEnd2F1[0] - Result2F[0]) < double.Epsilon)	//cross x = 0
					{
						Result2F[1] = LineEnd2F1[1];
					}
					else if (Math.Abs(LineStart2F1[0] - Result2F[0]) < double.Epsilon)	//cross x = 0
					{
						Result2F[1] = LineStart2F1[1];
					}
					else
					{
						double Tor1 = (LineStart2F1[0] - Result2F[0]) / (LineEnd2F1[0] - Result2F[0]);
						Result2F[1] = (Tor1 * LineEnd2F1[1] - LineStart2F1[1]) / (Tor1 - 1.0f);
					}
				}
				else
				{
					K2 = DeltaX2 / DeltaY2;	//change x y by reverse K for y=k*x+b
					if (Math.Abs(K2) < double.Epsilon)	//cross x = 0
					{
						return false;
					}
					Result2F[0] = LineStart2F1[0];
					if (Math.Abs(LineEnd2F2[0] - Result2F[0]) < double.Epsilon)	//cross x = 0
					{
						Result2F[1] = LineEnd2F2[1];
					}
					else if (Math.Abs(LineStart2F2[0] - Result2F[0]) < double.Epsilon)	//cross x = 0
					{
						Result2F[1] = LineStart2F2[1];
					}
					else
					{
						double Tor2 = (LineStart2F2[0] - Result2F[0]) / (LineEnd2F2[0] - Result2F[0]);
						Result2F[1] = (Tor2 * LineEnd2F2[1] - LineStart2F2[1]) / (Tor2 - 1.0f);
					}
				}
				return true;
			}

			// Neither line is vertical, so each is written as y = Kx + B and the pair is solved.
			// For y = x and y = -x + 2, x = (2 - 0)/(1 + 1) = 1 and y = 1. Equal slopes, whether
			// parallel lines or the same line, return false.
			K1 = DeltaY1 / DeltaX1;
			K2 = DeltaY2 / DeltaX2;
			
			B1 = LineStart2F1[1] - K1 * LineStart2F1[0];
			B2 = LineStart2F2[1] - K2 * LineStart2F2[0];
			
			if (Math.Abs(K1 - K2) > double.Epsilon)
			{
				Result2F[0] = (B2 - B1) / (K1 - K2);
				Result2F[1] = K1 * Result2F[0] + B1;
			}
			else
			{
				return false;
			}
			
			return true;
			
		}
		
		public static bool getLineSegment2DIntersection(double[] LineStart2F1, double[] LineEnd2F1, double[] LineStart2F2, double[] LineEnd2F2, double[] Result2F)
		{
			// The line crossing must then fall inside each segment's x range and y range, widened
			// by fErr. Since the point already lies on both lines, being inside a segment's box
			// puts it on that segment. The slack stops horizontal or vertical segments, whose
			// range has zero width, from failing on rounding. When a range check rejects the
			// point, Result2F still holds the line crossing, not double.MaxValue.
			if (getLine2DIntersection(LineStart2F1, LineEnd2F1, LineStart2F2, LineEnd2F2, Result2F)) 
			{
				double fErr = 1e-6;
							//parama1
				if (LineStart2F1[0] < LineEnd2F1[0]) {
					if (Result2F[0] < LineStart2F1[0] - fErr || Result2F[0] > LineEnd2F1[0] + fErr) {
						return false;
					}
				}
				else {
					if (Result2F[0] < LineEnd2F1[0] - fErr || Result2F[0] > LineStart2F1[0] + fErr) {
						return false;
					}
				}
				
				if (LineStart2F1[1] < LineEnd2F1[1]) {
					if (Result2F[1] < LineStart2F1[1] - fErr || Result2F[1] > LineEnd2F1[1] + fErr) {
						return false;
					}
				}
				else {
					if (Result2F[1] < LineEnd2F1[1] - fErr || Result2F[1] > LineStart2F1[1] + fErr) {
						return false;
					}
				}
				
				
				//parama1
				if (LineStart2F2[0] < LineEnd2F2[0]) {
					if (Result2F[0] < LineStart2F2[0] - fErr || Result2F[0] > LineEnd2F2[0] + fErr) {
						return false;
					}
				}
				else {
					if (Result2F[0] < LineEnd2F2[0] - fErr || Result2F[0] > LineStart2F2[0] + fErr) {
						return false;
					}
				}
				
				if (LineStart2F2[1] < LineEnd2F2[1]) {
					if (Result2F[1] < LineStart2F2[1] - fErr || Result2F[1] > LineEnd2F2[1] + fErr) {
						return false;
					}
				}
				else {
					if (Result2F[1] < LineEnd2F2[1] - fErr || Result2F[1] > LineStart2F2[1] + fErr) {
						return false;
					}
				}
				
				return true;
			
			}
			return false;
		}
		
		//线上线段
		public static bool getLineAndLineSegment2DIntersection(double[] LineStart2F1, double[] LineEnd2F1, double[] LineStart2F2, double[] LineEnd2F2, double[] Result2F)
		{
			// The first pair is an infinite line, so only the second pair, a segment, is
			// range-checked.
			if (getLine2DIntersection(LineStart2F1, LineEnd2F1, LineStart2F2, LineEnd2F2, Result2F)) 
			{
				double fErr = 1e-6;
							//parama1
				if (LineStart2F2[0] < LineEnd2F2[0]) {
					if (Result2F[0] < LineStart2F2[0] - fErr || Result2F[0] > LineEnd2F2[0] + fErr) {
						return false;
					}
				}
				else {
					if (Result2F[0] < LineEnd2F2[0] - fErr || Result2F[0] > LineStart2F2[0] + fErr) {
						return false;
					}
				}
				
				if (LineStart2F2[1] < LineEnd2F2[1]) {
					if (Result2F[1] < LineStart2F2[1] - fErr || Result2F[1] > LineEnd2F2[1] + fErr) {
						return false;
					}
				}
				else {
					if (Result2F[1] < LineEnd2F2[1] - fErr || Result2F[1] > LineStart2F2[1] + fErr) {
						return false;
					}
				}

				return true;
			
			}
			return false;
		}
		
		public static bool getHalfLineAndLineSegment2DIntersection(double[] LineStart2F1, double[] LineEnd2F1, double[] LineStart2F2, double[] LineEnd2F2, double[] Result2F)
		{
			// The first pair is a ray from LineStart2F1 through LineEnd2F1 and the second is a
			// segment. The segment is bounded on both sides, but the ray is bounded on each axis
			// only at its start, on the side it heads toward.
			if (getLine2DIntersection(LineStart2F1, LineEnd2F1, LineStart2F2, LineEnd2F2, Result2F)) 
			{
				double fErr = 1e-6;
				
				//线段
				//parama1
				if (LineStart2F2[0] < LineEnd2F2[0]) {
					if (Result2F[0] < LineStart2F2[0] - fErr || Result2F[0] > LineEnd2F2[0] + fErr) {
						return false;
					}
				}
				else {
					if (Result2F[0] < LineEnd2F2[0] - fErr || Result2F[0] > LineStart2F2[0] + fErr) {
						return false;
					}
				}
				
				if (LineStart2F2[1] < LineEnd2F2[1]) {
					if (Result2F[1] < LineStart2F2[1] - fErr || Result2F[1] > LineEnd2F2[1] + fErr) {
						return false;
					}
				}
				else {
					if (Result2F[1] < LineEnd2F2[1] - fErr || Result2F[1] > LineStart2F2[1] + fErr) {
						return false;
					}
				}
				
				//射线
				//parama1
				if (LineStart2F1[0] < LineEnd2F1[0]) {
					if (Result2F[0] < LineStart2F1[0] - fErr) {
						return false;
					}
				}
				else {
					if (Result2F[0] > LineStart2F1[0] + fErr) {
						return false;
					}
				}
				
				if (LineStart2F1[1] < LineEnd2F1[1]) {
					if (Result2F[1] < LineStart2F1[1] - fErr) {
						return false;
					}
				}
				else {
					if (Result2F[1] > LineStart2F1[1] + fErr) {
						return false;
					}
				}

				return true;
			
			}
			return false;
		}

		public static bool getHalfLineAndLine2DIntersection(double[] LineStart2F1, double[] LineEnd2F1, double[] LineStart2F2, double[] LineEnd2F2, double[] Result2F)
		{
			// Ray against infinite line: only the ray's start side is checked on each axis. For
			// example, a ray from (0,0) toward (1,1) rejects a crossing at (-1,-1) because x is
			// below the start.
			if (getLine2DIntersection(LineStart2F1, LineEnd2F1, LineStart2F2, LineEnd2F2, Result2F)) 
			{
				double fErr = 1e-6;

				//射线
				//parama1
				if (LineStart2F1[0] < LineEnd2F1[0]) {
					if (Result2F[0] < LineStart2F1[0] - fErr) {
						return false;
					}
				}
				else {
					if (Result2F[0] > LineStart2F1[0] + fErr) {
						return false;
					}
				}
				
				if (LineStart2F1[1] < LineEnd2F1[1]) {
					if (Result2F[1] < LineStart2F1[1] - fErr) {
						return false;
					}
				}
				else {
					if (Result2F[1] > LineStart2F1[1] + fErr) {
						return false;
					}
				}

				return true;
			
			}
			return false;
		}
		////justify same side at a line
		
		public static bool isInTriangle2D(double[] Point2F, double[] Vert2F1, double[] Vert2F2, double[] Vert2F3)
		{
			// Each cross product tells which side of one edge the point lies on. The point is
			// inside or on an edge when all three share a sign, so the test works for either
			// vertex winding.
			double Cross1 = CrossProduct2D(Vert2F2[0]-Vert2F1[0], Vert2F2[1]-Vert2F1[1], Point2F[0]-Vert2F1[0], Point2F[1]-Vert2F1[1]);
			double Cross2 = CrossProduct2D(Vert2F3[0]-Vert2F2[0], Vert2F3[1]-Vert2F2[1], Point2F[0]-Vert2F2[0], Point2F[1]-Vert2F2[1]);
			double Cross3 = CrossProduct2D(Vert2F1[0]-Vert2F3[0], Vert2F1[1]-Vert2F3[1], Point2F[0]-Vert2F3[0], Point2F[1]-Vert2F3[1]);
			
			if(Cross1 >= 0.0 && Cross2 >= 0.0 && Cross3 >= 0.0)
			{
				return true;
			}
			else if(Cross1 <= 0.0 && Cross2 <= 0.0 && Cross3 <= 0.0) 
			{
				return true;
			}
			return false;
		}
		
		//input counter-clockwisely vertices
		//判断一个点是否在多边形内<碰撞检测>
		public static bool isInPoly2D(double[] Point2F, double[] Vert2Fs, int VertNum)
		{
			// VertNum here counts vertices, so Vert2Fs needs at least 2 * VertNum values; fewer
			// than 3 vertices returns false.
			if (VertNum < 3)
			{
				return false;
			}

			// Sums the signed angle each edge subtends at the point: about ±360 degrees inside and
			// about 0 outside, and taking the absolute value makes the result independent of
			// winding. The modulo wraps the last edge back to vertex 0.
			double Theta = 0.0;
			for (int k=0; k<VertNum; k++)
			{
				int VertIndex1F = k;
				int VertIndex2F = (k+1)%VertNum;

				double x1 = Vert2Fs[VertIndex1F*2+0] - Point2F[0];	//from
				double y1 = Vert2Fs[VertIndex1F*2+1] - Point2F[1];	//from
				double x2 = Vert2Fs[VertIndex2F*2+0] - Point2F[0];	//to
				double y2 = Vert2Fs[VertIndex2F*2+1] - Point2F[1];	//to
				//线段1-线段2在原点xy的夹角
				Theta += Angle2D(x1,y1, x2,y2);
			}
			//Angle2D gives degrees, the threshold is in radians
			if (Math.Abs(Theta) * Math.PI / 180.0 > Math.PI*2.0-0.01)
				return true;
			return false;
		}
		
		
		//gets the sign of the polygon (clockwise)
		//true: clockwise / false: counter-clockwise
		public static bool judgePolySign(double[] Vert2Fs, int VertNum)
		{
			//area
			if (getArea(Vert2Fs, VertNum) > double.Epsilon)
			{
				// getArea counts VertNum in coordinates, not vertices. Only an area above
				// double.Epsilon returns true, so a degenerate polygon with area 0 returns false.
				return true;
			}
			else //area
			{
				return false;
			}
		}
		
		/// <summary>
		/// Euclidean distance between two 2-D points.
		/// </summary>
		public static double getDistance(double[] Point2F1, double[] Point2F2)
		{
			double x = Point2F1[0] - Point2F2[0];
			double y = Point2F1[1] - Point2F2[1];
			return Math.Sqrt(x*x+y*y);
		}
		
		/// <summary>
		///  求多边形面积
		/// </summary>
		/// <returns>面积值:顺时针为正，逆时针为负</returns>
		public static double getArea(double[] Vert2Fs, int VertNum)
		{
		    // VertNum here is the number of coordinates, so a quadrilateral passes 8, giving
		    // PtNums 4 and TriNums 2. The polygon is split into a fan of triangles from vertex 0.
		    int PtNums = VertNum / 2;     // 多边形顶点
		    int TriNums = PtNums - 2;    // 三角形个数 = 多边形个数 - 2
		    if (TriNums < 1)
		        return 0;

		    double dTriSum = 0.0;//面积
		    double[] tri1Pt0 = new double[2]{ Vert2Fs[0], Vert2Fs[1]};//0
		    double[] Pt1 = new double[2]; //1
		    double[] Pt2 = new double[2];//2
		    double dLen1, dLen2, dLen3;
		    double dP;
		    double dS;
		    double[] AE,AF;

		    //三角形个数
		    for (int i = 1; i <= TriNums ; i++)
		    {
		        Pt1[0] = Vert2Fs[i * 2];
		        Pt1[1] = Vert2Fs[i * 2 + 1];
		        Pt2[0] = Vert2Fs[i * 2 + 2];
		        Pt2[1] = Vert2Fs[i * 2 + 3];

		        //获得边长
		        dLen1 = getDistance(tri1Pt0, Pt1);
		        dLen2 = getDistance(tri1Pt0, Pt2);
		        dLen3 = getDistance(Pt1, Pt2);

		        //求面积
		        dP = (dLen1 + dLen2 + dLen3) / 2;
		        // Heron's formula gives the squared area. For a degenerate triangle, rounding can
		        // leave it zero or slightly negative; it is then used without the square root and
		        // adds next to nothing.
		        dS = dP * (dP - dLen1) * (dP - dLen2) * (dP - dLen3);
		        if (dS > double.Epsilon)
		            dS = Math.Sqrt(dS);

		        // 突然想起来的向量法求三角形面积，cross.
		        AE = new double[2]{ Pt1[0] - tri1Pt0[0], Pt1[1]- tri1Pt0[1]};  //P0->P1向量
		        AF = new double[2]{ Pt2[0] - tri1Pt0[0], Pt2[1]- tri1Pt0[1]};  //P0->P2向量
		        // The cross product of P0->P1 and P0->P2 only picks the sign of the Heron area: a
		        // positive value adds it, a non-positive value subtracts it. For the unit square
		        // (0,0),(1,0),(1,1),(0,1), both triangles have cross product 1 and add 0.5 each,
		        // for a total of 1.
		        double vectorS = (AE[0]) * (AF[1]) - (AF[0]) * (AE[1]);  //向量叉积
		        if (vectorS < double.Epsilon)
		        {
		            dTriSum -= dS;
		        }
		        else
		        {
		            dTriSum += dS;
		        }
		    }

		    //求面积.
		    return dTriSum;
		}

		
		/// <summary>
		/// Cross product of Point2F-&gt;Point2F1 and Point2F-&gt;Point2F2; positive when Point2F2
		/// lies counter-clockwise of Point2F1 around Point2F in a y-up frame.
		/// </summary>
		public static double CrossProduct(double[] Point2F, double[] Point2F1, double[] Point2F2)
		{
			double x1 = Point2F1[0] - Point2F[0];
			double y1 = Point2F1[1] - Point2F[1];
			double x2 = Point2F2[0] - Point2F[0];
			double y2 = Point2F2[1] - Point2F[1];
			return x1*y2-x2*y1;
		}
		
		/// vertical point
		public static void getVerticalPoint(double[] Point2F, double[] LineStart2F, double[] LineEnd2F, double[] Result2F)
		{
			// Projects the point onto the infinite line; t is the fraction of start->end where the
			// foot lands, between 0 and 1 when it is on the segment. For point (1,1) and line
			// (0,0)-(2,0), t = 2/4 = 0.5 and the foot is (1,0). A line whose start equals its end
			// gives 0/0, so the result is NaN.
			double X = Point2F[0] - LineStart2F[0];
			double Y = Point2F[1] - LineStart2F[1];
			double W = LineEnd2F[0] - LineStart2F[0];
			double H = LineEnd2F[1] - LineStart2F[1];
			double t = (X * W + Y * H) / (W * W + H * H);
			Result2F[0] = W * t + LineStart2F[0];
			Result2F[1] = H * t + LineStart2F[1];
		}
		
		
		/// <summary>
		/// Finds the circle through three points: the perpendicular bisectors of the first-second
		/// and second-third edges cross at the centre, and the radius is the distance from there to
		/// the first point. Each bisector is given by two points, the edge midpoint and that
		/// midpoint plus the half-edge rotated 90 degrees; halving only scales the offset. When
		/// getLine2DIntersection finds no crossing, the centre and radius are zeroed and false is
		/// returned.
		/// </summary>
		public static bool createCircle(PointLF Point2F1, PointLF Point2F2, PointLF Point2F3, out PointLF pcCenter, out double fRadius)
		{
		    double[] ab = new double[2] ;
		    ab[0] =  Point2F2.X - Point2F1.X;
		    ab[1] =  Point2F2.Y - Point2F1.Y;
		    
		    double[] bc = new double[2] ;
		    bc[0] =  Point2F3.X - Point2F2.X;
		    bc[1] =  Point2F3.Y - Point2F2.Y;

		    ab[0] = ab[0] / 2;
		    ab[1] = ab[1] / 2;

		    bc[0] = bc[0]/ 2;
		    bc[1] = bc[1] / 2;

			rotateVector2D(ref ab[0], ref ab[1], 90);
			rotateVector2D(ref bc[0], ref bc[1], 90);

		 	//求外接圆中心
		    double[] half2F1 = new double[2]{	(Point2F2.X + Point2F1.X) / 2, (Point2F2.Y + Point2F1.Y) / 2};
		    double[] abNewF = new double[2]{	half2F1[0] + ab[0],						half2F1[1] + ab[1]};

		    double[] half2F2 = new double[2]{	(Point2F3.X + Point2F2.X) / 2,	(Point2F3.Y + Point2F2.Y) / 2};
		    double[] bcNewF = new double[2]{	half2F2[0] + bc[0],						half2F2[1] + bc[1]};

		    double[] Intersection2F = new double[2];
			bool bCrossResult = getLine2DIntersection(half2F1, abNewF, half2F2, bcNewF, Intersection2F);
		    if (bCrossResult)
		    {
		        pcCenter.X = Intersection2F[0];
		        pcCenter.Y = Intersection2F[1];
		        double x = Intersection2F[0] - Point2F1.X;
		        double y = Intersection2F[1] - Point2F1.Y;
		        fRadius = Math.Sqrt(x*x + y*y); 
		    }
		    else
		    {
		        pcCenter = new PointLF();
		        fRadius = 0.0;
		    }
		    return bCrossResult;
		}
		
		
		
		//顶点列表,n个点
		//fitness formula
		public static void fitLine(double[] Point2F2f, out double k, out double b)
		{
			// Least-squares line y = kx + b through points stored as x,y pairs; fewer than two
			// points give k = b = 0.
			int n = Point2F2f.Length / 2;
			if (n < 2)
			{
				k = 0.0f;
				b = 0.0f;
				return;
			}
			double sumx=0, sumy=0;
			for(int i=0; i<n; i++){
				sumx+=Point2F2f[i*2];
				sumy+=Point2F2f[i*2+1];
			}
			
			double avex = sumx/n;
			double avey = sumy/n;
			
			double sumsqarx = 0;
			double sumsqary = 0;
			for(int i=0; i<n; i++){
				sumsqarx+=(Point2F2f[i*2]-avex)*(Point2F2f[i*2]-avex);
				sumsqary+=(Point2F2f[i*2+1]-avey)*(Point2F2f[i*2+1]-avey);
			}
			// When y varies more than x, the axes are swapped in the caller's array so the fit
			// runs along the wider axis, and the swap is undone at the end. For example,
			// (0,0),(1,2),(2,4) has y spread 8 against x spread 2; the swapped fit gives slope
			// 0.5, which is inverted to k = 2 with b = 2 - 2*1 = 0.
			bool changeXY = false;
			if (sumsqary > sumsqarx)
			{
				changeXY = true;
				double ff = avex;
				avex = avey;
				avey = ff;
				for (int i=0; i<n; i++)
				{
					ff = Point2F2f[i*2];
					Point2F2f[i*2] = Point2F2f[i*2+1];
					Point2F2f[i*2+1] = ff;
				}
			}
			
			double sumxy=0, sumsqarxx=0;
			double sumx_abs = 0, sumy_abs = 0;
			for(int i=0; i<n; i++)
			{
				sumxy+=(Point2F2f[i*2]-avex)*(Point2F2f[i*2+1]-avey);
				sumsqarxx += (Point2F2f[i*2]-avex)*(Point2F2f[i*2]-avex);
				double tmpabs_x = Math.Abs(Point2F2f[i*2]-avex);
				double tmpabs_y = Math.Abs(Point2F2f[i*2+1]-avey);
				double tmpabs_dis = Math.Sqrt(tmpabs_x*tmpabs_x+tmpabs_y*tmpabs_y);
				sumx_abs += tmpabs_x/tmpabs_dis;
				sumy_abs += tmpabs_y/tmpabs_dis;
			}

			// The wider spread is on x here, so this branch runs only when both spreads are under
			// 1e-7, meaning the points nearly coincide; the fit then reports slope 1e7 and
			// intercept 0.
			if (Math.Abs(sumsqarxx) < 0.0000001)
			{
				k = 10000000.0f;
				b = 0.0f;
			}
			else
			{
				k = sumxy / sumsqarxx;
				b = avey - k*avex;
			}

			if (changeXY == true)
			{
				// The swapped fit describes x = k·y + b', so its slope is inverted to give y = kx
				// + b. A near-zero swapped slope means a nearly vertical line and is reported as
				// 1e7. b is then recomputed from the restored means.
				if (Math.Abs(k) < 0.0000001)
				{
					k = 10000000.0f;
				}
				else
				{
					k = 1.0f / k;
				}
				
				double ff = avex;
				avex = avey;
				avey = ff;
				for (int i=0; i<n; i++)
				{
					ff = Point2F2f[i*2];
					Point2F2f[i*2] = Point2F2f[i*2+1];
					Point2F2f[i*2+1] = ff;
				}
				b = avey - k*avex;
			}
		}
		
		public static void fitCircle(double[] Point2F2f, out double fCenX, out double fCenY, out double fRadius)
		{
			// Algebraic least-squares fit of x² + y² + ax + by + c = 0; fewer than three points
			// give a zero centre and radius.
			int n = Point2F2f.Length/2;
			if (n < 3)
			{
				fRadius = 0.0f;
				fCenX = 0.0f;
				fCenY = 0.0f;
				return;
			}
			double ss=0, ss2=0;
			for (int i=0; i<n; i++)
			{
				ss+=Point2F2f[i*2];
				ss2+=Point2F2f[i*2+1];
			}
			
			double xa=ss/n;
			double ya=ss2/n;
			
			// The points are shifted in place to their mean, which keeps the cubic sums small; the
			// mean is added back to the centre and to the caller's array at the end.
			for (int i=0; i<n; i++)
			{
				Point2F2f[i*2]-=xa;
				Point2F2f[i*2+1]-=ya;
			}
			
			double X1=0,Y1=0,X2=0,Y2=0,X3=0,Y3=0,X1Y1=0,X1Y2=0,X2Y1=0;
			for(int i=0;i<n;i++)
			{
				double temp1=Point2F2f[2*i],temp2=Point2F2f[2*i+1];
				X1 = X1 + temp1;
				Y1 = Y1 + temp2;
				X2 = X2 + temp1*temp1;
				Y2 = Y2 + temp2*temp2;
				X3 = X3 + temp1*temp1*temp1;
				Y3 = Y3 + temp2*temp2*temp2;
				X1Y1 = X1Y1 + temp1*temp2;
				X1Y2 = X1Y2 + temp1*temp2*temp2;
				X2Y1 = X2Y1 + temp1*temp1*temp2;
			}
			
			double A, B;
			double C = n;
			// A, B, E, F and G form the normal equations A·a + B·b = -E and B·a + F·b = -G, scaled
			// by n, which are solved by Cramer's rule. c comes from setting the derivative with
			// respect to c to zero. Points lying close to one line drive A·F - B·B toward 0.
			A = C * X2 - X1 *X1;
			B = C * X1Y1 - X1 * Y1;
			//v1 = v1*n
			double E = C * X3 + C * X1Y2 - (X2 + Y2)*X1;
			double F = C * Y2 - Y1 * Y1;
			//v2 = v2*n
			double G = C * X2Y1 + C * Y3 - (X2 + Y2)*Y1;
			double a = ((G*B)-(E*F))/((A*F)-(B*B));
			double b = ((G*A) - (E*B))/((B*B)- (F*A));
			double c = -(a*X1+b*Y1+X2+Y2)/C;
			
		    // The centre is (-a/2, -b/2) and the radius is sqrt(a² + b² - 4c)/2. For example, a
		    // unit circle around the shifted origin has a = b = 0 and c = -1, giving radius 1.
		    double cenx = a/(-2.0);
		    double ceny = b/(-2.0);
		    double rda = Math.Sqrt((a*a)+(b*b)-4*c)/(2.0);
			
			fCenX = cenx+xa;
			fCenY = ceny+ya;
			fRadius = rda;

			for (int i=0; i<n; i++)
			{
				Point2F2f[i*2]+=xa;
				Point2F2f[i*2+1]+=ya;
			}
		}

	}
}
