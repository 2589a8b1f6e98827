/*
 * Triangles in screen space with a static overlap test. The three-point constructor scales design
 * coordinates the same way GameObject does, while the array constructor stores points as given.
 * BoundingTriangles takes the point lists, such as those from TrianglePoints, and reports overlap
 * when a corner of either triangle lies inside or on the other. A separate helper tests a point by
 * solving for its weights along two edges from the first corner.
 */
using Microsoft.Xna.Framework;

namespace SailorOffLights
{
    public class Triangle
    {
        #region Private Fields
        private Vector2 p1;
        private Vector2 p2;
        private Vector2 p3;
        #endregion

        #region Protected Properties
        public Vector2 Point1
        {
            get { return this.p1; }
        }
        public Vector2 Point2
        {
            get { return this.p2; }
        }
        public Vector2 Point3
        {
            get { return this.p3; }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// A new list is built on each read, so changing it does not affect the triangle.
        /// </summary>
        public System.Collections.Generic.List<Vector2> TrianglePoints
        {
            get 
            {
                System.Collections.Generic.List<Vector2> points = new System.Collections.Generic.List<Vector2>();
                points.Add(this.p1);
                points.Add(this.p2);
                points.Add(this.p3);
                return points;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Needs at least three elements, and only the first three are used. No scaling or offset
        /// is applied here.
        /// </summary>
        public Triangle(Vector2[] triangle)
        {
            this.p1 = triangle[0];
            this.p2 = triangle[1];
            this.p3 = triangle[2];
        }
        public Triangle(Vector2 p1, Vector2 p2, Vector2 p3)
        {
            this.p1 = p1 * new Vector2(GameSettings.SCREEN_SCALE_X, GameSettings.SCREEN_SCALE_Y) +
                new Vector2(0, GameMain.tempRange);
            this.p2 = p2 * new Vector2(GameSettings.SCREEN_SCALE_X, GameSettings.SCREEN_SCALE_Y) +
                new Vector2(0, GameMain.tempRange);
            this.p3 = p3 * new Vector2(GameSettings.SCREEN_SCALE_X, GameSettings.SCREEN_SCALE_Y) +
                new Vector2(0, GameMain.tempRange);
        }
        #endregion

        #region Bounding Test
        /// <summary>
        /// Both lists need at least three points. The result is true only when some corner of one
        /// triangle lies inside or on the other. Touching edges count, because the helper accepts
        /// weights of exactly 0 and sums of exactly 1.
        /// </summary>
        public static bool BoundingTriangles(System.Collections.Generic.List<Vector2> triangle1,
            System.Collections.Generic.List<Vector2> trangle2)
        {
            for (int i = 0; i < 3; i++)
            {
                if (_isPointInsideTriangle(triangle1, trangle2[i]))
                {
                    return true;
                }
            }
            for (int j = 0; j < 3; j++)
            {
                if (_isPointInsideTriangle(trangle2, triangle1[j]))
                {
                    return true;
                }
            }
            return false;
        }
        private static bool _isPointInsideTriangle(System.Collections.Generic.List<Vector2> TrianglePoints, Vector2 p)
        {
            // Writes p relative to the first corner as thirdWeight times the third edge plus
            // secondWeight times the second edge; it is inside when both are non-negative and their
            // sum is at most 1.
            Vector2 toPoint = p - TrianglePoints[0];
            Vector2 secondEdge = TrianglePoints[1] - TrianglePoints[0];
            Vector2 thirdEdge = TrianglePoints[2] - TrianglePoints[0];
            float thirdWeight;
            float secondWeight = 0;
            // When the second edge is vertical, thirdWeight is solved from the X values alone,
            // because dividing by its X would fail.
            if (secondEdge.X == 0)
            {
                // Both edges vertical means all corners share one X, so the triangle has no area
                // and nothing counts as inside.
                if (thirdEdge.X == 0)
                {
                    return false;
                }
                // Example: corners (0,0), (0,4) and (4,0) with p at (1,1) give secondEdge (0,4),
                // thirdEdge (4,0) and thirdWeight 1/4 = 0.25.
                thirdWeight = toPoint.X / thirdEdge.X;
                if (thirdWeight < 0 || thirdWeight > 1)
                {
                    return false;
                }
                if (secondEdge.Y == 0)
                {
                    return false;
                }
                // Continuing the example: (1 - 0 × 0.25) / 4 = 0.25, and 0.25 + 0.25 = 0.5 ≤ 1, so
                // p is inside.
                secondWeight = (toPoint.Y - thirdEdge.Y * thirdWeight) / secondEdge.Y;
                if (secondWeight < 0)
                {
                    return false;
                }
                if (thirdWeight + secondWeight > 1)
                {
                    return false;
                }
            }
            else
            {
                // The 2D cross product of the two edges. Zero means they are parallel, so the
                // triangle has no area.
                float cross = thirdEdge.Y * secondEdge.X - thirdEdge.X * secondEdge.Y;
                if (cross == 0)
                {
                    return false;
                }
                // Crossing both sides of toPoint = thirdWeight·thirdEdge + secondWeight·secondEdge
                // with secondEdge removes secondWeight. Example: corners (0,0), (4,0) and (0,4)
                // with p at (1,1) give cross = 16 and thirdWeight = (1×4 − 1×0) / 16 = 0.25.
                thirdWeight = (toPoint.Y * secondEdge.X - toPoint.X * secondEdge.Y) / cross;
                if (thirdWeight < 0 || thirdWeight > 1)
                {
                    return false;
                }
                // This is safe to divide because secondEdge.X is non-zero in this branch. In the
                // example, (1 − 0) / 4 = 0.25, the sum is 0.5, and p is inside.
                secondWeight = (toPoint.X - thirdEdge.X * thirdWeight) / secondEdge.X;
                if (secondWeight < 0)
                {
                    return false;
                }
                if (thirdWeight + secondWeight > 1)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion 
    }
}
