/*
 * Drag contract: move by size offsets, finish with OnDrop, release with Dispose.
 */
using System;

using CardPlay.Model.Primitives;
namespace CardPlay.Client.ViewModels {
    public interface IDraggable: IDisposable {
        void OnDrag(Size offset);
        void OnDrop();
    }
}
