/*
 * Calls each Geometry function once, on points whose answers are easy to work out by hand, and
 * prints what it gets.
 */
using System;
using ZentaLin;

namespace ZentaLinExample
{
    /// <summary>
    /// Calls the Geometry functions on chosen points and prints what they give.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            double k, b;
            // The four points, given as x,y pairs, lie exactly on y = 2x + 1.
            Geometry.fitLine(new double[] { 0, 1, 1, 3, 2, 5, 3, 7 }, out k, out b);
            Console.WriteLine("fitLine (0,1) (1,3) (2,5) (3,7): y = {0:F3}x + {1:F3}", k, b);

            double[] hit = new double[2];
            // The line y = x meets the segment, which lies on x + y = 4, at (2,2), inside the
            // segment.
            bool bHit = Geometry.getLineAndLineSegment2DIntersection(new double[] { 0, 0 }, new double[] { 1, 1 }, new double[] { 0, 4 }, new double[] { 4, 0 }, hit);
            Console.WriteLine("line (0,0)-(1,1) and segment (0,4)-(4,0): {0} at ({1:F3}, {2:F3})", bHit, hit[0], hit[1]);

            double[] square = new double[] { 0, 0, 4, 0, 4, 4, 0, 4 };
            Console.WriteLine("(2,2) in square 0..4: {0}; (5,2): {1}", Geometry.isInPoly2D(new double[] { 2, 2 }, square, 4), Geometry.isInPoly2D(new double[] { 5, 2 }, square, 4));
            // This call passes the array length, 8, where isInPoly2D took the vertex count, 4; the
            // 4 by 4 square has area 16.
            Console.WriteLine("area of the square: {0:F3}", Geometry.getArea(square, square.Length));

            Geometry.PointLF center;
            double r;
            // All three points lie 5 from the origin.
            Geometry.createCircle(new Geometry.PointLF { X = 5, Y = 0 }, new Geometry.PointLF { X = 0, Y = 5 }, new Geometry.PointLF { X = -5, Y = 0 }, out center, out r);
            Console.WriteLine("circle through (5,0) (0,5) (-5,0): centre ({0:F3}, {1:F3}), radius {2:F3}", center.X, center.Y, r);

            double cx, cy;
            // Each of the first four points is 2 from (1,1), and (2.414, 2.414) is about 2 away as
            // well.
            Geometry.fitCircle(new double[] { 3, 1, 1, 3, -1, 1, 1, -1, 2.414, 2.414 }, out cx, out cy, out r);
            Console.WriteLine("circle fitted to 5 points around (1,1): centre ({0:F3}, {1:F3}), radius {2:F3}", cx, cy, r);
        }
    }
}
