/*
 * Finds the smallest-area rectangle around an ordered convex polygon by rotating calipers. The
 * constructor drops a closing duplicate point, records the axis-aligned bounding box, and places
 * four calipers on the x-min, y-max, x-max and y-min points. GetSmallestRect calls Rotate
 * repeatedly; each call advances the caliper whose next edge needs the least turn, and
 * UpdateFromMainEdge and UpdateCalipers then intersect four perpendicular support lines and keep
 * the rectangle if its area is the smallest so far. GetGeometry returns the width, height and
 * angle stored by that search, so it should be called after GetSmallestRect.
 */
namespace de.solleNix.paperCMD
{
    using System;
    using System.Drawing;

    public partial class RotatingCalipers
    {
        /// <summary>
        /// The caller's array is stored as is; the search reads it and never writes to it.
        /// </summary>
        private Point[] mPoints;
        private int mNumPoints;
        private bool[] mUsedPoints;
        /// <summary>
        /// Current hull index of each caliper, in the order x-min, y-max, x-max, y-min.
        /// </summary>
        private int[] mMainIndexes;
        /// <summary>
        /// Which caliper moved last; -1 until the first Rotate call.
        /// </summary>
        private int mMainEdge;
        private float mArea;
        private float mMinArea;
        private Point[] mOutputRect;
        private Point[] mExtremesRect;
        private float mOutputWidth;
        private float mOutputHeight;
        private float mOutputAngle;
        private int mIterations;

        public RotatingCalipers(Point[] In_Points, int Num_Points)
        {
            int xMax, xMin, yMax, yMin;
            int XminInd, YminInd, XmaxInd, YmaxInd, i;

            mMainIndexes = new int[4];

            mMainEdge = -1;

            mArea = float.MaxValue;  // So we can reliably test against this first one(s)
            mMinArea = float.MaxValue;

            mPoints = In_Points;

            mNumPoints = Num_Points;

            xMax = xMin = mPoints[0].X;
            XmaxInd = XminInd = 0;

            yMax = yMin = mPoints[0].Y;
            YmaxInd = YminInd = 0;

            // A polygon whose last point repeats its first is treated as open, so every edge wraps
            // from the last point back to index 0.
            if ((mPoints[mNumPoints - 1].X == mPoints[0].X) & (mPoints[mNumPoints - 1].Y == mPoints[0].Y)) mNumPoints = mNumPoints - 1;

            // Comparisons are strict, so when several points tie for an extreme, the one with the
            // lowest index is used.
            for (i = 1; i < mNumPoints; i++)
            {
                // Find the min's and max's
                if (xMin > mPoints[i].X)
                {
                    xMin = mPoints[i].X;
                    XminInd = i;
                }
                if (xMax < mPoints[i].X)
                {
                    xMax = mPoints[i].X;
                    XmaxInd = i;
                }
                if (yMin > mPoints[i].Y)
                {
                    yMin = mPoints[i].Y;
                    YminInd = i;
                }
                if (yMax < mPoints[i].Y)
                {
                    yMax = mPoints[i].Y;
                    YmaxInd = i;
                }
            }

            // Corners of the bounding box, ordered (xMin,yMin), (xMin,yMax), (xMax,yMax),
            // (xMax,yMin).
            mExtremesRect = new Point[]{
                new Point(xMin, yMin),
                new Point(xMin, yMax),
                new Point(xMax, yMax),
                new Point(xMax, yMin)
            };

            mMainIndexes[0] = XminInd;
            mMainIndexes[1] = YmaxInd;
            mMainIndexes[2] = XmaxInd;
            mMainIndexes[3] = YminInd;

            mOutputRect = null;
            mIterations = 0;

            mUsedPoints = new bool[mNumPoints];
            for (i = 0; i < mNumPoints; i++) mUsedPoints[i] = false;
        }

        /// <summary>
        /// GetSmallestRect
        /// </summary>
        public void GetSmallestRect(out Point[] rect)
        {
            // One caliper step per Rotate call; the loop stops when mIterations reaches the array
            // length, so a second call returns the stored result without further steps.
            while (mIterations < mPoints.Length)
                Rotate();

            rect = mOutputRect;
        }

        /// <summary>
        /// GetGeometry
        /// </summary>
        public void GetGeometry(out float Width, out float Height, out float Angle)
        {
            // These hold 0 until UpdateCalipers has accepted a rectangle.
            Width = mOutputWidth;
            Height = mOutputHeight;
            Angle = mOutputAngle;
        }

