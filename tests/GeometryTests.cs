using System;
using Xunit;
using ZentaLin;

namespace Tests
{
    public class GeometryTests
    {
        static double[] P(double x, double y) { return new double[] { x, y }; }

        [Fact]
        public void FitLineFindsSlopeAlsoForNearlyVerticalPoints()
        {
            double k, b;
            // Points are flat x,y pairs: (0,1), (1,3), (2,5), (3,7) lie on y = 2x + 1.
            Geometry.fitLine(new double[] { 0, 1, 1, 3, 2, 5, 3, 7 }, out k, out b);
            Assert.Equal(2, k, 6);
            Assert.Equal(1, b, 6);

            // x = 0.01 y + 5: the fit swaps the axes and gives back y = 100 x - 500
            Geometry.fitLine(new double[] { 5, 0, 5.1, 10, 5.2, 20, 5.3, 30 }, out k, out b);
            Assert.Equal(100, k, 3);
            Assert.Equal(-500, b, 2);
        }

        [Fact]
        public void LineIntersections()
        {
            double[] r = new double[2];
            // Line y = x meets line x + y = 4 at (2,2).
            Assert.True(Geometry.getLine2DIntersection(P(0, 0), P(1, 1), P(0, 4), P(4, 0), r));
            Assert.Equal(2, r[0], 6);
            Assert.Equal(2, r[1], 6);
            // parallel lines, and two vertical ones
            Assert.False(Geometry.getLine2DIntersection(P(0, 0), P(1, 1), P(0, 1), P(1, 2), r));
            Assert.False(Geometry.getLine2DIntersection(P(1, 0), P(1, 5), P(3, 0), P(3, 5), r));
            // one vertical line
            Assert.True(Geometry.getLine2DIntersection(P(0, 0), P(4, 2), P(2, -5), P(2, 5), r));
            // x = 2 on y = x/2 gives (2,1).
            Assert.Equal(2, r[0], 6);
            Assert.Equal(1, r[1], 6);
            // the lines cross at (2,2), outside the segment (3,1)-(4,0)
            Assert.False(Geometry.getLineAndLineSegment2DIntersection(P(0, 0), P(1, 1), P(3, 1), P(4, 0), r));
            // The segment (0,0)-(1,1) ends before the crossing at (2,2); the next one, to (3,3),
            // reaches it.
            Assert.False(Geometry.getLineSegment2DIntersection(P(0, 0), P(1, 1), P(0, 4), P(4, 0), r));
            Assert.True(Geometry.getLineSegment2DIntersection(P(0, 0), P(3, 3), P(0, 4), P(4, 0), r));
            Assert.True(Geometry.isLineSegment2DIntersected(P(0, 0), P(3, 3), P(0, 4), P(4, 0)));
            Assert.False(Geometry.isLineSegment2DIntersected(P(0, 0), P(1, 1), P(0, 4), P(4, 0)));
            // a half-line only goes forward from its start
            Assert.True(Geometry.getHalfLineAndLineSegment2DIntersection(P(0, 0), P(1, 1), P(0, 4), P(4, 0), r));
            Assert.False(Geometry.getHalfLineAndLineSegment2DIntersection(P(0, 0), P(-1, -1), P(0, 4), P(4, 0), r));
            Assert.True(Geometry.getHalfLineAndLine2DIntersection(P(0, 0), P(1, 1), P(0, 4), P(4, 0), r));
            Assert.False(Geometry.getHalfLineAndLine2DIntersection(P(0, 0), P(-1, -1), P(0, 4), P(4, 0), r));
        }

        [Fact]
        public void PointOnLineSegmentAndHalfLine()
        {
            // The line is unbounded, so (-3,-3), behind the first point, is on it. The last
            // argument is the tolerance.
            Assert.True(Geometry.IsAtLine2D(P(0, 0), P(1, 1), P(-3, -3), 0.01));
            Assert.False(Geometry.IsAtLine2D(P(0, 0), P(1, 1), P(1, 2), 0.01));
            Assert.True(Geometry.IsAtHalfLine2D(P(0, 0), P(1, 1), P(5, 5), 0.01));
            // The same point lies behind the half-line's start.
            Assert.False(Geometry.IsAtHalfLine2D(P(0, 0), P(1, 1), P(-3, -3), 0.01));
            Assert.True(Geometry.IsAtLineSegment2D(P(0, 0), P(2, 2), P(1, 1), 0.01));
            Assert.False(Geometry.IsAtLineSegment2D(P(0, 0), P(2, 2), P(3, 3), 0.01));
        }

