// Stand-in for DevExpress.Utils.Drawing (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System.Collections.ObjectModel;
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    /// <summary>The Graphics a painter draws on.</summary>
    public class GraphicsCache
    {
        public GraphicsCache(Graphics g)
        {
            Graphics = g;
        }

        public Graphics Graphics { get; private set; }
    }

    /// <summary>What a painter needs to draw one element: where, and on what.</summary>
    public class ObjectInfoArgs
    {
        public Rectangle Bounds { get; set; }
        public GraphicsCache Cache { get; set; }

        public Graphics Graphics
        {
            get { return Cache == null ? null : Cache.Graphics; }
        }
    }

    public class StyleObjectInfoArgs : ObjectInfoArgs
    {
    }

    /// <summary>Draws an element described by an ObjectInfoArgs.</summary>
    public class ObjectPainter
    {
        public virtual void DrawObject(ObjectInfoArgs e)
        {
        }

        public virtual Rectangle CalcObjectBounds(ObjectInfoArgs e)
        {
            return e.Bounds;
        }
    }

    public class SortedShapeObjectPainter : ObjectPainter
    {
    }

    /// <summary>An inner element of a painted element (e.g. the sort glyph of a column header).</summary>
    public class DrawElementInfo
    {
        public DrawElementInfo(ObjectPainter elementPainter)
        {
            ElementPainter = elementPainter;
        }

        public ObjectPainter ElementPainter { get; private set; }
    }

    public class DrawElementInfoCollection : Collection<DrawElementInfo>
    {
    }
}
