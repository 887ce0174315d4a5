/*
 * Names nine image placements on a three-by-three grid; AbsoluteMiddle, value five, is the centre.
 */
using System.Windows.Forms;

namespace PrinoVex.UIFramework
{
    public enum ImagePosition
    {
        TopLeft = 0,
        TopCenter,
        TopRight,
        CenterLeft,
        CenterRight,
        AbsoluteMiddle,
        BottomLeft,
        BottomCenter,
        BottomRight 
    }
}
