/*
 * Internal cursor kinds numbered 0 to 12, each set explicitly, so reordering the lines keeps every
 * number.
 */
namespace Jalsavan.Sdk
{
    /// <summary>
    /// 自定义光标类型
    /// </summary>
    internal enum CustomCursorType
    {
        Hand = 0,
        HandGrab = 1,
        Pen = 2,
        Eraser = 3,
        EraserHit = 4,
        Rectangle = 5,
        PrivotecHand = 6,
        Drag = 7,
        RulerBlack = 8,
        RulerWhite = 9,
        Ellipse = 10,
        Line = 11,
        Text = 12,
    }
}
