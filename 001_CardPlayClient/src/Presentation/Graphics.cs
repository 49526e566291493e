/*
 * Supplies the WPF images behind IGraphics. Every image is a vector Drawing laid out in one 80 by
 * 112 rectangle, wrapped in a frozen DrawingImage and cached under a key. A face-up card is keyed
 * by its CardFace, a face-down card by its back design, and an empty pile by its cue. Because of
 * this, all cards with equal faces or equal backs share one image object.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using CardPlay.Client.Converters;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel.Presentation;
using Size = CardPlay.Model.Primitives.Size;

namespace CardPlay.Presentation {
    /// <summary>
    /// Draws the cards as vector images: a face with its rank and suit in the corner and its suit
    /// in the middle, red for hearts and diamonds; a plain back; and outlines for empty piles.
    /// Each image is drawn once and kept.
    /// </summary>
    public class Graphics : IGraphics {
        /// <summary>
        /// All drawings are laid out in this rectangle, and the text points in Face and Cue are
        /// fixed offsets inside it, so resizing it means moving them too.
        /// </summary>
        private static readonly Rect Bounds = new Rect(0, 0, 80, 112);
        private static readonly Dictionary<Suit, string> Symbols = new Dictionary<Suit, string> {
            { Suit.Spades, "\u2660" }, { Suit.Clubs, "\u2663" }, { Suit.Hearts, "\u2665" }, { Suit.Diamonds, "\u2666" }
        };

        /// <summary>
        /// Keys are CardFace, back-design or EmptyPileCue values. CardFace compares by rank and
        /// suit, so equal faces from different decks find the same entry.
        /// </summary>
        private readonly Dictionary<object, ImageSource> _images = new Dictionary<object, ImageSource>();
        private readonly RankToStringConverter _rankText = new RankToStringConverter();

        public Size CardSize {
            // The bounds are whole numbers, so the casts give exactly 80 by 112.
            get { return new Size((int)Bounds.Width, (int)Bounds.Height); }
        }

        public object ImageForCard(Card card) {
            // A face-up card is looked up by its face and a face-down card by its back design, so
            // turning a card over switches cache entries and draws nothing new.
            return card.IsFaceUp ? Image(card.Face, () => Face(card)) : Image(card.BackDesign, Back);
        }

        public object ImageForEmptyCue(EmptyPileCue emptyCue) {
            // None returns null before the cache is touched, so no image is ever built or stored
            // for it.
            return emptyCue == EmptyPileCue.None ? null : Image(emptyCue, () => Cue(emptyCue));
        }

        /// <summary>
        /// Draws only on a cache miss. Freezing makes the image read-only, so the single shared
        /// instance can be handed to every card that uses it.
        /// </summary>
        private ImageSource Image(object key, System.Func<Drawing> draw) {
            ImageSource image;
            if (!_images.TryGetValue(key, out image)) {
                image = new DrawingImage(draw());
                image.Freeze();
                _images[key] = image;
            }
            return image;
        }

        private Drawing Face(Card card) {
            // Color() makes Hearts and Diamonds red and Spades and Clubs black.
            var ink = card.Suit.Color() == SuitColor.Red ? Brushes.Red : Brushes.Black;
            var drawing = new DrawingGroup();
            drawing.Children.Add(new GeometryDrawing(Brushes.White, new Pen(Brushes.Gray, 1), new RectangleGeometry(Bounds, 6, 6)));
            // The corner text is the converter's text for the rank followed by the suit symbol, at
            // size 16 from (6, 4). Symbols holds only the four suits, so any other Suit value
            // throws here.
            drawing.Children.Add(Text(_rankText.Convert(card.Rank, typeof(string), null, CultureInfo.InvariantCulture) + Symbols[card.Suit], 16, ink, new Point(6, 4)));
            drawing.Children.Add(Text(Symbols[card.Suit], 40, ink, new Point(26, 36)));
            return drawing;
        }

        private static Drawing Back() {
            var drawing = new DrawingGroup();
            drawing.Children.Add(new GeometryDrawing(Brushes.White, new Pen(Brushes.Gray, 1), new RectangleGeometry(Bounds, 6, 6)));
            // The panel is inset 5 on each side: 80 by 112 less 10 each way gives 70 by 102.
            drawing.Children.Add(new GeometryDrawing(Brushes.SteelBlue, null, new RectangleGeometry(new Rect(5, 5, Bounds.Width - 10, Bounds.Height - 10), 4, 4)));
            return drawing;
        }

        private static Drawing Cue(EmptyPileCue emptyCue) {
            var drawing = new DrawingGroup();
            drawing.Children.Add(new GeometryDrawing(null, new Pen(Brushes.White, 2) { DashStyle = DashStyles.Dash }, new RectangleGeometry(Bounds, 6, 6)));
            // Only Redeal and NoRedeal add a glyph; any other cue shows just the dashed outline.
            if (emptyCue == EmptyPileCue.Redeal)
                drawing.Children.Add(Text("\u21bb", 40, Brushes.White, new Point(24, 30)));
            else if (emptyCue == EmptyPileCue.NoRedeal)
                drawing.Children.Add(Text("\u2715", 40, Brushes.White, new Point(24, 30)));
            return drawing;
        }

        private static Drawing Text(string text, double size, Brush ink, Point origin) {
            // BuildGeometry turns the text into filled geometry, so it scales with the rest of the
            // vector drawing and does not depend on text rendering at display time.
            var formatted = new FormattedText(text, CultureInfo.InvariantCulture, FlowDirection.LeftToRight, new Typeface("Segoe UI"), size, ink, 1.0);
            return new GeometryDrawing(ink, null, formatted.BuildGeometry(origin));
        }
    }
}
