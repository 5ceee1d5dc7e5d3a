/*
 * Makes a recolored copy of an image by drawing it through a GDI+ color matrix. ApplyColorMatrix
 * builds an ImageAttributes, clears its color key, and installs the matrix from
 * GetDefaultColorMatrix. It then draws the source into a new bitmap of the same size, using small
 * wrappers that cast plain objects to the GDI+ types. MultiplyColorMatrices, reached through
 * BuildColorMatrix, combines two 5x5 matrices given as jagged float arrays. The methods share no
 * state between calls.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ImageFilters
{
    static partial class ColorMatrixUtil
    {
        /// <summary>
        /// Returns a new Bitmap that the caller owns and must dispose; the source image is only
        /// read. If image is not an Image, GetImageSize throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Drawing.Image ApplyColorMatrix(System.Object image)
        {
            System.Drawing.Imaging.ImageAttributes attributes = new System.Drawing.Imaging.ImageAttributes();
            // Clearing the color key first means no color range is made transparent, so only the
            // matrix changes the pixels.
            ClearColorKey2(attributes);
            SetAttributeColorMatrix(attributes, GetDefaultColorMatrix());

            System.Drawing.Size size = GetImageSize(image);
            // The bitmap gets the source's exact pixel size, and the source and destination
            // rectangles below both cover that full extent, so nothing is scaled or cropped.
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(size.Width, size.Height);
            System.Drawing.Graphics graphics = (System.Drawing.Graphics)CreateGraphics(bitmap);

            DrawImageWithAttributes(graphics, image, new System.Drawing.Rectangle(0, 0, size.Width, size.Height), 0, 0, size.Width, size.Height, System.Drawing.GraphicsUnit.Pixel, attributes);
            // Only the Graphics is released here; the bitmap it drew into stays valid and is
            // returned.
            DisposeGraphics(graphics);

            return bitmap;
        }

        /// <summary>
        /// Computes left × right: each entry [row][col] is the dot product of left's row with
        /// right's column. Each argument must be an array of at least five float arrays, each at
        /// least five long, or the casts or indexing throw. Example: if left is the identity
        /// matrix, each sum keeps only right[row][col], so the result equals right.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static System.Drawing.Imaging.ColorMatrix MultiplyColorMatrices(System.Object right, System.Object left)
        {
            int size = 5;
            float[][] result = new float[size][];

            for (int row = 0; row < size; row++)
            {
                result[row] = new float[size];
            }

            // Right's current column is copied into one reused buffer, so the row loop reads it
            // without repeated casts.
            float[] column = new float[size];

            for (int col = 0; col < size; col++)
            {
                for (int k = 0; k < size; k++)
                {
                    column[k] = ((float[])((System.Object[])right)[k])[col];
                }

                for (int row = 0; row < size; row++)
                {
                    float[] leftRow = (float[])((System.Object[])left)[row];
                    float sum = 0f;

                    for (int k = 0; k < size; k++)
                    {
                        sum += leftRow[k] * column[k];
                    }

                    result[row][col] = sum;
                }
            }

            return new System.Drawing.Imaging.ColorMatrix(result);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeGraphics(System.Object graphics)
        {
            ((System.Drawing.Graphics)graphics).Dispose();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Size GetImageSize(System.Object image)
        {
            return ((System.Drawing.Image)image).Size;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object CreateGraphics(System.Object image)
        {
            return System.Drawing.Graphics.FromImage((System.Drawing.Image)image);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DrawImageWithAttributes(System.Object graphics, System.Object image, System.Drawing.Rectangle destination, int sourceX, int sourceY, int sourceWidth, int sourceHeight, System.Drawing.GraphicsUnit unit, System.Object attributes)
        {
            ((System.Drawing.Graphics)graphics).DrawImage((System.Drawing.Image)image, destination, sourceX, sourceY, sourceWidth, sourceHeight, unit, (System.Drawing.Imaging.ImageAttributes)attributes);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearColorKey2(System.Object attributes)
        {
            ((System.Drawing.Imaging.ImageAttributes)attributes).ClearColorKey();
        }

        /// <summary>
        /// Right is passed first and left second, giving left × right. Under GDI+'s row-vector
        /// convention, a color is transformed by left first and then by right.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object BuildColorMatrix(System.Object right, System.Object left)
        {
            return MultiplyColorMatrices(right, left);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAttributeColorMatrix(System.Object attributes, System.Object matrix)
        {
            ((System.Drawing.Imaging.ImageAttributes)attributes).SetColorMatrix((System.Drawing.Imaging.ColorMatrix)matrix);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetDefaultColorMatrix()
        {
            return CreateDefaultColorMatrix();
        }
    }
}
