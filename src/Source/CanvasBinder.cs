using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;

namespace CuisenaireRods.Source
{
    /// <summary>
    /// Lets BinaryFormatter build only the types that a project or the settings hold, so a file
    /// from elsewhere can make no other object.
    /// </summary>
    sealed class CanvasBinder : SerializationBinder
    {
        static Type[] allowedTypes = new Type[] { typeof(List<CanvasObject>), typeof(CanvasObject), typeof(Rod), typeof(Group),
                                                  typeof(PointF), typeof(Size), typeof(AxisMode),
                                                  typeof(Canvas), typeof(Color), typeof(RodIdentification) };

        public override Type BindToType(string assemblyName, string typeName)
        {
            foreach (Type type in allowedTypes)
                if (type.FullName == typeName)
                    return type;

            throw new SerializationException("The file holds a type that is not part of a project: " + typeName);
        }
    }
}
