namespace CCWin.SkinControl
{
    /// <summary>
    /// Lists fourteen animation kinds numbered 0 to 13, with Custom as 0; combined kinds such as
    /// ScaleAndRotate are separate values, not sums of others.
    /// </summary>
    public enum AnimationType
    {
        Custom = 0,
        Rotate = 1,
        HorizSlide = 2,
        VertSlide = 3,
        Scale = 4,
        ScaleAndRotate = 5,
        HorizSlideAndRotate = 6,
        ScaleAndHorizSlide = 7,
        Transparent = 8,
        Leaf = 9,
        Mosaic = 10,
        Particles = 11,
        VertBlind = 12,
        HorizBlind = 13
    }
}
