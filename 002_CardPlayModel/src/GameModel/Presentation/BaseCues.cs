namespace CardPlay.Model.GameModel.Presentation {
	using System.Diagnostics.Contracts;
    using System.ComponentModel;
    using CardPlay.Model.CardModel;

	/// <summary>
	/// This class represents a collection of cues for a target control.
	/// These cues may be referenced when resolving UI locations on the fly,
	/// or by naming a specific control. Consequently there should not be any
	/// dependent properties between cues.
	/// </summary>
	public class BaseCues : INotifyPropertyChanged {
		private SiteType _site;
		private Suit[] _suits;
		private Rank? _rank;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This property denotes whether this visual target is a deal source, hinting at preferred presentation interactions.
        /// </summary>
        public bool IsDealSource { get; set; }

        /// <summary>
        /// Gets or sets whether this is a visual target supporting a redeal function, hinting at how to present.
        /// </summary>
        public bool AllowsRedeal { get; set; }

        /// <summary>
		/// Gets or sets the site. This hints at the kind of control you want to resolve.
		/// </summary>
		public SiteType Site {
			get {
				return _site;
			}
			set {
				Contract.Ensures(Site == value);
				// Returning early on an equal value means listeners are notified only for real
				// changes.
				if (value == Site) {
					return;
				}
				_site = value;
                NotifyOfPropertyChanged("Site");
			} 	
		}

		/// <summary>
		/// Gets or sets the internal/semantic rank (a card value). This refers to RANK, not suit.
		/// </summary>
		public Rank? Rank {
			get {
				return _rank;
			}
			set {
				Contract.Ensures(Rank == value);
				// Rank is nullable; two nulls compare equal, so clearing an already empty rank
				// raises no event.
				if (Rank == value) {
					return;
				}
				_rank = value;
                NotifyOfPropertyChanged("Rank");
			}
		}

		/// <summary>
		/// Gets the base representitive suits associated with this UI location, if suits are used by the hint cue(s).
		/// </summary>
		public Suit[] Suits {
			get { 
				Contract.Ensures(Suits != null, "Suits collection must always be set, even if none");	
				// Before any assignment this falls back to NoSuits, so readers never get null.
				return _suits ?? NoSuits;
			}
			set {
				Contract.Ensures(Suits != null, "Suits collection must be set or cleared.");	
				// Null is stored as NoSuits, and the event is raised on every assignment, even one
				// with the same array.
				_suits = value ?? NoSuits;
                NotifyOfPropertyChanged("Suits");
			} 	
		}

        /// <summary>
        /// Each instance has its own empty array, which stands for "no suits" in both the getter
        /// and the setter.
        /// </summary>
        public readonly Suit[] NoSuits = new Suit[0];

		private void NotifyOfPropertyChanged(string propertyName) {
			if (PropertyChanged != null) {
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

	}
}
