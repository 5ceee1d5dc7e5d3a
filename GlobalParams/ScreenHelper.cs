/*
 * Keeps a point inside the bounding box of every screen's working area, resetting each
 * out-of-range coordinate to zero.
 */
using System.Windows.Forms;
using System.Drawing;

namespace GlobalParams
{
    public class ScreenHelper
    {
        /// <summary>
        /// 可在多显示器的情况下用于获取坐标值
        /// </summary>
        /// <param name="_point"></param>
        /// <returns></returns>
        public static System.Drawing.Point GetScreenPoint(System.Drawing.Point _point)
        {
            // The bounds start at zero, so the box always contains the origin; with one screen
            // spanning x 100 to 1920, MinX stays 0.
            int MinX = 0;
            int MinY = 0;
            int MaxX = 0;
            int MaxY = 0;

            foreach (Screen s in Screen.AllScreens)
            {
                //计算屏幕存在区域
                Rectangle r = s.WorkingArea;
                if (r.X < MinX)
                {
                    MinX = r.X;
                }
                if (r.X + r.Width > MaxX)
                {
                    MaxX = r.X + r.Width;
                }
                if (r.Y < MinY)
                {
                    MinY = r.Y;
                }
                if (r.Y + r.Height > MaxY)
                {
                    MaxY = r.Y + r.Height;
                }
            }

            //处理纵坐标
            if (_point.Y > MaxY || _point.Y < MinY)
            {
                // Each axis is checked on its own, so bounds 0 to 1920 turn (2500, 300) into (0,
                // 300); a value exactly on the maximum edge is kept.
                _point.Y = 0;
            }
            //处理横坐标
            if (_point.X > MaxX || _point.X < MinX)
            {
                _point.X = 0;
            }

            // Point is a struct, so the caller's value is unchanged and only the returned copy is
            // adjusted.
            return _point;
        }

    }    
}
