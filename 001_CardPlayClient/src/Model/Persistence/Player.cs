/*
 * Persisted player record: a Guid identity, a display name and a collection of GamePlay history.
 */
namespace CardPlay.Client.Model.Persistence
{
  using System;
  using System.Collections.Generic;

  public class Player
  {
    public Guid Id
    {
      get;
      set;
    }

    public string DisplayName
    {
      get;
      set;
    }

    public virtual ICollection<GamePlay> History
    {
      get;
      set;
    }
  }
}