        /// <summary>
        /// GetExtremesRect
        /// </summary>
        public void GetExtremesRect(out Point[] rect)
        {
            rect = mExtremesRect;
        }

        /// <summary>
        /// Intersects the four calipers, then stores the resulting rectangle
        /// if its area is the smallest found so far
        /// </summary>
        private void UpdateCalipers(float x0, float y0, float dx0, float dy0,
                                    float x1, float y1, float dx1, float dy1,
                                    float x2, float y2, float dx2, float dy2,
                                    float x3, float y3, float dx3, float dy3)
        {
            float sideX, sideY, otherX, otherY, length1, length2, angleOffset;

            PointF[] points = new PointF[4];

            // Each corner is where two neighbouring support lines meet, so corners 0 to 3 follow
            // calipers 0 to 3 around the rectangle.
            IntersectLines(x0, y0, x0 + dx0, y0 + dy0, x1, y1, x1 + dx1, y1 + dy1, ref points[0]);
            IntersectLines(x1, y1, x1 + dx1, y1 + dy1, x2, y2, x2 + dx2, y2 + dy2, ref points[1]);
            IntersectLines(x2, y2, x2 + dx2, y2 + dy2, x3, y3, x3 + dx3, y3 + dy3, ref points[2]);
            IntersectLines(x3, y3, x3 + dx3, y3 + dy3, x0, y0, x0 + dx0, y0 + dy0, ref points[3]);

            sideX = points[0].X - points[1].X;
            sideY = points[0].Y - points[1].Y;
            length1 = (float)Math.Sqrt(sideX * sideX + sideY * sideY);

            otherX = points[1].X - points[2].X;
            otherY = points[1].Y - points[2].Y;
            length2 = (float)Math.Sqrt(otherX * otherX + otherY * otherY);

            mArea = length1 * length2;

            // A rectangle whose area only ties the best so far is dropped, so the first one found
            // is kept.
            if (!(mArea < mMinArea))
                return;

            mMinArea = mArea;

            // Width is always the shorter side. When the longer side lies between corners 0 and 1,
            // an offset from EmbeddedData is added to the angle.
            if (length1 > length2)
            {
                mOutputWidth = length2;
                mOutputHeight = length1;
                angleOffset = EmbeddedData.GetFloatValue(2);
            }
            else
            {
                mOutputWidth = length1;
                mOutputHeight = length2;
                angleOffset = 0;
            }

            // The angle comes from the absolute slope of the side between corners 0 and 1. If
            // sideX is 0 and sideY is not, the ratio is +infinity and Math.Atan gives π/2 before
            // scaling.
            mOutputAngle = (float)(EmbeddedData.GetDoubleValue(3) * Math.Atan((double)Math.Abs(sideY) / (double)Math.Abs(sideX))) + angleOffset;

            mOutputRect = new Point[]
                {
                    new Point((int)points[0].X, (int)points[0].Y),
                    new Point((int)points[1].X, (int)points[1].Y),
                    new Point((int)points[2].X, (int)points[2].Y),
                    new Point((int)points[3].X, (int)points[3].Y)
                };
        }


