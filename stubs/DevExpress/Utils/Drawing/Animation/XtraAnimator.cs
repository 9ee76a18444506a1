// Stand-in for DevExpress.Utils.Drawing.Animation (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils.Drawing.Animation
{
    /// <summary>The stand-in does not animate: no frame is ever drawn by it.</summary>
    public class XtraAnimator
    {
        private static readonly XtraAnimator _current = new XtraAnimator();

        public static XtraAnimator Current
        {
            get { return _current; }
        }

        public bool DrawFrame(GraphicsCache cache, object animationOwner, object animationId)
        {
            return false;
        }
    }
}
