/*
 * Ties a card game to the canvas that shows it, and turns part locations from that canvas into
 * drag and peek objects, game actions, and drop handling.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Caliburn.Micro;
using CardPlay.Client.Controls;
using CardPlay.Client.Model;
using CardPlay.Model.CardModel;
using CardPlay.Model.GameModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Primitives;
using Point = CardPlay.Model.Primitives.Point;
using Size = CardPlay.Model.Primitives.Size;
namespace CardPlay.Client.ViewModels {
    public interface IPlayingContext {
        ICardGame Game { get; }
        ICanvas Canvas { get; }

        IDraggable CreateDragObject(PartLocation partLocation);
        /// <summary>
        /// The caller receives an IDisposable and is responsible for disposing it.
        /// </summary>
        IDisposable CreatePeekObject(PartLocation partLocation);

        void InvokeAutoActionAt(PartLocation partLocation);
        bool InvokeActionAt(PartLocation partLocation);

        /// <summary>
        /// Takes the pickup action and the candidate drop locations, and returns the result as a
        /// bool.
        /// </summary>
        bool HandleDrop(RemovePileAction pickupAction, IEnumerable<PartLocation> candidateLocations);
    }
}
