/*
 * Holds a value with ordered child nodes; MergeChild joins subtrees by child value so shared paths
 * appear once.
 */
using System.Collections.Generic;
using System.Linq;

namespace EvleLin.Utils {
    public class TreeNode<T> {
        private T data;
        private List<TreeNode<T>> children;

        public T Data { get { return data; } }

        public int ChildrenCount { get { return children.Count; } }

        public TreeNode(T data) {
            this.data = data;
            children = new List<TreeNode<T>>();
        }

        public IEnumerable<TreeNode<T>> AsEnumerable() { return children.AsEnumerable(); }

        public void AddChild(TreeNode<T> nt) { children.Add(nt); }

        /// <summary>
        /// Example: merging node a with child b into a parent already holding a puts b under the
        /// existing a rather than adding a second a; null is ignored.
        /// </summary>
        public void MergeChild(TreeNode<T> n) {
            if (n == null) {
                return;
            }
            var c = get(n.Data);
            if (c == null) {
                children.Add(n);
            } else {
                foreach (var child in n.children) {
                    c.MergeChild(child);
                }
            }
        }

        public TreeNode<T> GetChild(int i) { return children[i]; }

        /// <summary>
        /// Linear scan by Equals; returns the first matching child, or null.
        /// </summary>
        private TreeNode<T> get(T s) {
            foreach (var n in children) {
                if (n.Data.Equals(s))
                    return n;
            }
            return null;
        }
    }
}
