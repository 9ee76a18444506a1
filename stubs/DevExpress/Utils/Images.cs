// Stand-in for DevExpress.Utils (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System.Collections;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
    /// <summary>A component holding a list of images.</summary>
    public class ImageCollection : Component
    {
        public ImageCollection()
        {
            Images = new Images();
        }

        public Images Images { get; private set; }
    }

    /// <summary>Images by index or by key; a missing one is null.</summary>
    public class Images : CollectionBase
    {
        private readonly ArrayList _keys = new ArrayList();

        public Image this[int index]
        {
            get { return index >= 0 && index < Count ? (Image)List[index] : null; }
        }

        public Image this[string key]
        {
            get { return this[_keys.IndexOf(key)]; }
        }

        public int Add(Image image)
        {
            return Add(image, null);
        }

        public int Add(Image image, string key)
        {
            _keys.Add(key);
            return List.Add(image);
        }

        protected override void OnClearComplete()
        {
            _keys.Clear();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            _keys.RemoveAt(index);
        }
    }
}
