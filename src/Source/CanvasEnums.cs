/*
 * Enumerations for manipulator axis freedom, what a manipulator is attached to, rod labelling mode
 * and the active mouse tool.
 */
using System;
namespace CuisenaireRods.Source
{
    [Serializable]
    internal enum AxisMode
    {
        Fixed, Horizontal, Vertical, Free
    }

    internal enum AttachType
    {
        Position, Top, Left, Bottom, Right, RotationLeft, RotationRight
    }

    internal enum RodIdentification
    {
        None, Lenght, Letter, Both
    }

    internal enum Tool
    {
        Manipulate, Erase, Rotate
    }
}
