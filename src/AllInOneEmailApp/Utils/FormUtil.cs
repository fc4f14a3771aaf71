/*
 * Scales a designed size to the current screen by taking its share of a 1920-pixel reference width
 * and then dividing out the Windows scale percentage. GetDpi turns the screen's horizontal DPI
 * into that percentage, and both size methods divide by it, so the result is in unscaled units.
 */
using Krypton.Toolkit;
using System;
using System.Windows.Forms;

namespace AllInOneEmailApp.Utils
{
    public class FormUtil
    {
        /// <summary>
        /// 按比例适配高度
        /// </summary>
        /// <param name="width">设计的宽度</param>
        /// <param name="sourceheight">设计的高度</param>
        /// <returns></returns>
        public static int GetAutoHeight(int width, int sourceheight)
        {
            // For width 1280 and sourceheight 600: 1280 / 1920 * 600 = 400, and at 150 percent 400
            // * 100 / 150 = 266 after integer division.
            int dpi = GetDpi();
            int roundHeight = Convert.ToInt32(width * 1.0f / 1920 * sourceheight);
            roundHeight = roundHeight * 100 / dpi;

            return roundHeight;
        }

        /// <summary>
        /// 按比例设置根据自身窗体宽度调整适配宽度
        /// </summary>
        /// <param name="width">自身窗体的宽度</param>
        /// <returns></returns>
        public static int GetAutoWidth(int width)
        {
            // The width is scaled by its own share of 1920 and rounded up: 1280 gives ceil(1280 /
            // 1920 * 1280) = 854, and at 125 percent 854 * 100 / 125 = 683.
            int dpi = GetDpi();

            int roundWidth = (int)Math.Ceiling(width * 1.0f / 1920 * width);
            roundWidth = roundWidth * 100 / dpi;

            return roundWidth;
        }

        /// <summary>
        /// Maps 96, 120, 144 and 192 DPI to 100, 125, 150 and 200 percent. Any other reading gives
        /// DpiX * 100 / 96, so 168 gives 175, and a zero reading falls back to 100, so the size
        /// methods never divide by zero. The reading comes from a Graphics for window handle 0,
        /// which covers the whole screen.
        /// </summary>
        private static int GetDpi()
        {
            int dpiX = 0;

            int dpi = 0;
            using (var screen = System.Drawing.Graphics.FromHwnd(new IntPtr(0)))
            {
                dpiX = Convert.ToInt32(screen.DpiX.ToString());
            }

            if (dpiX == 96)
                dpi = 100;
            if (dpiX == 120)
                dpi = 125;
            if (dpiX == 144)
                dpi = 150;
            if (dpiX == 192)
                dpi = 200;
            if (dpi == 0)
                dpi = dpiX > 0 ? dpiX * 100 / 96 : 100;
            return dpi;
        }
    }

}
