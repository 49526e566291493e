using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CardPlay.Model.ActionModel;
using CardPlay.Model.GameModel.Actions;
using CardPlay.Model.GameModel.Presentation;
using CardPlay.Model.Layout;

namespace CardPlay.Model.GameModel
{
    /// <summary>Describes the operational rules that direct and restrict the general actions that the user can perform in a game.</summary>
    public interface IPlayingRules
    {
        /// <summary>Determines whether the specified action is permitted in the current state of the game.</summary>
        /// <param name="action">The action which has yet to be executed.</param>
        /// <returns><c>false</c> if the action is prohibited and should not be executed, otherwise <c>true</c>.</returns>
        bool Permit(GameAction action);
    }

    /// <summary>Describes the public interface contract for a type that provides a sequence of random numbers.</summary>
    public interface IRandomNumberSequence
    {
        /// <summary>Gets or sets the seed.</summary>
        /// <value>The seed for the sequence.</value>
        int Seed { get; set; }

        /// <summary>Gets the next random number in the sequence.</summary>
        /// <param name="maxValue">The exclusive upper bound for the next number, which must not be negative.</param>
        /// <returns>The next random number in the sequence.</returns>
        int Next(int maxValue);

        /// <summary>Resets this instance to its initial seeded state.</summary>
        void Reset();
    }

    /// <summary>Specifies the state of play in the current game.</summary>
    public enum StateOfPlay
    {
        /// <summary>No game has been started.</summary>
        NotStarted,

        /// <summary>The game is currently in play.</summary>
        InProgress,

        /// <summary>All cards have been collected in the designated collection piles, and the game is over.</summary>
        GameComplete,

        /// <summary>The user has acknowledged the end of the game.</summary>
        GameOver
    }

    /// <summary>Defines a game whose state of play can be observed.</summary>
    public interface IGame
    {
        /// <summary>Raised whenever the state of play changes.</summary>
        event EventHandler<StateOfPlayChangedEventArgs> StateOfPlayChanged;

        /// <summary>Gets the current state of play.</summary>
        /// <value>The current state of play.</value>
        StateOfPlay StateOfPlay { get; }
    }

    /// <summary>Defines an object that is attached to a host providing services.</summary>
    public interface IObjectWithHost
    {
        /// <summary>Gets or sets the host.</summary>
        /// <value>The service provider hosting this object.</value>
        IServiceProvider Host { get; set; }
    }

    /// <summary>Classifies a game's relative level of skill.</summary>
    /// <remarks>The values here are a rough estimate of where the game falls along the luck-to-skill spectrum. In most cases, some portion of a game's outcome relies on luck, while in some the outcome can be fully predetermined by skill (e.g. chess, particularly as played by a computer) or entirely luck (e.g. draw poker).</remarks>
    public enum LevelOfSkill
    {
        /// <summary>The match outcome relies completely on chance.</summary>
        [LocalizedDescription("Enum_ChanceOnly", NameResourceType = typeof(Resources))]
        ChanceOnly,

        /// <summary>The match outcome relies mostly on chance, but some decisions are required using some skill.</summary>
        [LocalizedDescription("Enum_MostlyChance", NameResourceType = typeof(Resources))]
        MostlyChance,

        /// <summary>The match outcome relies mostly on skill, but some chance is also required.</summary>
        [LocalizedDescription("Enum_MostlySkill", NameResourceType = typeof(Resources))]
        MostlySkill,

        /// <summary>The match outcome relies mostly on skill, but some chance is required to some degree.</summary>
        [LocalizedDescription("Enum_ModerateSkill", NameResourceType = typeof(Resources))]
        ModerateSkill,

        /// <summary>The match outcome relies 100% upon skill.</summary>
        [LocalizedDescription("Enum_Skill", NameResourceType = typeof(Resources))]
        Skill
    }

    /// <summary>Classifies a game's relative level of difficulty.</summary>
    public enum LevelOfDifficulty
    {
        /// <summary>Easy to play.</summary>
        [LocalizedDescription(
          "Enum_EasyDifficulty", NameResourceType = typeof(Resources))]
        Easy,

        /// <summary>Moderately challenging to play.</summary>
        [LocalizedDescription(
          "Enum_MediumDifficulty", NameResourceType = typeof(Resources))]
        Medium,

        /// <summary>Difficult to play.</summary>
        [LocalizedDescription(
          "Enum_HardDifficulty", NameResourceType = typeof(Resources))]
        Hard
    }

    /// <summary>Represents the relative amount of time that a game typically takes to play to completion (not including set-up time).</summary>
    public enum DurationOfPlay
    {
        /// <summary>Typically takes less than five minutes to play to completion.</summary>
        [LocalizedDescription(
            "Enum_LessThan5Minutes", NameResourceType = typeof(Resources))]
        LessThan5Minutes,

        /// <summary>Typically takes between five and ten minutes to play to completion.</summary>
        [LocalizedDescription(
            "Enum_Within5To10Minutes", NameResourceType = typeof(Resources))]
        Within5To10Minutes,

        /// <summary>Typically takes more than ten minutes to play to completion.</summary>
        [LocalizedDescription(
            "Enum_MoreThan10Minutes", NameResourceType = typeof(Resources))]
        MoreThan10Minutes
    }

