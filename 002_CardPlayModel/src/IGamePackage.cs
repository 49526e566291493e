using System;
using System.Collections.Generic;
using CardPlay.Model.GameModel;

namespace CardPlay.Model
{
    /// <summary>Describes an interface contract for a collection of card games available to the Host application.</summary>
    public interface IGameDescriptor
    {
        /// <summary>Gets the game's unique identifier.</summary>
        /// <value>The <see cref="Guid" /> value identifying this game that cannot be changed.</value>
        Guid Id { get; }

        /// <summary>Gets the localized display name.</summary>
        /// <value>The localized display name.</value>
        string DisplayName { get; }

        /// <summary>Gets the localized game family name.</summary>
        /// <value>The localized game family name. This is generally a freeform name applied to a group of similar style games.</value>
        string Family { get; }

        /// <summary>Gets the number of decks of cards required for the game.</summary>
        /// <value>The number of decks required for the game.</value>
        int NumberOfDecks { get; }

        /// <summary>Gets the game's skill level value.</summary>
        /// <value>
        /// The level of skill required to play this game, as indicated by a value from the
        /// <see cref="LevelOfSkill" /> enumeration.
        /// </value>
        LevelOfSkill LevelOfSkill { get; }

        /// <summary>Gets the game's difficulty level.</summary>
        /// <value>A value indicating the relative level of difficulty attributed to this game.</value>
        LevelOfDifficulty LevelOfDifficulty { get; }

        /// <summary>Gets a value indicating the relative amount of time that this game typically takes to play to completion (not including set-up time).</summary>
        /// <value>One of the <see cref="DurationOfPlay" /> values that indicates the length of time that this game typically takes to play to completion.</value>
        DurationOfPlay TypicalPlayingTime { get; }

        /// <summary>Create a new instance of the game, ready to be played.</summary>
        /// <returns>An object implementing <see cref="ICardGame" />.</returns>
        ICardGame CreateInstance();
    }

    /// <summary>Defines the public interface contract of a package of card games available to the Host application.</summary>
    public interface IGamePackage
    {
        /// <summary>Gets the collection of games provided by this package.</summary>
        /// <value>The collection of game descriptors provided by this package.</value>
        IEnumerable<IGameDescriptor> Games { get; }
    }
}
