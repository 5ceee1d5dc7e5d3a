using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace CCWin.SkinClass
{
    /// <summary>
    /// Allows fast lockbits+pixel accesses.
    /// </summary>
    public class FastBitmap : ICloneable, IDisposable
    {
        /// <summary>
        /// Create FastBitmap with given bitmap.  
        /// This supports format 24bpp and 32bpp for format.
        /// </summary>
        /// <see cref="https://msdn.microsoft.com/zh-cn/library/system.drawing.imaging.pixelformat.aspx"/>
        /// <param name="bitmap">Original bitmap</param>
        public FastBitmap(Bitmap bitmap)
        {
            this.Bitmap = bitmap;
        }

        /// <summary>
        /// Create FastBitmap with a new bitmap size of specified parameters.
        /// This supports format 24bpp and 32bpp for format.
        /// </summary>
        /// <param name="width">Bitmap width</param>
        /// <param name="height">Bitmap height</param>
        /// <param name="format">Bitmap format, including 24bppRgb, 32bppArgb</param>
        public FastBitmap(Int32 width, Int32 height, PixelFormat format)
        {
            Bitmap = new Bitmap(width, height, format);
        }
        /// <summary>
        /// Clones the object.
        /// </summary>
        /// <returns>A new object clone with this object.</returns>
        public Object Clone()
        {
            // The copy is never locked, even if this instance is locked at the time.
            return new FastBitmap()
            {
                Bitmap = (Bitmap)((Image)Bitmap.Clone())
            };
        }

        /// <summary>
        /// Disposes the class.
        /// </summary>
        public void Dispose()
        {
            // Call Dispose with disposing = true.
            GC.SuppressFinalize(this);
            // Unlocks before disposing the bitmap, because the lock must be released while the
            // bitmap is still alive.
            Dispose(true);
        }

        /// <summary>
        /// Disposes the class.
        /// </summary>
        /// <param name="disposing">If we are disposing.</param>
        protected virtual void Dispose(Boolean disposing)
        {
            // Try to unlock the bits if not already done so.
            Unlock();

            // If it's disposing, clear the Bitmap Object.
            if (disposing)
                Bitmap.Dispose();
        }

        /// <summary>
        /// Get the pixel intensity of given x,y position.
        /// </summary>
        /// <param name="x">X value of Photo</param>
        /// <param name="y">Y value of Photo</param>
        /// <returns>The intensity value of byte</returns>
        public byte GetIntensity(int x, int y)
        {
            // Weights 0.3, 0.59 and 0.11 add up to 1, and the + 0.5 rounds before the cast cuts
            // off the fraction; white 255,255,255 gives 255.5, which becomes 255.
            var c = GetPixel(x, y);

            // NTSC(Commonly Used) Grayscale
            return (byte)((c.R * 0.3) + (c.G * 0.59) + (c.B * 0.11) + 0.5);
        }

        /// <summary>
        /// Retrieves a pixel of the given bitmap.
        /// </summary>
        /// <param name="x">X value of Photo</param>
        /// <param name="y">Y value of Photo</param>
        /// <returns>An color object of that given position</returns>
        public unsafe Color GetPixel(int x, int y)
        {
            UInt32* start_ptr;
            Byte* ptr = null, ptr2 = null;

            // Only valid between Lock and Unlock; with no lock, lockData is null and this throws.
            // Formats other than these two return Color.Empty.
            switch (lockData.PixelFormat)
            {
                case PixelFormat.Format32bppArgb:
                    start_ptr = (UInt32*)(IntPtr)lockData.Scan0;

                    // Scan0 plus y rows of Stride bytes plus 4 bytes per pixel, e.g. x=2, y=1,
                    // Stride=40 gives offset 48. Stride already covers any row padding, so it must
                    // not be replaced by width*4.
                    ptr = (Byte*)((Int64)start_ptr + y * lockData.Stride + x * 4);

                    // A standard pixel read would be BGRA so we need to swap the order when we return value.
                    return Color.FromArgb(ptr[3], ptr[2], ptr[1], ptr[0]);
                case PixelFormat.Format24bppRgb:
                    start_ptr = (UInt32*)(IntPtr)lockData.Scan0;

                    // Each pixel takes 3 bytes, but Stride is rounded up to a multiple of 4, so
                    // rows can end in padding; a 10-pixel row has Stride 32, not 30.
                    ptr2 = (Byte*)((Int64)start_ptr + ((Int64)y * lockData.Stride + x * 3));
                    // note same as 32bit, little-endian, so convert to correct pixel format.
                    return Color.FromArgb(ptr2[2], ptr2[1], ptr2[0]);
            }

            // Any format not handled above, such as 32bppRgb or 32bppPArgb, comes out as
            // Color.Empty and not as its real colour.
            return Color.Empty;
        }

        /// <summary>
        /// Locks the bitmap buffer and ready for pixel access.
        /// </summary>
        public void Lock()
        {
            // Locks the whole image in the bitmap's own format, so GetPixel and SetPixel can only
            // handle it when that format is one of the two they support. Calling this again before
            // Unlock throws, because the bitmap is already locked.
            lockData = Bitmap.LockBits(new Rectangle(0, 0, Bitmap.Width, Bitmap.Height), ImageLockMode.ReadWrite, Bitmap.PixelFormat);
        }

        /// <summary>
        /// Save the bitmap to file
        /// </summary>
        /// <param name="filename"></param>
        public void Save(string filename)
        {
            Bitmap.Save(filename);
        }

        /// <summary>
        /// Save the bitmap to file, with the format as specific.
        /// </summary>
        /// <param name="filename">File for saving</param>
        /// <param name="format">Format to save</param>
        public void Save(string filename, ImageFormat format)
        {
            Bitmap.Save(filename, format);
        }

        /// <summary>
        /// Sets a pixel of the given bitmap with given color c with an unsafe method.
        /// </summary>
        /// <param name="x">X value of Photo</param>
        /// <param name="y">Y value of Photo</param>
        /// <param name="c">Target color to change</param>
        public unsafe void SetPixel(int x, int y, Color c)
        {
            Byte* ptr = null, ptr2 = null;

            // Formats other than the two handled ones are skipped, so the write is dropped with no
            // error. Coordinates are not checked, so x and y must stay inside the locked bounds.
            switch (lockData.PixelFormat)
            {
                case PixelFormat.Format32bppArgb:
                    ptr = (Byte*)((Int64)lockData.Scan0 + (y * lockData.Stride) + (x * 4));

                    // Memory order is B, G, R, A from the lowest address, so A goes in the highest
                    // byte.
                    ptr[3] = c.A;
                    ptr[2] = c.R;
                    ptr[1] = c.G;
                    ptr[0] = c.B;
                    break;
                case PixelFormat.Format24bppRgb:
                    ptr2 = (Byte*)((Int64)lockData.Scan0 + (y * lockData.Stride) + (x * 3));
                    // no support for alpha so no set.

                    ptr2[2] = c.R;
                    ptr2[1] = c.G;
                    ptr2[0] = c.B;
                    break;
            }
        }

        /// <summary>
        /// Unlocks the bitmap
        /// </summary>
        public void Unlock()
        {
            // Guarding on null lets Dispose call this whether or not a lock is still held.
            if (lockData == null)
                return;

            Bitmap.UnlockBits(lockData);
            // Clearing the field stops a later Unlock or Dispose from unlocking twice.
            lockData = null;
        }

        /// <summary>
        /// The stored bitmap.
        /// </summary>
        public Bitmap Bitmap
        {
            get
            {
                return initBitmap;
            }
            set
            {
                // A null value is ignored, so once set the bitmap can never be cleared through
                // this setter.
                if (value != null)
                    initBitmap = value;
            }
        }

        /// <summary>
        /// Height of the bitmap.
        /// </summary>
        public Int32 Height
        {
            get
            {
                return initBitmap.Height;
            }
        }

        /// <summary>
        /// Width of the bitmap.
        /// </summary>
        public Int32 Width
        {
            get
            {
                return initBitmap.Width;
            }
        }

        /// <summary>
        /// Constructor for internal usages.
        /// </summary>
        private FastBitmap()
        {
        }

        private Bitmap initBitmap;
        internal BitmapData lockData;
    }
}
