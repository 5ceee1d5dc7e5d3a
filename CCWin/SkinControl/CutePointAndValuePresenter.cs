using System;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 在像素位置与数值之间换算：PointCount 个位置对应 ValueCount 个值，均从 0 开始编号
    /// </summary>
    public class CutePointAndValuePresenter
    {
        private int pointCount;
        private int valueCount;

        public int PointCount
        {
            get { return pointCount; }
        }

        public int ValueCount
        {
            get { return valueCount; }
        }

        public void SetPointAndValueCount(int pointCount, int valueCount)
        {
            this.pointCount = pointCount;
            this.valueCount = valueCount;
        }

        /// <summary>
        /// 值 valueIndex 占的位置范围 [min, max]。位置多于值时每个值占一段位置，
        /// 否则几个值共用一个位置；两端的值都落在两端的位置上
        /// </summary>
        public void GetPointIndexFromValueIndex(int valueIndex, out int min, out int max)
        {
            if (pointCount >= valueCount && valueCount > 0)
            {
                // Position p belongs to value p * ValueCount / PointCount (rounded down).
                min = (int)(((long)valueIndex * pointCount + valueCount - 1) / valueCount);
                max = (int)(((long)(valueIndex + 1) * pointCount + valueCount - 1) / valueCount) - 1;
            }
            else
            {
                min = max = valueCount > 1 ? (int)Math.Round((double)valueIndex * (pointCount - 1) / (valueCount - 1)) : 0;
            }
        }

        public void GetExactValueIndexFromPointIndex(int pointIndex, out int valueIndex)
        {
            if (pointCount >= valueCount && valueCount > 0)
                valueIndex = (int)((long)pointIndex * valueCount / pointCount);
            else
                valueIndex = pointCount > 1 ? (int)Math.Round((double)pointIndex * (valueCount - 1) / (pointCount - 1)) : 0;
        }
    }
}
