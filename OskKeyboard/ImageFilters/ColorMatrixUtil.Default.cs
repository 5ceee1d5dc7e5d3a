namespace ImageFilters
{
    static partial class ColorMatrixUtil
    {
        /// <summary>
        /// The default colour matrix: a new ColorMatrix is the identity, so the colours pass unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object CreateDefaultColorMatrix()
        {
            return new System.Drawing.Imaging.ColorMatrix();
        }
    }
}
