/*
 * Keeps a view model for one card pile: it mirrors the pile's cards as CardViewModel children and
 * places them for display. Pile change events feed OnModelChanged, which updates the child list
 * and then calls UpdateLayout. OnMeasure sizes the area from the card size and fit flags.
 * OnArrange fixes BaseBounds and lays the cards out again. Dragging uses SplitFor to build an
 * elevated copy of the lifted cards while hiding them here, and RestoreLiftedCards to show them
 * again. HitTest maps a rectangle to the part of the pile it covers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using CardPlay.Client.Model;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;
using CardPlay.Model.Primitives;

namespace CardPlay.Client.ViewModels {
	public class PileViewModel : LayoutArea, ITreeNode, INotifyPropertyChanged {
		private readonly CardPile _pile;
		private readonly ObservableCollection<CardViewModel> _childNodes = new ObservableCollection<CardViewModel>();
		private readonly BaseCues _baseCues = new BaseCues();
		private Rectangle _baseBounds;
		private bool _isElevated;

		public PileViewModel(ITreeNode parent, VisualTraits traits, CardPile pile) {
			ParentNode = parent;
			Traits = traits;
			_pile = pile;
			// The handler is attached before the existing cards are replayed as one Add at index
			// 0, so the child list starts in step with the pile and stays so.
			Pile.CollectionChanged += OnModelChanged;
			if(!_pile.IsEmpty) OnModelChanged(_pile, NotifyCardPileChangedEventArgs.ForAdd(_pile.ToList(), 0));
		}

		public ITreeNode ParentNode { get; set; }
		public IEnumerable<ITreeNode> ChildNodes {
			get { return _childNodes; }
		}
		public object BaseCues {
			get { return _baseCues; }
		}
		public object EmptyCue {
			// Elevated piles, and traits without an EmptyCue factory, show EmptyPileCue.None.
			get { return !IsElevated && Traits.EmptyCue != null ? Traits.EmptyCue() : EmptyPileCue.None; }
		}
		public bool IsElevated {
			get { return _isElevated; }
			set {
				if(value == IsElevated) return;
				_isElevated = value;
				NotifyOfPropertyChange("IsElevated");
			}
		}
		public VisualTraits Traits { get; private set; }

		private ICanvas Canvas {
			get { return this.GetService<IPlayingContext>().Canvas; }
		}

		public string Name { get; set; }
		public Rectangle BaseBounds {
			get { return _baseBounds; }
			set {
				if(value == BaseBounds) return;
				_baseBounds = value;
				NotifyOfPropertyChange("BaseBounds");
			}
		}
		public Rectangle TightestBounds {
			get {
				// Union of the base rectangle and every card's bounds in pile-local coordinates,
				// then shifted by the pile's own location.
				Rectangle tightestBounds = Cards.Select(card => card.Bounds).Aggregate(BaseBounds, Rectangle.Union);
				tightestBounds.Offset(Bounds.Location);
				return tightestBounds;
			}
		}
		public CardPile Pile {
			get { return _pile; }
		}
		public IEnumerable<CardViewModel> Cards {
			get { return _childNodes; }
		}

		public void Offset(Size offset) {
			Location += offset;
			NotifyOfPropertyChange("Bounds");
		}

		/// <summary>
		/// Builds a separate elevated view model for the removed sub-pile. Its cards take the
		/// positions of the matching source cards from action.Location.Index onward, while those
		/// source cards are hidden so they look lifted away.
		/// </summary>
		public PileViewModel SplitFor(RemovePileAction action) {
			var child = new PileViewModel(ParentNode, Traits, action.PileBeingRemoved) {
				Bounds = Bounds,
				BaseBounds = BaseBounds,
				IsElevated = true
			};
			int start = action.Location.Index;
			for(int i = 0; i < action.PileBeingRemoved.Count; i++) {
				child._childNodes[i].Location = _childNodes[start].Location;
				_childNodes[start].Hidden = true;
				start++;
			}
			return child;
		}

		/// <summary>
		/// Un-hides the same index range SplitFor hid; a pile with no cards is left alone.
		/// </summary>
		public void RestoreLiftedCards(RemovePileAction action) {
			if(!_childNodes.Any()) return;
			for(int i = 0; i < action.PileBeingRemoved.Count; i++) {
				_childNodes[action.Location.Index + i].Hidden = false;
			}
		}

		public void UpdateCues() {
			NotifyOfPropertyChange("EmptyCue");
			// Base cues are refreshed only while the pile is empty.
			if(Pile.IsEmpty && Traits.UpdateBaseCues != null) Traits.UpdateBaseCues(Pile, _baseCues);
		}

		public void UpdateLayout() {
			if(Traits.Arrangement == null) return;
			// Arrangement gives one offset per card, relative to the base location; the loop
			// indexes children by those offsets.
			Size[] offsets = Traits.Arrangement(Pile, Canvas.Metrics);
			for(int i = 0; i < offsets.Length; i++) {
				_childNodes[i].Location = BaseBounds.Location + offsets[i];
			}
		}

		protected override Size OnMeasure(ILayoutContext context, Size availableSize) {
			Size size = base.OnMeasure(context, availableSize);
			if(Collapsed) return size;
			Size cardSize = Canvas.Metrics.CardSize;
			size = cardSize;
			if(Traits.ContentFit != ContentFit.Ignore && Cards.Any()) {
				// Union of every card's rectangle at its current location; the fit flags then take
				// the width, the height, or both from it.
				Size contentSize = Cards.Select(card => new Rectangle(card.Location.X, card.Location.Y, cardSize.Width, cardSize.Height)).Aggregate(default(Rectangle), Rectangle.Union).Size;
				if((Traits.ContentFit & ContentFit.FitWidth) != 0) size.Width = contentSize.Width;
				if((Traits.ContentFit & ContentFit.FitHeight) != 0) size.Height = contentSize.Height;
			}
			return size.BeyondLowerLimit(Traits.MinimumSize);
		}

		protected override void OnArrange(ILayoutContext context, Rectangle bounds) {
			NotifyOfPropertyChange("Bounds");
			// A card-sized rectangle is aligned inside the arranged size in local coordinates;
			// cards are then offset from its corner.
			Point baseLocation = Canvas.Metrics.CardSize.PositionWithin(new Rectangle(Point.Empty, bounds.Size), Traits.HorizontalAlignment, Traits.VerticalAlignment).Location;
			BaseBounds = new Rectangle(baseLocation, Canvas.Metrics.CardSize);
			UpdateLayout();
		}

		private void OnModelChanged(object sender, NotifyCardPileChangedEventArgs e) {
			switch(e.Action) {
				case NotifyCollectionChangedAction.Add:
					for(int i = e.NewStartingIndex; i < e.NewStartingIndex + e.NewItems.Count; i++) _childNodes.Insert(i, new CardViewModel(this, Pile.CardAt(i)));
					break;
				case NotifyCollectionChangedAction.Replace:
					for(int i = e.NewStartingIndex; i < e.NewStartingIndex + e.NewItems.Count; i++) _childNodes[i] = new CardViewModel(this, Pile.CardAt(i));
					break;
				case NotifyCollectionChangedAction.Remove:
					// Each pass removes at the same index, because later items shift down, so a
					// run of OldItems.Count cards is removed; each one is detached from this
					// parent first.
					foreach(var card in e.OldItems) {
						_childNodes[e.OldStartingIndex].ParentNode = null;
						_childNodes.RemoveAt(e.OldStartingIndex);
					}
					break;
				case NotifyCollectionChangedAction.Reset:
					_childNodes.Clear();
					break;
			}
			UpdateLayout();
		}

		private void NotifyOfPropertyChange(string propertyName) { PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); }

		/// <summary>
		/// The empty delegate keeps PropertyChanged non-null, so NotifyOfPropertyChange can raise
		/// it without a check.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged = delegate { };

		public PartLocation HitTest(Rectangle bounds) {
			// Collapsed piles and piles without a name never report a hit.
			if(Collapsed || string.IsNullOrEmpty(Pile.Name)) return PartLocation.Empty;
			bounds.X -= Bounds.X;
			bounds.Y -= Bounds.Y;
			// Cards are checked from last to first, so the later card wins where cards overlap; if
			// no card is hit, only the base area returns the pile's own location.
			int i = _childNodes.Count;
			while(--i >= 0) if(_childNodes[i].HitTest(bounds)) return _childNodes[i].PartLocation;
			if(!BaseBounds.IntersectsWith(bounds)) return PartLocation.Empty;
			return Pile.Location;
		}
	}
}
