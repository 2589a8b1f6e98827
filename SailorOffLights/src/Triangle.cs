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
        public System.Collections.Generic.List<Vector2> TrianglePoints
        {
            get 
            {
                System.Collections.Generic.List<Vector2> v = new System.Collections.Generic.List<Vector2>();
                v.Add(this.p1);
                v.Add(this.p2);
                v.Add(this.p3);
                return v;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Takes the points as given, without scaling or offset, and needs at least three entries.
        /// </summary>
        public Triangle(Vector2[] triangle)
        {
            this.p1 = triangle[0];
            this.p2 = triangle[1];
            this.p3 = triangle[2];
        }
        /// <summary>
        /// Points are given in design coordinates and are scaled to the screen and moved down by
        /// the vertical offset.
        /// </summary>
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
        /// Two triangles are taken to overlap when a corner of either lies inside the other; edges
        /// that cross with no corner inside are not detected.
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
            // Writes p relative to the first corner as num times the third edge plus num2 times
            // the second edge; it is inside when both are non-negative and their sum is at most 1.
            Vector2 vector = p - TrianglePoints[0];
            Vector2 vector2 = TrianglePoints[1] - TrianglePoints[0];
            Vector2 vector3 = TrianglePoints[2] - TrianglePoints[0];
            float num;
            float num2 = 0;
            // When the second edge is vertical, num is solved from the X values alone, because
            // dividing by its X would fail.
            if (vector2.X == 0)
            {
                if (vector3.X == 0)
                {
                    return false;
                }
                num = vector.X / vector3.X;
                if (num < 0 || num > 1)
                {
                    return false;
                }
                // Degenerate triangles whose edges are parallel or of zero length always count as
                // not containing the point.
                if (vector2.Y == 0)
                {
                    return false;
                }
                num2 = (vector.Y - vector3.Y * num) / vector2.Y;
                if (num2 < 0)
                {
                    return false;
                }
                if (num + num2 > 1)
                {
                    return false;
                }
            }
            else
            {
                // This is the cross product of the two edges; zero means the triangle is flat.
                float num3 = vector3.Y * vector2.X - vector3.X * vector2.Y;
                if (num3 == 0)
                {
                    return false;
                }
                num = (vector.Y * vector2.X - vector.X * vector2.Y) / num3;
                if (num < 0 || num > 1)
                {
                    return false;
                }
                num2 = (vector.X - vector3.X * num) / vector2.X;
                if (num2 < 0)
                {
                    return false;
                }
                if (num + num2 > 1)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion 
    }
}