        /// <summary>
        /// Advances the calipers to the hull edge that needs the smallest rotation
        /// </summary>
        private void Rotate()
        {
            float dx0, dy0, dx1, dy1, dx2, dy2, dx3, dy3;
            float bestNum, bestDen;
            int nextEdge;

            // On the first call nothing advances; the calipers are evaluated at their starting
            // extreme points.
            if (mMainEdge >= 0)
                mMainIndexes[mMainEdge] = (mMainIndexes[mMainEdge] + 1) % mNumPoints;

            GetEdgeVector(out dx0, out dy0, mMainIndexes[0]);
            GetEdgeVector(out dx1, out dy1, mMainIndexes[1]);
            GetEdgeVector(out dx2, out dy2, mMainIndexes[2]);
            GetEdgeVector(out dx3, out dy3, mMainIndexes[3]);

            // 1/0 is an infinite ratio, so the first caliper that qualifies always wins. Example:
            // caliper 0 edge (1,4) gives 1/4 and caliper 1 edge (3,-1) gives 1/3; 1·4 <= 1·3
            // fails, so caliper 0 stays chosen.
            nextEdge = -1;
            bestNum = 1f;
            bestDen = 0f;

            // Each test compares fractions by cross-multiplying, which avoids dividing by a zero
            // denominator; on a tie, the later caliper wins because of <=.
            if (dy0 >= 0 && dx0 >= 0 && dx0 * bestDen <= bestNum * dy0)
            {
                bestNum = dx0;
                bestDen = dy0;
                nextEdge = 0;
            }
            if (-dy1 >= 0 && dx1 >= 0 && -dy1 * bestDen <= bestNum * dx1)
            {
                bestNum = -dy1;
                bestDen = dx1;
                nextEdge = 1;
            }
            if (-dx2 >= 0 && -dy2 >= 0 && -dx2 * bestDen <= bestNum * -dy2)
            {
                bestNum = -dx2;
                bestDen = -dy2;
                nextEdge = 2;
            }
            if (dy3 >= 0 && -dx3 >= 0 && dy3 * bestDen <= bestNum * -dx3)
            {
                bestNum = dy3;
                bestDen = -dx3;
                nextEdge = 3;
            }

            mMainEdge = nextEdge;

            mUsedPoints[mMainIndexes[mMainEdge]] = true;
            mIterations += 1;
            UpdateFromMainEdge();
        }

        /// <summary>
        /// Aligns all calipers with the current main edge
        /// </summary>
        private void UpdateFromMainEdge()
        {
            // The main edge is the hull edge that starts at the chosen caliper's point.
            int start = mMainIndexes[mMainEdge];
            int next = (start + 1) % mNumPoints;
            float dx = mPoints[next].X - mPoints[start].X;
            float dy = mPoints[next].Y - mPoints[start].Y;
            float tmp;

            // Turns the edge vector into caliper 0's frame by quarter turns, so every caliper can
            // take its direction from one (dx,dy).
            switch (mMainEdge)
            {
                case 1:
                    tmp = dx;
                    dx = -dy;
                    dy = tmp;
                    break;
                case 2:
                    dx = -dx;
                    dy = -dy;
                    break;
                case 3:
                    tmp = dx;
                    dx = dy;
                    dy = -tmp;
                    break;
            }

            // The four directions are (dx,dy), (dy,-dx), (-dx,-dy) and (-dy,dx), each a quarter
            // turn from the one before, which makes the support lines enclose a rectangle.
            UpdateCalipers(
                mPoints[mMainIndexes[0]].X, mPoints[mMainIndexes[0]].Y, dx, dy,
                mPoints[mMainIndexes[1]].X, mPoints[mMainIndexes[1]].Y, dy, -dx,
                mPoints[mMainIndexes[2]].X, mPoints[mMainIndexes[2]].Y, -dx, -dy,
                mPoints[mMainIndexes[3]].X, mPoints[mMainIndexes[3]].Y, -dy, dx);
        }

        /// <summary>
        /// The vector from a hull point to the next one
        /// </summary>
        private void GetEdgeVector(out float dx, out float dy, int index)
        {
            // Wraps the last point's edge back to point 0.
            int next = (index + 1) % mNumPoints;
            dx = mPoints[next].X - mPoints[index].X;
            dy = mPoints[next].Y - mPoints[index].Y;
        }

        private bool IntersectLines(float ax1, float ay1, float ax2, float ay2,
                                    float bx1, float by1, float bx2, float by2,
                                    ref PointF point)
        {
            float t;

            float adx = ax2 - ax1;
            float ady = ay2 - ay1;
            float bdx = bx2 - bx1;
            float bdy = by2 - by1;

            // Lines whose cross product is below the EmbeddedData threshold count as parallel;
            // point keeps its earlier value, which in UpdateCalipers is the PointF default of
            // (0,0).
            if (Math.Abs(bdx * ady - bdy * adx) < EmbeddedData.GetDoubleValue(4))
                return false;

            // t is the position along line a. Example: a from (0,0) to (1,0) and b from (2,-1) to
            // (2,0) give t = (0·1 + 1·2)/(1·1 − 0) = 2, so the point is (2,0), as long as the
            // cross product magnitude of 1 is above the threshold.
            t = (bdx * (ay1 - by1) + bdy * (bx1 - ax1)) / (bdy * adx - bdx * ady);
            point = new PointF(ax1 + t * adx, ay1 + t * ady);
            return true;
        }
    }
}
