/*
 * Lets the host discover the solitaire games in this assembly by exporting one IGamePackage
 * through MEF. Each read of Games scans every type in the executing assembly by reflection.
 * GameInfoFromType returns a descriptor for a type that qualifies and null for one that does not,
 * and the Where filter drops the nulls. Each GameInfo keeps the type and its GameAttribute, reads
 * its descriptor properties from that attribute and builds a game on request.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using CardPlay.Model;
using CardPlay.Model.GameModel;
using CardPlay.Model.Primitives;

namespace CardPlay.DemoPack
{
    /// <summary>
    /// MEF export used to discover this set of games when included in an executable.
    /// </summary>
    [Export(typeof(IGamePackage))]
    public class GamePackage : IGamePackage
    {
        ///<summary>Describes a game type found in this assembly and creates instances of it.</summary>
        public class GameInfo : IGameDescriptor
        {
            private readonly Type _type;
            private readonly GameAttribute _traits;

            public GameInfo(Type type, GameAttribute traits)
            {
                _type = type;
                _traits = traits;
            }

            public string DisplayName { get { return NameFromType(_type); } }

            ICardGame IGameDescriptor.CreateInstance()
            {
                // Activator.CreateInstance needs a public parameterless constructor and throws
                // MissingMethodException without one. The cast throws InvalidCastException if the
                // type does not implement ICardGame.
                return (ICardGame)Activator.CreateInstance(_type);
            }

            private static string NameFromType(Type type)
            {
                // ResourceManager.GetString returns null for a missing key, so a missing title and
                // an empty title both fall back to the words split from the type name.
                var title = Resources.ResourceManager.GetString("Title_"+type.Name);
                return string.IsNullOrEmpty(title) ? type.Name.SplitIntoWords() : title;
            }

            public Guid Id { get { return _traits.Id; } }

            public string Family { get { return _traits.Family; } }

            public int NumberOfDecks { get { return _traits.NumberOfDecks; } }

            public LevelOfSkill LevelOfSkill { get { return _traits.LevelOfSkill; } }

            public LevelOfDifficulty LevelOfDifficulty { get { return _traits.LevelOfDifficulty; } }

            public DurationOfPlay TypicalPlayingTime { get { return _traits.TypicalPlayingTime; } }

            public override string ToString()
            {
                return DisplayName;
            }
        }

        private static GameInfo GameInfoFromType(Type type)
        {
            // Passing false reads only attributes declared on the type itself. A subclass that
            // lacks its own GameAttribute gives null here and is skipped.
            var traits = type.GetCustomAttributes(typeof(GameAttribute), false).OfType<GameAttribute>().FirstOrDefault();
            // IsPublic is false for nested types, so GameInfo itself never qualifies. The
            // namespace prefix also excludes types placed directly in CardPlay.DemoPack.
            if (traits == null || !type.IsClass || !type.IsPublic || type.IsAbstract ||
                !type.FullName.StartsWith("CardPlay.DemoPack.Games.")) 
                return null;
            return new GameInfo(type, traits);
        }

        IEnumerable<IGameDescriptor> IGamePackage.Games
        {
            get
            {
                var assembly = Assembly.GetExecutingAssembly();
                // The query is lazy, so every enumeration runs the reflection scan again and
                // builds new GameInfo objects.
                return assembly.GetTypes().Select(GameInfoFromType).Where(i => i != null);
            }
        }
    }
}