        [Fact]
        public void DistanceFromPointToSegment()
        {
            // the foot of the perpendicular lies inside the segment
            Assert.Equal(3, Geometry.getDistancePoint2LineSegment2D(P(0, 0), P(4, 0), P(2, 3)), 6);
            // past the end: distance to the nearer end
            Assert.Equal(5, Geometry.getDistancePoint2LineSegment2D(P(0, 0), P(4, 0), P(7, 4)), 6);
            double[] r = new double[2];
            // The foot of the perpendicular from (2,3) onto the x axis.
            Geometry.getVerticalPoint(P(2, 3), P(0, 0), P(4, 0), r);
            Assert.Equal(2, r[0], 6);
            Assert.Equal(0, r[1], 6);
        }

        [Fact]
        public void PointInTriangleAndPolygonAndAreaSign()
        {
            Assert.True(Geometry.isInTriangle2D(P(1, 1), P(0, 0), P(4, 0), P(0, 4)));
            // (3,3) lies beyond the hypotenuse x + y = 4.
            Assert.False(Geometry.isInTriangle2D(P(3, 3), P(0, 0), P(4, 0), P(0, 4)));
            double[] square = new double[] { 0, 0, 4, 0, 4, 4, 0, 4 };
            Assert.True(Geometry.isInPoly2D(P(2, 2), square, 4));
            Assert.False(Geometry.isInPoly2D(P(5, 2), square, 4));
            // The third argument counts vertices. With only 2, no area is enclosed.
            Assert.False(Geometry.isInPoly2D(P(2, 2), square, 2));

            // Unlike isInPoly2D, getArea takes the number of doubles: 8 for 4 vertices. This
            // vertex order gives a positive area.
            Assert.Equal(16, Geometry.getArea(square, 8), 6);
            double[] reversed = new double[] { 0, 4, 4, 4, 4, 0, 0, 0 };
            // The same square in the opposite order gives a negative area, and judgePolySign
            // follows that sign.
            Assert.Equal(-16, Geometry.getArea(reversed, 8), 6);
            Assert.True(Geometry.judgePolySign(square, 8));
            Assert.False(Geometry.judgePolySign(reversed, 8));
        }

        [Fact]
        public void CircumscribedAndFittedCircle()
        {
            Geometry.PointLF c;
            double r;
            // (6,1), (1,6) and (-4,1) all lie 5 from (1,1).
            Assert.True(Geometry.createCircle(new Geometry.PointLF { X = 6, Y = 1 }, new Geometry.PointLF { X = 1, Y = 6 }, new Geometry.PointLF { X = -4, Y = 1 }, out c, out r));
            Assert.Equal(1, c.X, 6);
            Assert.Equal(1, c.Y, 6);
            Assert.Equal(5, r, 6);

            double[] pts = new double[16];
            for (int i = 0; i < 8; i++)
            {
                // Eight points, 45 degrees apart, on the circle with centre (10,-2) and radius 3.
                pts[i * 2] = 10 + 3 * Math.Cos(i * Math.PI / 4);
                pts[i * 2 + 1] = -2 + 3 * Math.Sin(i * Math.PI / 4);
            }
            double cx, cy;
            Geometry.fitCircle(pts, out cx, out cy, out r);
            Assert.Equal(10, cx, 6);
            Assert.Equal(-2, cy, 6);
            Assert.Equal(3, r, 6);
            // The first point is 10 + 3 cos 0 = 13.
            Assert.Equal(13, pts[0], 9); // the points are given back unchanged
        }

        [Fact]
        public void RotationAnglesAndNormalisation()
        {
            double x = 1, y = 0;
            // The angle is in degrees, and 90 turns (1,0) to (0,1).
            Geometry.rotateVector2D(ref x, ref y, 90);
            Assert.Equal(0, x, 9);
            Assert.Equal(1, y, 9);
            Assert.Equal(90, Geometry.Angle2D(1, 0, 0, 1), 9);
            // The sign follows the turn from the first vector to the second.
            Assert.Equal(-90, Geometry.Angle2D(0, 1, 1, 0), 9);
            Assert.Equal(180, Geometry.Angle3D(1, 0, 0, -2, 0, 0), 9);
            // A zero first vector gives 0.
            Assert.Equal(0, Geometry.Angle3D(0, 0, 0, 1, 0, 0), 9);
            double h, v;
            Geometry.Vector3DToAngle(1, 0, 0, out h, out v);
            Assert.Equal(90, h, 9);
            Geometry.Vector3DToAngle(0, 1, -1, out h, out v);
            Assert.Equal(180, h, 9);
            Assert.Equal(45, v, 9);
            double x3, y3, z3;
            Geometry.CrossProduct3D(1, 0, 0, 0, 1, 0, out x3, out y3, out z3);
            Assert.Equal(1, z3, 9);
            double nx = 3, ny = 4;
            // 3 and 4 have length 5, giving 0.6 and 0.8.
            Geometry.nomalize2D(ref nx, ref ny);
            Assert.Equal(0.6, nx, 9);
            Assert.Equal(0.8, ny, 9);
        }
    }
}
