/*
 * Tree node contract with a settable parent and enumerable child nodes.
 */
using System.Collections.Generic;

namespace CardPlay.Client.Model {
    public interface ITreeNode {
        ITreeNode ParentNode { get; set; }
        IEnumerable<ITreeNode> ChildNodes { get; }
    }
}