    /// <summary>Defines an object that tracks the progress and state of play in a non-specific card game.</summary>
    public interface ICardGame : IGame, IObjectWithHost
    {
        /// <summary>Raised whenever an action is performed.</summary>
        event EventHandler ActionExecuted;

        /// <summary>Gets the percentage of the game played thus far, from 0 - 100.</summary>
        /// <value>The percentage of the game played thus far.</value>
        int PercentComplete { get; }

        /// <summary>Gets the rules object for this card game.</summary>
        /// <value>The rules object for this card game.</value>
        IPlayingRules Regulations { get; }

        /// <summary>Gets the history log for the game.</summary>
        /// <value>The history log for the game.</value>
        IActionHistory History { get; }

        /// <summary>Gets the collection of <see cref="PartLocation" /> instances comprising the current selection, if any.</summary>
        /// <value>The selected parts.</value>
        ObservableCollection<PartLocation> Selection { get; }

        /// <summary>Gets the <see cref="Card" /> at a specific pile and index, if any.</summary>
        /// <param name="location">The <see cref="PartLocation" /> containing the pile name and parts index.</param>
        /// <returns>The <see cref="Card" /> at the specified location, or <c>null</c> if no object matching the location exists.</returns>
        CardModel.Card CardAt(PartLocation location);

        /// <summary>Gets the <see cref="CardPile" /> at a given location.</summary>
        /// <param name="location">The <see cref="PartLocation" /> containing the pile name.</param>
        /// <returns>The named pile, or <c>null</c> if no pile with the given name exists.</returns>
        CardPile PileAt(PartLocation location);

        /// <summary>Gets the <see cref="CardPile" /> instances matching the supplied pattern.</summary>
        /// <param name="pattern">The regular expression pattern to match.</param>
        /// <returns>An <see cref="IEnumerable{CardPile}" /> representing the collection of matching piles.</returns>
        IEnumerable<CardPile> PilesNamed(string pattern);

        /// <summary>Creates and returns the <see cref="ILayoutSite" /> objects taht compose the overall game layout.</summary>
        /// <returns>The root presentation layout for the game being played.</returns>
        ILayoutSite CreatePresentation(IPresentationContext presentation);

        /// <summary>
        /// Deals all the cards in the deck into a tableau of piles using a set of randomly chosen cards for each
        /// target play pile.
        /// </summary>
        /// <param name="randomSeries">A <see cref="IRandomNumberSequence" /> that provides the series of chosen random numbers from among which cards are selected for target piles by default.</param>
        void Deal(IRandomNumberSequence randomSeries);

        /// <summary>Gets a value indicating whether an action initiated at the given position is possible under the current game state.</summary>
        /// <param name="location">The <see cref="PartLocation" /> of the object being tested to determine the validity of an action.</param>
        /// <returns><c>true</c> if an action can be initiated, otherwise <c>false</c>.</returns>
        bool IsActionPossibleAt(PartLocation location);

        /// <summary>Creates an action instance that picks up the pile at the specified location.</summary>
        /// <param name="location">The <see cref="PartLocation" /> indicating the pile from which to remove the cards.</param>
        /// <returns>An object implementing <see cref="RemovePileAction" />.</returns>
        RemovePileAction CreatePickupActionAt(PartLocation location);

        /// <summary>Executes the specified transactional action within this scope.</summary>
        /// <param name="action">An object implementing <see cref="IAction" /> describing the action to execute.</param>
        void Execute(IAction action);

        /// <summary>
        /// Offers the currently active <see cref="ICardGame" /> for play at the specified <see cref="PartLocation" />. If a
        /// move or selection command was constructed and executed, the return value is <c>true</c> if the command was
        /// accepted, <c>false</c> if the command was declined or the command could not be completed.
        /// </summary>
        /// <param name="location">The <see cref="PartLocation" /> in the logical representation that embeds the target <see cref="CardModel.Card" />.</param>
        /// <param name="auto">
        /// A value indicating whether to automatically move the card or cards to their locally configured best
        /// target location.
        /// </param>
        /// <returns><c>true</c> if the card or cards have been executed, otherwise <c>false</c>.</returns>
        bool ExecuteCommandAt(PartLocation location, bool auto);

        /// <summary>Performs a peek action onto the specified pile.</summary>
        /// <param name="location">The <see cref="PartLocation" />.</param>
        /// <returns>
        /// An instance of an object implementing the <see cref="PeekCardAction" /> interface, if the action was completed successfully,
        /// otherwise <c>null</c>.
        /// </returns>
        PeekCardAction CreatePeekAction(PartLocation location);

        /// <summary>Creates an action object that moves a pile into another pile.</summary>
        /// <param name="removeAction">The <see cref="RemovePileAction"/> embodying the current pick-up operation.</param>
        /// <param name="moveTo">The <see cref="PartLocation"/> of the target pile to which this operation should move the pile that has been picked up.</param>
        /// <returns>An object implementing <see cref="MovePileAction" /> that represents this action.</returns>
        MovePileAction CreateMovePileAction(RemovePileAction removeAction, PartLocation moveTo);
    }
}
