using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CardPlay.Model.Layout
{
    /// <summary>
    /// A layout area that holds child sites and places them as a block within its bounds by its
    /// content alignment. It enumerates its children, so they can be given in a collection
    /// initializer.
    /// </summary>
    public class CompositeLayout : LayoutArea, IEnumerable<ILayoutSite>
    {
        private readonly List<ILayoutSite> _children = new List<ILayoutSite>();

        public IList<ILayoutSite> Children
        {
            get { return _children; }
        }

        public IEnumerable<ILayoutSite> VisibleChildren
        {
            get { return _children.Where(child => !child.Collapsed); }
        }

        public HorizontalAlignment HorizontalContentAlignment { get; set; }

        public VerticalAlignment VerticalContentAlignment { get; set; }

        /// <summary>Adds the child and returns it, so a new child can be built and kept in one line.</summary>
        public T Add<T>(T child) where T : ILayoutSite
        {
            child.Parent = this;
            _children.Add(child);
            return child;
        }

        public IEnumerator<ILayoutSite> GetEnumerator()
        {
            return _children.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
