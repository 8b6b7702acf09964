// Replaces the grid library: the interfaces and the attribute that the files under src/Gamelogic
// extend or name, empty but for what they declare.
using System;

namespace Gamelogic.Extensions.Internal
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class VersionAttribute : Attribute
    {
        public VersionAttribute(int major, int minor, int patch)
        {
        }
    }
}

namespace Gamelogic.Grids
{
    public interface IGridPoint
    {
    }

    public interface ICell
    {
    }

    public interface IMap<TPoint>
    {
    }

    public interface IVectorPoint<TPoint>
    {
    }

    public interface ISplicedVectorPoint<TPoint, TBasePoint>
    {
    }

    public interface IVectorGrid<TCell, TPoint, TBasePoint>
    {
    }
}
